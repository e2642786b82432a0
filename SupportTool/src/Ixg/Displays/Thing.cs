/*
 * Edits the single site row of M_THING on a WinForms screen: the site name, its country and up to
 * six address parts, two phone numbers, a note, contractor and owner contact blocks, a login id
 * and password, and a linked cloud property id. The constructor refreshes SystemDataList, reads
 * the first row into _oldThing and copies it into the controls through _ThingDataSet, while
 * KeyPress handlers filter typing against input styles held in MainDataList. DoSave checks the
 * input with _HasInputErr. When the name changed, it moves the site folder, settings and database
 * file through the nested _SystemFileRename, then writes a clone of _oldThing in a transaction and
 * reloads and redisplays; if anything throws, it restores the rename and rethrows. Two async
 * buttons fetch the country from the cloud property list and clear the property link with an
 * immediate commit. In Manager operation mode, each redisplay disables the text boxes, combo boxes
 * and buttons that SetControlDisable reaches.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Forms;
using DravoDex.Net.Application;
using DravoDex.Net.System.Data.Common;
using DravoDex.Net.System.Exceptions;
using QuaviLin.Commons;
using QuaviLin.Entities.Setting;
using SupportTool.Commons;
using SupportTool.ConfigFiles;
using SupportTool.Controls;
using SupportTool.Ixg.Commons.Network;
using SupportTool.Ixg.ConfigFiles;
using SupportTool.Ixg.Controls;
using SupportTool.Ixg.Models;
using SupportTool.Ixg.Dialogs;
using SupportTool.Sql;
using static SupportTool.Ixg.ConfigFiles.SystemDataList;
using IxgConst = QuaviLin.IxgConsts;

namespace SupportTool.Ixg.Displays
{
    /// <summary>
    /// _oldThing and _thingInputSupport are the state shared by its methods: the first is the
    /// stored row that display, save and the clear button read and update, the second owns the
    /// address inputs inside grpGCM_NEWSYS_THING_INFO. DoSave overrides the IxgSimpleBase member
    /// and receives its connection from the caller.
    /// </summary>
    public class Thing : IxgSimpleBase
    {
        /// <summary>
        /// Any failure here, such as an empty thing table making First() throw, is logged and shown
        /// but not rethrown.
        /// </summary>
        public Thing(SQLiteConnection sqlConn)
        {
            // The catch below swallows the error, so a throw at any step skips the steps after it
            // and the constructor still returns, leaving the controls partly filled and _oldThing
            // possibly unset.
            try
            {
                // Creates every control field and wires the Click handlers of the country fetch
                // and property clear buttons; nothing below may touch a control before this call.
                InitializeComponent();

                // Must run before _ThingDataSet, because it fills the country combo box and
                // SelectedValue can only pick an existing item.
                InitializeFontAndLabelText();

                // Created before _ThingDataSet, which uses it to fill the address fields.
                _thingInputSupport = 
                    new ThingInputSupport(SSCommon.g_ApplicationPath
                                        , grpGCM_NEWSYS_THING_INFO
                    );

                // Refreshes all shared lists with EReloadData.All. Here _DataLoad then reads the
                // table directly, whereas DoSave reloads only EReloadData.Thing and takes
                // _oldThing from SystemDataList.Thing.
                SystemDataList.Reload(sqlConn, EReloadData.All);
                // _DataLoad must finish first, since _ThingDataSet reads every displayed value
                // from _oldThing.
                this._DataLoad(sqlConn);                _ThingDataSet();

                // These eighteen boxes share one handler, which looks up each box's input style by
                // its name minus the txt prefix and falls back to its KeyName.
                txtGCM_NEWSYS_THING.KeyPress += this.TextBox_KeyPress;
                txtGCM_NEWSYS_THING_ADDRESS_1.KeyPress += this.TextBox_KeyPress;
                txtGCM_NEWSYS_THING_ADDRESS_2.KeyPress += this.TextBox_KeyPress;
                txtGCM_NEWSYS_THING_ADDRESS_3.KeyPress += this.TextBox_KeyPress;
                txtGCM_NEWSYS_THING_ADDRESS_4.KeyPress += this.TextBox_KeyPress;
                txtGCM_NEWSYS_THING_ADDRESS_5.KeyPress += this.TextBox_KeyPress;
                txtGCM_NEWSYS_THING_ADDRESS_6.KeyPress += this.TextBox_KeyPress;
                txtGCM_NEWSYS_THING_PHONE_NO_1.KeyPress += this.TextBox_KeyPress;
                txtGCM_NEWSYS_THING_PHONE_NO_2.KeyPress += this.TextBox_KeyPress;
                txtGCM_NEWSYS_THING_NOTE.KeyPress += this.TextBox_KeyPress;
                txtGCM_NEWSYS_CONSTRUCTOR_COMPANY.KeyPress += this.TextBox_KeyPress;
                txtGCM_NEWSYS_CONSTRUCTOR_PIC.KeyPress += this.TextBox_KeyPress;
                txtGCM_NEWSYS_CONSTRUCTOR_EMAIL.KeyPress += this.TextBox_KeyPress;
                txtGCM_NEWSYS_CONSTRUCTOR_PHONE_NUMBER.KeyPress += this.TextBox_KeyPress;
                txtGCM_NEWSYS_PROPRIETARY_COMPANY.KeyPress += this.TextBox_KeyPress;
                txtGCM_NEWSYS_PROPRIETARY_PIC.KeyPress += this.TextBox_KeyPress;
                txtGCM_NEWSYS_PROPRIETARY_EMAIL.KeyPress += this.TextBox_KeyPress;
                txtGCM_NEWSYS_PROPRIETARY_PHONE_NUMBER.KeyPress += this.TextBox_KeyPress;
                // Login ID and password accept only ASCII letters and digits while typing. Pasted
                // text does not raise KeyPress; it is checked at save by _HasInputErr.
                txtGCM_NEWSYS_SYSTEM_ID.KeyPress += txtLettersAndNumber_KeyPress;
                txtGCM_NEWSYS_SYSTEM_PASSWORD.KeyPress += txtLettersAndNumber_KeyPress;

                // This runs after _ThingDataSet has already written the decrypted password into
                // this box.
                txtGCM_NEWSYS_SYSTEM_PASSWORD.SetPasswordInputMode();
            }
            catch (Exception ex)
            {
                // Logs the exception with its message, then shows the same message in an error
                // box; the form object is still created.
                AppCommon.Logger.Error(ex, ex.Message);
                SSCommon.MessageError(ex.Message);
            }
        }

        /// <summary>
        /// Data初期化
        /// </summary>
        /// <param name="sqlConn"></param>
        private void _DataLoad(DbConnection sqlConn)
        {
            // Only the first row is used; First() throws when the table is empty.
            _oldThing = sqlConn.SelectFetchToNewInstances<M_THING>().First();

            return;
        }

        /// <summary>
        /// Data画面表示
        /// </summary>
        private void _ThingDataSet()
        {   
            // Every value shown comes from _oldThing, so callers refresh that field first; DoSave
            // does so from the reloaded SystemDataList.Thing.
            M_THING thing = this._oldThing;

            txtGCM_NEWSYS_THING.Text = thing.THING_NM;
            cmbGCM_NEWSYS_THING_COUNTRY.SelectedValue = thing.THING_COUNTRY_CD;
            // Called right after the country is selected, so the address inputs are set up for
            // that country before values go into them.
            _thingInputSupport.OnCountryChanged(thing.THING_COUNTRY_CD);
            // While the site is linked to a cloud property (non-zero id), the country combo box is
            // locked. The fetch button is enabled only when linked and no country code is stored
            // yet.
            Boolean isValue = _oldThing.AWS_PROPERTY_ID == 0;
            cmbGCM_NEWSYS_THING_COUNTRY.Enabled = isValue;
            // Example: with id 0, the combo box is enabled and fetch is disabled whatever the
            // country. With id 42 and an empty country, the combo box is locked and fetch is
            // enabled. With id 42 and a stored country, both are locked.
            btnGCM_NEWSYS_THING_COUNTRY_GET.Enabled = !isValue && string.IsNullOrEmpty(thing.THING_COUNTRY_CD);
            // Address values go through _thingInputSupport rather than straight into the text
            // boxes; DoSave reads them back with AddressValueGet for the same six indexes.
            _thingInputSupport.AddressValueSet(ThingInputSupport.EAddressIndex.Address1, thing.THING_ADDRESS_TEXT);
            _thingInputSupport.AddressValueSet(ThingInputSupport.EAddressIndex.Address2, thing.THING_ADDRESS_2_TEXT);
            _thingInputSupport.AddressValueSet(ThingInputSupport.EAddressIndex.Address3, thing.THING_ADDRESS_3_TEXT);
            _thingInputSupport.AddressValueSet(ThingInputSupport.EAddressIndex.Address4, thing.THING_ADDRESS_4_TEXT);
            _thingInputSupport.AddressValueSet(ThingInputSupport.EAddressIndex.Address5, thing.THING_ADDRESS_5_TEXT);
            _thingInputSupport.AddressValueSet(ThingInputSupport.EAddressIndex.Address6, thing.THING_ADDRESS_6_TEXT);

            // Phone, note, contact and login texts go straight into their boxes, and DoSave reads
            // them straight back.
            txtGCM_NEWSYS_THING_PHONE_NO_1.Text = thing.THING_PHONE_NO_1_TEXT;
            txtGCM_NEWSYS_THING_PHONE_NO_2.Text = thing.THING_PHONE_NO_2_TEXT;
            txtGCM_NEWSYS_THING_NOTE.Text = thing.THING_NOTE_TEXT;
            txtGCM_NEWSYS_CONSTRUCTOR_COMPANY.Text = thing.CONT_CORP_NM;
            txtGCM_NEWSYS_CONSTRUCTOR_PIC.Text = thing.CONT_PIC_NM;
            txtGCM_NEWSYS_CONSTRUCTOR_EMAIL.Text = thing.CONT_EMAIL_TEXT;
            txtGCM_NEWSYS_CONSTRUCTOR_PHONE_NUMBER.Text = thing.CONT_TEL_CD;
            txtGCM_NEWSYS_PROPRIETARY_COMPANY.Text = thing.MNG_CORP_NM;
            txtGCM_NEWSYS_PROPRIETARY_PIC.Text = thing.MNG_PIC_NM;
            txtGCM_NEWSYS_PROPRIETARY_EMAIL.Text = thing.MNG_EMAIL_TEXT;
            txtGCM_NEWSYS_PROPRIETARY_PHONE_NUMBER.Text = thing.MNG_TEL_CD;
            txtGCM_NEWSYS_SYSTEM_ID.Text = thing.SYSTEM_ID;
            txtGCM_NEWSYS_SYSTEM_PASSWORD.Text = DecryptDPAPIUtil.Decrypt(thing.SYSTEM_PASSWORD_CIPHER_TEXT);
            _PropertyIdShow(thing.AWS_PROPERTY_ID);
            // The clear button shows only for a linked site, and only when LoginValbetoIdPass is
            // set.
            btnGCM_NEWSYS_PROPERTY_ID_CLEAR.Visible = MainDataList.SupportData.LoginValbetoIdPass && thing.AWS_PROPERTY_ID != 0;

            // Called last so it overrides the Enabled values set above. It also runs again after
            // every save.
            if(MainDataList.SupportData.OperationMode == SupportSoftData.EOperationMode.Manager)
            {
                SetControlDisable();
            }
        }

        /// <summary>
        /// Walks the control tree without recursion and descends only into GroupBox children.
        /// TextBox, ComboBox and Button are disabled and labels stay enabled. Controls inside any
        /// other container type are not reached.
        /// </summary>
        private void SetControlDisable()
        {
            // A stack replaces recursion; the visiting order does not matter, because every
            // control is handled the same way.
            Stack<Control> stack = new Stack<Control>();

            // Starting from the form itself reaches the login id and password boxes, which sit
            // directly on the form rather than in a group box.
            stack.Push(this);
 
            while (stack.Count > 0)
            {
                Control control = stack.Pop();

                if (control == null)
                {
                    continue;
                }

                // Only direct children are tested here; a pushed GroupBox has its own children
                // tested when it is popped.
                foreach (Control c in control.Controls)
                {
                    switch (c)
                    {
                        case TextBox _:
                        case ComboBox _:
                        case Button _:
                            c.Enabled = false;
                            break;
                        // The group box itself is not disabled, so its caption and labels keep
                        // their normal look; only the matched inputs inside it change.
                        case GroupBox nextControl:
                            stack.Push(nextControl);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// 入力キーチェック(文字入力)
        /// </summary>
        private void TextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                ErrChkCommon errChkCommon = new ErrChkCommon();
                // Drops the three-character prefix to get the style key, e.g. txtGCM_NEWSYS_THING
                // becomes GCM_NEWSYS_THING.
                string senderName = ((Control)sender).Name.Substring(3); //先頭3文字を削る
                // KeyChar becomes a one-character string, so each regex below tests the single key
                // pressed, never the text already in the box.
                string text = e.KeyChar.ToString();

                // Backspace (char 8) is always allowed.
                if (e.KeyChar != 8) //BACKSPACE KEY
                {
                    // TryGetValue sets this to null on a miss, so it stays null unless the KeyName
                    // fallback below finds a style.
                    InputStyleList objType;

                    //名前から入力スタイルを検索
                    if (!MainDataList.InputStyle.TryGetValue(senderName, out objType))
                    {
                        //キー名から入力スタイルを検索
                        string keyName = (sender as BaseTextBoxNoEdit)?.KeyName;

                        // The KeyName fallback lets several boxes share one style; both phone
                        // boxes carry GCM_NEWSYS_THING_PHONE_NUMBER. It applies only when the
                        // sender is a BaseTextBoxNoEdit.
                        if (!string.IsNullOrEmpty(keyName) && MainDataList.InputStyle.ContainsKey(keyName))
                        {
                            objType = MainDataList.InputStyle[keyName];
                        }
                    }

                    // When no style is found, the key is accepted.
                    if (objType != null)
                    {
                        // Two DataType values get custom rules here; any other value is looked up
                        // as a regex in the style's DataTypeList.
                        switch (objType.DataType)
                        {
                            // ★独自の全角制御を行うText
                            case "StringTextAll":
                                // For language codes 7, 6 and 1, only backslash and apostrophe are
                                // refused. For any other language, the key must match the
                                // half-width set below.
                                if (MainDataList.SupportData.Language.Equals("7") ||
                                    MainDataList.SupportData.Language.Equals("6") ||
                                    MainDataList.SupportData.Language.Equals("1"))
                                {
                                    // Example: in language 1, typing ' is refused, while a
                                    // full-width character such as あ passes, since nothing else is
                                    // tested.
                                    if (Regex.IsMatch(text, @"[\\']"))
                                    {
                                        // Setting Handled drops the key, so it never reaches the
                                        // text box.
                                        e.Handled = true;
                                    }
                                }
                                else
                                {
                                    // The class lists ASCII letters, digits, space, selected
                                    // Latin-1 accented letters, Œ, œ, ɶ, tab, line breaks, form
                                    // feed and ASCII punctuation; parentheses inside the brackets
                                    // are literal characters. Example: é (\xE9) lies in \xE4-\xEF
                                    // and passes, while ã (\xE3) falls between \xE0-\xE2 and
                                    // \xE4-\xEF and is refused.
                                    var halfDitch = new Regex(@"^[a-zA-Z0-9(\x20)(\xC0-\xC2)(\xC4-\xCF)(\xD1-\xD4)(\xD6)(\xD8-\xDC)(\xE0-\xE2)(\xE4-\xEF)(\xF1-\xF4)(\xF6)(\xF8)(\xDF)(\xF9-\xFC)(\u0152-\u0153)(\u0276)(\t)(\n)(\r)(\f)""!#$%&()*,./:;?@\[\]^_`{|}~+-<=>]+$");

                                    if (!halfDitch.IsMatch(text))
                                    {
                                        e.Handled = true;
                                    }
                                }
                                break;

                            // ★独自の全角制御を行うText
                            case "StringTextThing":
                                // The refused set holds the characters Windows forbids in file
                                // names, plus semicolon. For other languages this case refuses
                                // nothing.
                                if ((MainDataList.SupportData.Language.Equals("7") ||
                                     MainDataList.SupportData.Language.Equals("6") ||
                                     MainDataList.SupportData.Language.Equals("1")) &&
                                     Regex.IsMatch(text, @"[/\\:;*?""<>|]"))
                                {
                                    // Example: in language 7, typing ? or | is refused, while a
                                    // letter or a full-width character passes.
                                    e.Handled = true;
                                }
                                break;

                            default:
                                // Each key is tested on its own, so the pattern must match a
                                // one-character string. A DataType missing from DataTypeList
                                // throws, is logged below, and the key is accepted.
                                if (!Regex.IsMatch(text, objType.DataTypeList[objType.DataType]))
                                {
                                    e.Handled = true;
                                }
                                break;
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                // Errors are swallowed so a bad style entry never blocks typing; e.Handled keeps
                // whatever was set before the throw.
                AppCommon.Logger.Error(ex);
            }
        }

        /// <summary>
        /// 入力キーチェック(文字、数字入力)
        /// </summary>
        private void txtLettersAndNumber_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                string keyPress = e.KeyChar.ToString();
                // Anchored and tested on one character, so it accepts exactly one ASCII letter or
                // digit per key.
                string lettersAndNumberPattern = "^[0-9A-Za-z]+$";

                // Backspace gets its own test because the pattern would refuse it. Example: a and
                // 7 pass, - and é are refused, and Backspace passes.
                if (e.KeyChar != (char)Keys.Back && !Regex.IsMatch(keyPress, lettersAndNumberPattern))
                {
                    e.Handled = true;
                }
            }
            catch (Exception ex)
            {
                // As in TextBox_KeyPress, errors are logged and the key is accepted.
                AppCommon.Logger.Error(ex);
            }
        }

        /// <summary>
        /// Tableに保存するSQL作成
        /// </summary>
        /// <param name="sqlConn"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public override bool DoSave(SQLiteConnection sqlConn, ref string errMsg)
        {
            // Rename is detected on the untrimmed text against the stored name; the rename helper
            // itself works on trimmed names.
            string thingNameOld = this._oldThing.THING_NM;
            string thingNameNew = txtGCM_NEWSYS_THING.Text;
            // Example: a stored "SiteA" with "SiteB" typed marks a rename; typing "SiteA" again
            // does not, so no file is touched.
            bool isRename = thingNameOld != thingNameNew;
            // Built before validation so the catch block below can call Restore on it.
            var systemFileRename = new _SystemFileRename(thingNameOld, thingNameNew, sqlConn);

            try
            {
                // Validation runs first, so rejected input leaves the folder, files and database
                // untouched. A false return with errMsg set is how the caller learns of the error.
                if (this._HasInputErr(ref errMsg))
                {
                    return false;
                }

                if (isRename)
                {
                    // The folder and settings are renamed before the row is written. If the
                    // transaction or anything after it throws, the catch below moves them back.
                    systemFileRename.Rename();
                }

                // The lambda commits as its own last step, after Update; it ignores its first
                // parameter and uses sqlConn directly.
                SQLCommon.Transaction
                (
                    sqlConn
                    , (_, trans) =>
                      {
                          // Cloning keeps columns this form does not show. _oldThing stays
                          // unchanged until the save succeeds, so a failed save still has the old
                          // baseline.
                          M_THING newThing = this._oldThing.Clone();

                          // Only the name is trimmed, to match the trimmed folder name; other
                          // fields are stored as typed.
                          newThing.THING_NM             = thingNameNew.Trim();
                          // With no selection, an empty string is stored instead of null.
                          newThing.THING_COUNTRY_CD     = cmbGCM_NEWSYS_THING_COUNTRY.SelectedValue?.ToString() ?? string.Empty;
                          // AddressValueGet is the read counterpart of AddressValueSet in
                          // _ThingDataSet, with the same six indexes.
                          newThing.THING_ADDRESS_TEXT   = _thingInputSupport.AddressValueGet(ThingInputSupport.EAddressIndex.Address1);
                          newThing.THING_ADDRESS_2_TEXT = _thingInputSupport.AddressValueGet(ThingInputSupport.EAddressIndex.Address2);
                          newThing.THING_ADDRESS_3_TEXT = _thingInputSupport.AddressValueGet(ThingInputSupport.EAddressIndex.Address3);
                          newThing.THING_ADDRESS_4_TEXT = _thingInputSupport.AddressValueGet(ThingInputSupport.EAddressIndex.Address4);
                          newThing.THING_ADDRESS_5_TEXT = _thingInputSupport.AddressValueGet(ThingInputSupport.EAddressIndex.Address5);
                          newThing.THING_ADDRESS_6_TEXT = _thingInputSupport.AddressValueGet(ThingInputSupport.EAddressIndex.Address6);
                          newThing.THING_PHONE_NO_1_TEXT = txtGCM_NEWSYS_THING_PHONE_NO_1.Text;
                          newThing.THING_PHONE_NO_2_TEXT = txtGCM_NEWSYS_THING_PHONE_NO_2.Text;
                          newThing.THING_NOTE_TEXT = txtGCM_NEWSYS_THING_NOTE.Text;
                          newThing.CONT_CORP_NM   = txtGCM_NEWSYS_CONSTRUCTOR_COMPANY.Text;
                          newThing.CONT_PIC_NM    = txtGCM_NEWSYS_CONSTRUCTOR_PIC.Text;
                          newThing.CONT_EMAIL_TEXT    = txtGCM_NEWSYS_CONSTRUCTOR_EMAIL.Text;
                          newThing.CONT_TEL_CD    = txtGCM_NEWSYS_CONSTRUCTOR_PHONE_NUMBER.Text;
                          newThing.MNG_CORP_NM    = txtGCM_NEWSYS_PROPRIETARY_COMPANY.Text;
                          newThing.MNG_PIC_NM     = txtGCM_NEWSYS_PROPRIETARY_PIC.Text;
                          newThing.MNG_EMAIL_TEXT     = txtGCM_NEWSYS_PROPRIETARY_EMAIL.Text;
                          newThing.MNG_TEL_CD     = txtGCM_NEWSYS_PROPRIETARY_PHONE_NUMBER.Text;
                          // Stored untrimmed; CheckSystemId in _HasInputErr has already tested
                          // this text.
                          newThing.SYSTEM_ID                = txtGCM_NEWSYS_SYSTEM_ID.Text;
                          // The password is kept only as cipher text. It is decrypted on load and
                          // encrypted again on every save, even when unchanged.
                          newThing.SYSTEM_PASSWORD_CIPHER_TEXT = DPAPIUtil.Encrypt(txtGCM_NEWSYS_SYSTEM_PASSWORD.Text);
                          // The label holds what _PropertyIdShow wrote: "-" means no link and is
                          // stored as 0, and any other text is parsed back, e.g. "1234" gives
                          // 1234. An id above Int32.MaxValue makes Int32.Parse throw.
                          newThing.AWS_PROPERTY_ID    = lblGCM_NEWSYS_PROPERTY_ID_VALUE.Text == "-" ? 0 : Int32.Parse(lblGCM_NEWSYS_PROPERTY_ID_VALUE.Text);
                          // Update runs on sqlConn inside the transaction opened above, before
                          // Commit.
                          newThing.Update(sqlConn);

                          trans.Commit();
                      }
                );

                // Reloading and redisplaying makes _oldThing match the stored row, so the next
                // save compares against the new name and property id.
                SystemDataList.Reload(sqlConn, EReloadData.Thing);
                // Taken from the reloaded list rather than from newThing, so the baseline is what
                // the database now holds.
                _oldThing = SystemDataList.Thing.Clone();
                // Redisplay re-derives the country lock, the fetch button and the clear button
                // from the stored row, and in Manager mode disables the inputs again.
                _ThingDataSet();
                // True is returned only after the commit, the reload and the redisplay have all
                // completed.
                return true;
            }
            catch (Exception e)
            {
                // Logged here first, so the save error is recorded even when Restore throws in its
                // place.
                AppCommon.Logger.Error(e, e.Message);

                // If Restore itself fails, its exception propagates in place of the save error;
                // both are logged.
                try
                {
                    // For a rename, Restore runs whatever step threw, e.g. a throw inside
                    // _HasInputErr before Rename ran; without a rename nothing on disk changed, so
                    // nothing is restored.
                    if (isRename)
                    {
                        systemFileRename.Restore();
                    }
                }
                catch (Exception e2)
                {
                    AppCommon.Logger.Error(e2, $"Restore failed");
                    throw;
                }

                // The save error is always rethrown after restoring; DoSave never reports a failed
                // save by returning false.
                throw;
            }
        }

        /// <summary>
        /// Returns true at the first failing check, with errMsg set and focus on that box. The
        /// checks run in a fixed order, so only one message is shown per save.
        /// </summary>
        private bool _HasInputErr(ref string errMsg)
        {
            // Each entry gives a label, its text box and two flags read by ControlsInputCheck; the
            // six address rows and two phone rows set both flags true, and every other row sets
            // both false.
            var onChek = new List<InputCheckItem>
            {
                { this.lblGCM_NEWSYS_THING, this.txtGCM_NEWSYS_THING, false, false },
                { this.lblGCM_NEWSYS_THING_ADDRESS_1, this.txtGCM_NEWSYS_THING_ADDRESS_1, true, true },
                { this.lblGCM_NEWSYS_THING_ADDRESS_2, this.txtGCM_NEWSYS_THING_ADDRESS_2, true, true },
                { this.lblGCM_NEWSYS_THING_ADDRESS_3, this.txtGCM_NEWSYS_THING_ADDRESS_3, true, true },
                { this.lblGCM_NEWSYS_THING_ADDRESS_4, this.txtGCM_NEWSYS_THING_ADDRESS_4, true, true },
                { this.lblGCM_NEWSYS_THING_ADDRESS_5, this.txtGCM_NEWSYS_THING_ADDRESS_5, true, true },
                { this.lblGCM_NEWSYS_THING_ADDRESS_6, this.txtGCM_NEWSYS_THING_ADDRESS_6, true, true },
                { this.lblGCM_NEWSYS_THING_PHONE_NO_1, this.txtGCM_NEWSYS_THING_PHONE_NO_1, true, true },
                { this.lblGCM_NEWSYS_THING_PHONE_NO_2, this.txtGCM_NEWSYS_THING_PHONE_NO_2, true, true },
                { this.lblGCM_NEWSYS_THING_NOTE, this.txtGCM_NEWSYS_THING_NOTE, false, false },
                { this.lblGCM_NEWSYS_CONSTRUCTOR_COMPANY, this.txtGCM_NEWSYS_CONSTRUCTOR_COMPANY, false, false },
                { this.lblGCM_NEWSYS_CONSTRUCTOR_PIC, this.txtGCM_NEWSYS_CONSTRUCTOR_PIC, false, false },
                { this.lblGCM_NEWSYS_CONSTRUCTOR_EMAIL, this.txtGCM_NEWSYS_CONSTRUCTOR_EMAIL, false, false },
                { this.lblGCM_NEWSYS_CONSTRUCTOR_PHONE_NUMBER, this.txtGCM_NEWSYS_CONSTRUCTOR_PHONE_NUMBER, false, false },
                { this.lblGCM_NEWSYS_PROPRIETARY_COMPANY, this.txtGCM_NEWSYS_PROPRIETARY_COMPANY, false, false },
                { this.lblGCM_NEWSYS_PROPRIETARY_PIC, this.txtGCM_NEWSYS_PROPRIETARY_PIC, false, false },
                { this.lblGCM_NEWSYS_PROPRIETARY_EMAIL, this.txtGCM_NEWSYS_PROPRIETARY_EMAIL, false, false },
                { this.lblGCM_NEWSYS_PROPRIETARY_PHONE_NUMBER, this.txtGCM_NEWSYS_PROPRIETARY_PHONE_NUMBER, false, false },
                { this.lblGCM_NEWSYS_SYSTEM_ID, this.txtGCM_NEWSYS_SYSTEM_ID, false, false },
                { this.lblGCM_NEWSYS_SYSTEM_PASSWORD, this.txtGCM_NEWSYS_SYSTEM_PASSWORD, false, false },
            };

            // Only the first result that ControlsInputCheck yields is used; any further results
            // are dropped.
            var firstErr = this.ControlsInputCheck(onChek).FirstOrDefault();

            if (firstErr != null)
            {
                // Focus moves to the failing box, and its message goes back through errMsg.
                firstErr.InputControl.Focus();
                errMsg = firstErr.ErrorMessage;
                return true; // エラー
            }

            // サーバー重複チェック
            if ((errMsg = ErrChkCommon.CheckThingName(lblGCM_NEWSYS_THING.Text, txtGCM_NEWSYS_THING.Text)) == null
                && this._oldThing.THING_NM != this.txtGCM_NEWSYS_THING.Text)
            {
                // The duplicate check runs only when the name changed, so keeping the current name
                // is not reported as a duplicate of itself. A format error from CheckThingName
                // skips it.
                errMsg = ErrChkCommon.DupCheckThingName(this.txtGCM_NEWSYS_THING.Text);
            }

            // errMsg here may come from either the format check or the duplicate check.
            if (errMsg != null)
            {
                // Selecting the whole name lets the user retype it at once.
                txtGCM_NEWSYS_THING.Focus();
                txtGCM_NEWSYS_THING.SelectAll();
                return true;
            }

            // ログインIDの半角英数と記号の入力チェック
            errMsg = ErrChkCommon.CheckSystemId(txtGCM_NEWSYS_SYSTEM_ID.Text);

            // CheckSystemId reports success with null or an empty string.
            if (!String.IsNullOrEmpty(errMsg))
            {
                // Unlike the name check, the login id text is only focused, not selected.
                txtGCM_NEWSYS_SYSTEM_ID.Focus();
                return true;
            }

            // ログインパスワードのの半角英数と記号の入力チェック
            errMsg = ErrChkCommon.CheckSystemPass(txtGCM_NEWSYS_SYSTEM_PASSWORD.Text);

            if (!String.IsNullOrEmpty(errMsg))
            {
                txtGCM_NEWSYS_SYSTEM_PASSWORD.Focus();
                return true;
            }

            // Both postal code failure kinds give the same message naming the field; any result
            // not listed throws.
            switch (_thingInputSupport.PostalCodeCheck(out var errItemName, out Control errFocus))
            {
                case ThingInputSupport.EPostalCodeCheckResult.OK:
                    break;
                case ThingInputSupport.EPostalCodeCheckResult.NG_ThingAddress1Empty:
                case ThingInputSupport.EPostalCodeCheckResult.NG_CountryAndZipNotFound:
                    // The localized MSG_COM_ERR_INPUT text is formatted with the failing field's
                    // name taken from errItemName.
                    errMsg = string.Format(SSConstLanguage.LanguageData.Get("MSG_COM_ERR_INPUT"), errItemName);
                    return true; // エラー
                default:
                    // A result value not listed above throws here; DoSave's catch logs it,
                    // restores any rename and rethrows.
                    throw new ArgumentOutOfRangeException();
            }

            // errMsg may still hold the null or empty success value from CheckSystemPass; DoSave
            // does not read it on this path.
            return false; // 正常
        }

        /// <summary>
        /// Copies the country of the property that matches the stored id into the combo box.
        /// Nothing is saved until DoSave.
        /// </summary>
        private async void btnGCM_NEWSYS_THING_COUNTRY_GET_Click(object sender, EventArgs e)
        {
            // The outer try also catches a throw from CloseLoadingForm in the inner finally, so
            // nothing escapes the async void handler.
            try
            {
                try
                {
                    // Lets the click handler return to the message loop before the cloud call
                    // starts.
                    await Task.Yield();

                    AwsSessionInfo awsSessionInfo = new AwsSessionInfo();

                    // ClientGet receives this form and the operation mode; a null result ends the
                    // handler.
                    var client = awsSessionInfo.ClientGet(this,MainDataList.SupportData.OperationMode);

                    // With a null client it returns without a message; the finally still runs.
                    if (client == null)
                    {
                        return;
                    }

                    // Shown only after a client exists; the finally still calls CloseLoadingForm
                    // on the earlier return paths.
                    ShowLoadingForm(MessageCommon.MsgTrans, MessageCommon.MsgTrans);

                    // Matches on the id stored in _oldThing, not on the label text.
                    GetPropertyListData first = (await client.GetPropertyListAsync()).Data.FirstOrDefault(x => (x.PropertyID == _oldThing.AWS_PROPERTY_ID));

                    // No property in the returned list carries the stored id.
                    if (first == null)
                    {
                        // Closed before the warning so it does not stay over the message box; the
                        // finally closes it again.
                        await CloseLoadingForm();
                        SSCommon.MessageWarning(SSConstLanguage.LanguageData.Get("MSG_ERR_LEAVE_AUTH"));
                        return;
                    }

                    // Only the combo box changes; the fetch button stays enabled until DoSave's
                    // redisplay sees a stored country code.
                    cmbGCM_NEWSYS_THING_COUNTRY.SelectedValue = first.CountryCode;
                }
                finally
                {
                    await CloseLoadingForm();
                }
            }
            catch (Exception exception)
            {
                AppCommon.Logger.Error(exception);
                // Every failure, network errors included, is logged and shown rather than thrown
                // out of the async void handler, where no caller could catch it.
                SSCommon.MessageError(exception.Message);
            }
        }

        /// <summary>
        /// Clearing the link is committed at once on a separate connection, outside DoSave. Other
        /// unsaved edits on screen are left as they are.
        /// </summary>
        private async void btnGCM_NEWSYS_PROPERTY_ID_CLEAR_Click(object sender, EventArgs e)
        {
            try
            {
                try
                {
                    // As in the country fetch, this lets the click return before the confirm
                    // dialog opens.
                    await Task.Yield();
                    // Any answer other than OK leaves the database and the form unchanged; the
                    // finally still calls CloseLoadingForm.
                    DialogResult result = SSCommon.MessageConfirm(SSConstLanguage.LanguageData.Get("MSG_CONF_PROPERTY_ID_CLEAR"));

                    if (result == DialogResult.OK)
                    {
                        ShowLoadingForm(MessageCommon.MsgTrans, MessageCommon.MsgTrans);

                        // A second connection from SQLCommon.OpenDataBese(true), closed by the
                        // using. The _DbFileRename handler is attached only to the connection
                        // DoSave receives, so this close renames no file.
                        using (SQLiteConnection sqlConn = SQLCommon.OpenDataBese(true))
                        {
                            // sqlConn2 and trans2 are the connection and transaction that
                            // SQLCommon.Transaction passes in; the row is read and written through
                            // them.
                            SQLCommon.Transaction(sqlConn, (sqlConn2, trans2) =>
                            {
                                // Re-reads the row so only AWS_PROPERTY_ID changes in the
                                // database; other columns keep their stored values.
                                M_THING first = sqlConn2.SelectFetchToNewInstances<M_THING>().First();
                                // Example: a row with id 42 is written back with 0, and its other
                                // columns keep their stored values.
                                first.AWS_PROPERTY_ID = 0;
                                first.Update(sqlConn2);

                                trans2.Commit();
                                // The UI is updated only after the commit; if the commit throws,
                                // the form still shows the link.
                                cmbGCM_NEWSYS_THING_COUNTRY.Enabled = true;
                                // The fetch button matches on _oldThing.AWS_PROPERTY_ID, which is
                                // 0 from here on, so it is disabled.
                                btnGCM_NEWSYS_THING_COUNTRY_GET.Enabled = false;

                                // _oldThing and the label are updated so a later DoSave, which
                                // clones _oldThing and reads the label, writes 0 instead of
                                // putting the old id back.
                                _oldThing.AWS_PROPERTY_ID = 0;
                                _PropertyIdShow(_oldThing.AWS_PROPERTY_ID);
                                // It stays hidden until a redisplay sees a non-zero id.
                                btnGCM_NEWSYS_PROPERTY_ID_CLEAR.Visible = false;
                            });
                        }
                    }
                }
                finally
                {
                    await CloseLoadingForm();
                }
            }
            catch (Exception exception)
            {
                AppCommon.Logger.Error(exception);
                SSCommon.MessageError(exception.Message);
            }
        }

        /// <summary>
        /// 0 means no linked property and shows "-"; DoSave parses this text back.
        /// </summary>
        private void _PropertyIdShow(long propertyId)
        {
            // Example: 0 shows "-", and 1234 shows "1234".
            lblGCM_NEWSYS_PROPERTY_ID_VALUE.Text = propertyId == 0 ? "-" : propertyId.ToString();
        }

        /// <summary>
        /// Sets fonts and label texts, gives the country combo box its KeyName, places the red
        /// required marks and fills the country list.
        /// </summary>
        private void InitializeFontAndLabelText()
        {
            this.FontInit();

            this.InitializeControlsLabel(
                lblGCM_NEWSYS_THING_ADDRESS_1,
                lblGCM_NEWSYS_THING_ADDRESS_2,
                lblGCM_NEWSYS_THING_ADDRESS_3,
                lblGCM_NEWSYS_THING_ADDRESS_4,
                lblGCM_NEWSYS_THING_ADDRESS_5,
                lblGCM_NEWSYS_THING_ADDRESS_6,
                lblGCM_NEWSYS_THING_PHONE_NO_1,
                lblGCM_NEWSYS_THING_PHONE_NO_2,
                lblGCM_NEWSYS_PROPERTY_ID_VALUE
            );

            // Gives the combo box the key the input style lookup uses, e.g.
            // cmbGCM_NEWSYS_THING_COUNTRY becomes GCM_NEWSYS_THING_COUNTRY.
            cmbGCM_NEWSYS_THING_COUNTRY.KeyName = cmbGCM_NEWSYS_THING_COUNTRY.Name.Substring("cmb".Length);

            // Maps each red ※ mark to the label it follows. The ID and password marks and their
            // labels sit on the form, and every other pair sits in one group box, so Top and Right
            // share coordinates within each pair.
            var posOthers = new Dictionary<Control, Control>
            {
                {lblGCM_NEWSYS_MUST_INPUT_MARK1, lblGCM_NEWSYS_THING},
                {lblGCM_NEWSYS_MUST_INPUT_MARK2, lblGCM_NEWSYS_SYSTEM_ID},
                {lblGCM_NEWSYS_MUST_INPUT_MARK3, lblGCM_NEWSYS_SYSTEM_PASSWORD},
                {lblGCM_NEWSYS_THING_COUNTRY_MUST_INPUT_MARK, lblGCM_NEWSYS_THING_COUNTRY},
                {lblGCM_NEWSYS_CONSTRUCTOR_COMPANY_MUST_INPUT_MARK, lblGCM_NEWSYS_CONSTRUCTOR_COMPANY},
                {lblGCM_NEWSYS_CONSTRUCTOR_PIC_MUST_INPUT_MARK, lblGCM_NEWSYS_CONSTRUCTOR_PIC},
                {lblGCM_NEWSYS_CONSTRUCTOR_EMAIL_MUST_INPUT_MARK, lblGCM_NEWSYS_CONSTRUCTOR_EMAIL},
                {lblGCM_NEWSYS_CONSTRUCTOR_PHONE_NUMBER_MUST_INPUT_MARK, lblGCM_NEWSYS_CONSTRUCTOR_PHONE_NUMBER},
                {lblGCM_NEWSYS_PROPRIETARY_COMPANY_MUST_INPUT_MARK, lblGCM_NEWSYS_PROPRIETARY_COMPANY},
                {lblGCM_NEWSYS_PROPRIETARY_PIC_MUST_INPUT_MARK, lblGCM_NEWSYS_PROPRIETARY_PIC},
                {lblGCM_NEWSYS_PROPRIETARY_EMAIL_MUST_INPUT_MARK, lblGCM_NEWSYS_PROPRIETARY_EMAIL},
                {lblGCM_NEWSYS_PROPRIETARY_PHONE_NUMBER_MUST_INPUT_MARK, lblGCM_NEWSYS_PROPRIETARY_PHONE_NUMBER},
            };

            // Each red mark is placed at the right edge of its label, level with its top, so it
            // follows the label's actual width.
            foreach (var posOther in posOthers)
            {
                posOther.Key.Top  = posOther.Value.Top;
                posOther.Key.Left = posOther.Value.Right;
            }

            cmbGCM_NEWSYS_THING_COUNTRY.SetItems(ThingInputSupport.ThingAddressCountryDic);
        }

        /// <summary>
        /// Created once in the constructor with the application path and grpGCM_NEWSYS_THING_INFO.
        /// Display, save and validation use it for the address inputs, the country setup and the
        /// postal code check.
        /// </summary>
        private readonly ThingInputSupport _thingInputSupport;

        /// <summary>
        /// The last stored row. It is the baseline for detecting a rename and the template cloned
        /// on save.
        /// </summary>
        private M_THING _oldThing;

        /// <summary>
        /// Disposes the designer container, then lets the base class dispose the form and its
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer で手動で編集しないで！
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblSE_THING_TITLE = new QuaviLin.Controls.BorderLabel();
            this.lblGCM_NEWSYS_MUST_INPUT_MARK3 = new System.Windows.Forms.Label();
            this.lblGCM_NEWSYS_SYSTEM_PASSWORD = new System.Windows.Forms.Label();
            this.lblGCM_NEWSYS_MUST_INPUT_MARK2 = new System.Windows.Forms.Label();
            this.lblGCM_NEWSYS_SYSTEM_ID = new System.Windows.Forms.Label();
            this.lblSE_LBL_CAUTION = new System.Windows.Forms.Label();
            this.grpGCM_NEWSYS_PROPRIETARY_INFO = new System.Windows.Forms.GroupBox();
            this.lblGCM_NEWSYS_PROPRIETARY_PHONE_NUMBER_MUST_INPUT_MARK = new System.Windows.Forms.Label();
            this.lblGCM_NEWSYS_PROPRIETARY_EMAIL_MUST_INPUT_MARK = new System.Windows.Forms.Label();
            this.lblGCM_NEWSYS_PROPRIETARY_PIC_MUST_INPUT_MARK = new System.Windows.Forms.Label();
            this.lblGCM_NEWSYS_PROPRIETARY_COMPANY_MUST_INPUT_MARK = new System.Windows.Forms.Label();
            this.txtGCM_NEWSYS_PROPRIETARY_PHONE_NUMBER = new SupportTool.Ixg.Controls.IxgTextBox();
            this.lblGCM_NEWSYS_PROPRIETARY_PHONE_NUMBER = new System.Windows.Forms.Label();
            this.txtGCM_NEWSYS_PROPRIETARY_EMAIL = new SupportTool.Ixg.Controls.IxgTextBox();
            this.lblGCM_NEWSYS_PROPRIETARY_EMAIL = new System.Windows.Forms.Label();
            this.txtGCM_NEWSYS_PROPRIETARY_PIC = new SupportTool.Ixg.Controls.IxgTextBox();
            this.lblGCM_NEWSYS_PROPRIETARY_COMPANY = new System.Windows.Forms.Label();
            this.txtGCM_NEWSYS_PROPRIETARY_COMPANY = new SupportTool.Ixg.Controls.IxgTextBox();
            this.lblGCM_NEWSYS_PROPRIETARY_PIC = new System.Windows.Forms.Label();
            this.grpGCM_NEWSYS_CONSTRUCTOR_INFO = new System.Windows.Forms.GroupBox();
            this.lblGCM_NEWSYS_CONSTRUCTOR_PHONE_NUMBER_MUST_INPUT_MARK = new System.Windows.Forms.Label();
            this.lblGCM_NEWSYS_CONSTRUCTOR_EMAIL_MUST_INPUT_MARK = new System.Windows.Forms.Label();
            this.lblGCM_NEWSYS_CONSTRUCTOR_PIC_MUST_INPUT_MARK = new System.Windows.Forms.Label();
            this.lblGCM_NEWSYS_CONSTRUCTOR_COMPANY_MUST_INPUT_MARK = new System.Windows.Forms.Label();
            this.txtGCM_NEWSYS_CONSTRUCTOR_COMPANY = new SupportTool.Ixg.Controls.IxgTextBox();
            this.lblGCM_NEWSYS_CONSTRUCTOR_PHONE_NUMBER = new System.Windows.Forms.Label();
            this.lblGCM_NEWSYS_CONSTRUCTOR_EMAIL = new System.Windows.Forms.Label();
            this.lblGCM_NEWSYS_CONSTRUCTOR_COMPANY = new System.Windows.Forms.Label();
            this.txtGCM_NEWSYS_CONSTRUCTOR_PHONE_NUMBER = new SupportTool.Ixg.Controls.IxgTextBox();
            this.lblGCM_NEWSYS_CONSTRUCTOR_PIC = new System.Windows.Forms.Label();
            this.txtGCM_NEWSYS_CONSTRUCTOR_EMAIL = new SupportTool.Ixg.Controls.IxgTextBox();
            this.txtGCM_NEWSYS_CONSTRUCTOR_PIC = new SupportTool.Ixg.Controls.IxgTextBox();
            this.grpGCM_NEWSYS_THING_INFO = new System.Windows.Forms.GroupBox();
            this.lblGCM_NEWSYS_THING_COUNTRY_MUST_INPUT_MARK = new System.Windows.Forms.Label();
            this.btnGCM_NEWSYS_THING_SEARCH_BY_POSTAL_CODE = new QuaviLin.Controls.IxButton();
            this.cmbGCM_NEWSYS_THING_ADDRESS_6 = new SupportTool.Ixg.Controls.IxgComboBox();
            this.cmbGCM_NEWSYS_THING_ADDRESS_5 = new SupportTool.Ixg.Controls.IxgComboBox();
            this.cmbGCM_NEWSYS_THING_ADDRESS_1 = new SupportTool.Ixg.Controls.IxgComboBox();
            this.cmbGCM_NEWSYS_THING_ADDRESS_2 = new SupportTool.Ixg.Controls.IxgComboBox();
            this.cmbGCM_NEWSYS_THING_ADDRESS_4 = new SupportTool.Ixg.Controls.IxgComboBox();
            this.cmbGCM_NEWSYS_THING_ADDRESS_3 = new SupportTool.Ixg.Controls.IxgComboBox();
            this.btnGCM_NEWSYS_THING_COUNTRY_GET = new QuaviLin.Controls.IxButton();
            this.txtGCM_NEWSYS_THING_PHONE_NO_2 = new SupportTool.Ixg.Controls.IxgTextBox();
            this.lblGCM_NEWSYS_THING_PHONE_NO_2 = new System.Windows.Forms.Label();
            this.txtGCM_NEWSYS_THING_PHONE_NO_1 = new SupportTool.Ixg.Controls.IxgTextBox();
            this.lblGCM_NEWSYS_THING_PHONE_NO_1 = new System.Windows.Forms.Label();
            this.txtGCM_NEWSYS_THING_ADDRESS_6 = new SupportTool.Ixg.Controls.IxgTextBox();
            this.lblGCM_NEWSYS_THING_ADDRESS_6 = new System.Windows.Forms.Label();
            this.txtGCM_NEWSYS_THING_ADDRESS_5 = new SupportTool.Ixg.Controls.IxgTextBox();
            this.lblGCM_NEWSYS_THING_ADDRESS_5 = new System.Windows.Forms.Label();
            this.txtGCM_NEWSYS_THING_ADDRESS_4 = new SupportTool.Ixg.Controls.IxgTextBox();
            this.lblGCM_NEWSYS_THING_ADDRESS_4 = new System.Windows.Forms.Label();
            this.txtGCM_NEWSYS_THING_ADDRESS_3 = new SupportTool.Ixg.Controls.IxgTextBox();
            this.lblGCM_NEWSYS_THING_ADDRESS_3 = new System.Windows.Forms.Label();
            this.txtGCM_NEWSYS_THING_ADDRESS_2 = new SupportTool.Ixg.Controls.IxgTextBox();
            this.lblGCM_NEWSYS_THING_ADDRESS_2 = new System.Windows.Forms.Label();
            this.cmbGCM_NEWSYS_THING_COUNTRY = new SupportTool.Ixg.Controls.IxgComboBox();
            this.lblGCM_NEWSYS_THING_COUNTRY = new System.Windows.Forms.Label();
            this.lblGCM_NEWSYS_MUST_INPUT_MARK1 = new System.Windows.Forms.Label();
            this.txtGCM_NEWSYS_THING_NOTE = new SupportTool.Ixg.Controls.IxgTextBox();
            this.txtGCM_NEWSYS_THING_ADDRESS_1 = new SupportTool.Ixg.Controls.IxgTextBox();
            this.txtGCM_NEWSYS_THING = new SupportTool.Ixg.Controls.IxgTextBox();
            this.lblGCM_NEWSYS_THING_NOTE = new System.Windows.Forms.Label();
            this.lblGCM_NEWSYS_THING = new System.Windows.Forms.Label();
            this.lblGCM_NEWSYS_THING_ADDRESS_1 = new System.Windows.Forms.Label();
            this.lblDtlValidation_01 = new System.Windows.Forms.Label();
            this.lblGCM_NEWSYS_MOBILE_LINKAGE_WARN = new System.Windows.Forms.Label();
            this.txtGCM_NEWSYS_SYSTEM_PASSWORD = new SupportTool.Ixg.Controls.IxgTextBox();
            this.txtGCM_NEWSYS_SYSTEM_ID = new SupportTool.Ixg.Controls.IxgTextBox();
            this.grpGCM_NEWSYS_PROPERTY_INFO = new System.Windows.Forms.GroupBox();
            this.btnGCM_NEWSYS_PROPERTY_ID_CLEAR = new QuaviLin.Controls.IxButton();
            this.lblGCM_NEWSYS_PROPERTY_ID = new System.Windows.Forms.Label();
            this.lblGCM_NEWSYS_PROPERTY_ID_VALUE = new System.Windows.Forms.Label();
            this.lblGCM_NEWSYS_ID_CONFIGURABLE_CHARACTERS_TEXT = new System.Windows.Forms.Label();
            this.lblGCM_NEWSYS_PASS_CONFIGURABLE_CHARACTERS_TEXT = new System.Windows.Forms.Label();
            this.grpGCM_NEWSYS_PROPRIETARY_INFO.SuspendLayout();
            this.grpGCM_NEWSYS_CONSTRUCTOR_INFO.SuspendLayout();
            this.grpGCM_NEWSYS_THING_INFO.SuspendLayout();
            this.grpGCM_NEWSYS_PROPERTY_INFO.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblSE_THING_TITLE
            // 
            this.lblSE_THING_TITLE.BorderThickness = 2F;
            this.lblSE_THING_TITLE.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblSE_THING_TITLE.Location = new System.Drawing.Point(16, 17);
            this.lblSE_THING_TITLE.Name = "lblSE_THING_TITLE";
            this.lblSE_THING_TITLE.Size = new System.Drawing.Size(818, 43);
            this.lblSE_THING_TITLE.TabIndex = 83;
            this.lblSE_THING_TITLE.Text = "lblSE_THING_TITLE";
            this.lblSE_THING_TITLE.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblGCM_NEWSYS_MUST_INPUT_MARK3
            // 
            this.lblGCM_NEWSYS_MUST_INPUT_MARK3.AutoSize = true;
            this.lblGCM_NEWSYS_MUST_INPUT_MARK3.ForeColor = System.Drawing.Color.Red;
            this.lblGCM_NEWSYS_MUST_INPUT_MARK3.Location = new System.Drawing.Point(336, 223);
            this.lblGCM_NEWSYS_MUST_INPUT_MARK3.Name = "lblGCM_NEWSYS_MUST_INPUT_MARK3";
            this.lblGCM_NEWSYS_MUST_INPUT_MARK3.Size = new System.Drawing.Size(17, 12);
            this.lblGCM_NEWSYS_MUST_INPUT_MARK3.TabIndex = 81;
            this.lblGCM_NEWSYS_MUST_INPUT_MARK3.Text = "※";
            // 
            // lblGCM_NEWSYS_SYSTEM_PASSWORD
            // 
            this.lblGCM_NEWSYS_SYSTEM_PASSWORD.AutoSize = true;
            this.lblGCM_NEWSYS_SYSTEM_PASSWORD.BackColor = System.Drawing.Color.LightYellow;
            this.lblGCM_NEWSYS_SYSTEM_PASSWORD.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblGCM_NEWSYS_SYSTEM_PASSWORD.Location = new System.Drawing.Point(88, 223);
            this.lblGCM_NEWSYS_SYSTEM_PASSWORD.Name = "lblGCM_NEWSYS_SYSTEM_PASSWORD";
            this.lblGCM_NEWSYS_SYSTEM_PASSWORD.Size = new System.Drawing.Size(238, 15);
            this.lblGCM_NEWSYS_SYSTEM_PASSWORD.TabIndex = 78;
            this.lblGCM_NEWSYS_SYSTEM_PASSWORD.Text = "lblGCM_NEWSYS_SYSTEM_PASSWORD";
            this.lblGCM_NEWSYS_SYSTEM_PASSWORD.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblGCM_NEWSYS_MUST_INPUT_MARK2
            // 
            this.lblGCM_NEWSYS_MUST_INPUT_MARK2.AutoSize = true;
            this.lblGCM_NEWSYS_MUST_INPUT_MARK2.ForeColor = System.Drawing.Color.Red;
            this.lblGCM_NEWSYS_MUST_INPUT_MARK2.Location = new System.Drawing.Point(336, 157);
            this.lblGCM_NEWSYS_MUST_INPUT_MARK2.Name = "lblGCM_NEWSYS_MUST_INPUT_MARK2";
            this.lblGCM_NEWSYS_MUST_INPUT_MARK2.Size = new System.Drawing.Size(17, 12);
            this.lblGCM_NEWSYS_MUST_INPUT_MARK2.TabIndex = 77;
            this.lblGCM_NEWSYS_MUST_INPUT_MARK2.Text = "※";
            // 
            // lblGCM_NEWSYS_SYSTEM_ID
            // 
            this.lblGCM_NEWSYS_SYSTEM_ID.AutoSize = true;
            this.lblGCM_NEWSYS_SYSTEM_ID.BackColor = System.Drawing.Color.LightYellow;
            this.lblGCM_NEWSYS_SYSTEM_ID.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblGCM_NEWSYS_SYSTEM_ID.Location = new System.Drawing.Point(88, 157);
            this.lblGCM_NEWSYS_SYSTEM_ID.Name = "lblGCM_NEWSYS_SYSTEM_ID";
            this.lblGCM_NEWSYS_SYSTEM_ID.Size = new System.Drawing.Size(183, 15);
            this.lblGCM_NEWSYS_SYSTEM_ID.TabIndex = 76;
            this.lblGCM_NEWSYS_SYSTEM_ID.Text = "lblGCM_NEWSYS_SYSTEM_ID";
            this.lblGCM_NEWSYS_SYSTEM_ID.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblSE_LBL_CAUTION
            // 
            this.lblSE_LBL_CAUTION.AutoSize = true;
            this.lblSE_LBL_CAUTION.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Underline);
            this.lblSE_LBL_CAUTION.Location = new System.Drawing.Point(83, 90);
            this.lblSE_LBL_CAUTION.Name = "lblSE_LBL_CAUTION";
            this.lblSE_LBL_CAUTION.Size = new System.Drawing.Size(109, 12);
            this.lblSE_LBL_CAUTION.TabIndex = 23;
            this.lblSE_LBL_CAUTION.Text = "lblSE_LBL_CAUTION";
            // 
            // grpGCM_NEWSYS_PROPRIETARY_INFO
            // 
            this.grpGCM_NEWSYS_PROPRIETARY_INFO.Controls.Add(this.lblGCM_NEWSYS_PROPRIETARY_PHONE_NUMBER_MUST_INPUT_MARK);
            this.grpGCM_NEWSYS_PROPRIETARY_INFO.Controls.Add(this.lblGCM_NEWSYS_PROPRIETARY_EMAIL_MUST_INPUT_MARK);
            this.grpGCM_NEWSYS_PROPRIETARY_INFO.Controls.Add(this.lblGCM_NEWSYS_PROPRIETARY_PIC_MUST_INPUT_MARK);
            this.grpGCM_NEWSYS_PROPRIETARY_INFO.Controls.Add(this.lblGCM_NEWSYS_PROPRIETARY_COMPANY_MUST_INPUT_MARK);
            this.grpGCM_NEWSYS_PROPRIETARY_INFO.Controls.Add(this.txtGCM_NEWSYS_PROPRIETARY_PHONE_NUMBER);
            this.grpGCM_NEWSYS_PROPRIETARY_INFO.Controls.Add(this.lblGCM_NEWSYS_PROPRIETARY_PHONE_NUMBER);
            this.grpGCM_NEWSYS_PROPRIETARY_INFO.Controls.Add(this.txtGCM_NEWSYS_PROPRIETARY_EMAIL);
            this.grpGCM_NEWSYS_PROPRIETARY_INFO.Controls.Add(this.lblGCM_NEWSYS_PROPRIETARY_EMAIL);
            this.grpGCM_NEWSYS_PROPRIETARY_INFO.Controls.Add(this.txtGCM_NEWSYS_PROPRIETARY_PIC);
            this.grpGCM_NEWSYS_PROPRIETARY_INFO.Controls.Add(this.lblGCM_NEWSYS_PROPRIETARY_COMPANY);
            this.grpGCM_NEWSYS_PROPRIETARY_INFO.Controls.Add(this.txtGCM_NEWSYS_PROPRIETARY_COMPANY);
            this.grpGCM_NEWSYS_PROPRIETARY_INFO.Controls.Add(this.lblGCM_NEWSYS_PROPRIETARY_PIC);
            this.grpGCM_NEWSYS_PROPRIETARY_INFO.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.grpGCM_NEWSYS_PROPRIETARY_INFO.Location = new System.Drawing.Point(85, 1298);
            this.grpGCM_NEWSYS_PROPRIETARY_INFO.Name = "grpGCM_NEWSYS_PROPRIETARY_INFO";
            this.grpGCM_NEWSYS_PROPRIETARY_INFO.Size = new System.Drawing.Size(749, 255);
            this.grpGCM_NEWSYS_PROPRIETARY_INFO.TabIndex = 4;
            this.grpGCM_NEWSYS_PROPRIETARY_INFO.TabStop = false;
            this.grpGCM_NEWSYS_PROPRIETARY_INFO.Text = "grpGCM_NEWSYS_PROPRIETARY_INFO";
            // 
            // lblGCM_NEWSYS_PROPRIETARY_PHONE_NUMBER_MUST_INPUT_MARK
            // 
            this.lblGCM_NEWSYS_PROPRIETARY_PHONE_NUMBER_MUST_INPUT_MARK.AutoSize = true;
            this.lblGCM_NEWSYS_PROPRIETARY_PHONE_NUMBER_MUST_INPUT_MARK.ForeColor = System.Drawing.Color.Red;
            this.lblGCM_NEWSYS_PROPRIETARY_PHONE_NUMBER_MUST_INPUT_MARK.Location = new System.Drawing.Point(354, 206);
            this.lblGCM_NEWSYS_PROPRIETARY_PHONE_NUMBER_MUST_INPUT_MARK.Name = "lblGCM_NEWSYS_PROPRIETARY_PHONE_NUMBER_MUST_INPUT_MARK";
            this.lblGCM_NEWSYS_PROPRIETARY_PHONE_NUMBER_MUST_INPUT_MARK.Size = new System.Drawing.Size(19, 15);
            this.lblGCM_NEWSYS_PROPRIETARY_PHONE_NUMBER_MUST_INPUT_MARK.TabIndex = 85;
            this.lblGCM_NEWSYS_PROPRIETARY_PHONE_NUMBER_MUST_INPUT_MARK.Text = "※";
            // 
            // lblGCM_NEWSYS_PROPRIETARY_EMAIL_MUST_INPUT_MARK
            // 
            this.lblGCM_NEWSYS_PROPRIETARY_EMAIL_MUST_INPUT_MARK.AutoSize = true;
            this.lblGCM_NEWSYS_PROPRIETARY_EMAIL_MUST_INPUT_MARK.ForeColor = System.Drawing.Color.Red;
            this.lblGCM_NEWSYS_PROPRIETARY_EMAIL_MUST_INPUT_MARK.Location = new System.Drawing.Point(291, 161);
            this.lblGCM_NEWSYS_PROPRIETARY_EMAIL_MUST_INPUT_MARK.Name = "lblGCM_NEWSYS_PROPRIETARY_EMAIL_MUST_INPUT_MARK";
            this.lblGCM_NEWSYS_PROPRIETARY_EMAIL_MUST_INPUT_MARK.Size = new System.Drawing.Size(19, 15);
            this.lblGCM_NEWSYS_PROPRIETARY_EMAIL_MUST_INPUT_MARK.TabIndex = 84;
            this.lblGCM_NEWSYS_PROPRIETARY_EMAIL_MUST_INPUT_MARK.Text = "※";
            // 
            // lblGCM_NEWSYS_PROPRIETARY_PIC_MUST_INPUT_MARK
            // 
            this.lblGCM_NEWSYS_PROPRIETARY_PIC_MUST_INPUT_MARK.AutoSize = true;
            this.lblGCM_NEWSYS_PROPRIETARY_PIC_MUST_INPUT_MARK.ForeColor = System.Drawing.Color.Red;
            this.lblGCM_NEWSYS_PROPRIETARY_PIC_MUST_INPUT_MARK.Location = new System.Drawing.Point(277, 92);
            this.lblGCM_NEWSYS_PROPRIETARY_PIC_MUST_INPUT_MARK.Name = "lblGCM_NEWSYS_PROPRIETARY_PIC_MUST_INPUT_MARK";
            this.lblGCM_NEWSYS_PROPRIETARY_PIC_MUST_INPUT_MARK.Size = new System.Drawing.Size(19, 15);
            this.lblGCM_NEWSYS_PROPRIETARY_PIC_MUST_INPUT_MARK.TabIndex = 83;
            this.lblGCM_NEWSYS_PROPRIETARY_PIC_MUST_INPUT_MARK.Text = "※";
            // 
            // lblGCM_NEWSYS_PROPRIETARY_COMPANY_MUST_INPUT_MARK
            // 
            this.lblGCM_NEWSYS_PROPRIETARY_COMPANY_MUST_INPUT_MARK.AutoSize = true;
            this.lblGCM_NEWSYS_PROPRIETARY_COMPANY_MUST_INPUT_MARK.ForeColor = System.Drawing.Color.Red;
            this.lblGCM_NEWSYS_PROPRIETARY_COMPANY_MUST_INPUT_MARK.Location = new System.Drawing.Point(333, 23);
            this.lblGCM_NEWSYS_PROPRIETARY_COMPANY_MUST_INPUT_MARK.Name = "lblGCM_NEWSYS_PROPRIETARY_COMPANY_MUST_INPUT_MARK";
            this.lblGCM_NEWSYS_PROPRIETARY_COMPANY_MUST_INPUT_MARK.Size = new System.Drawing.Size(19, 15);
            this.lblGCM_NEWSYS_PROPRIETARY_COMPANY_MUST_INPUT_MARK.TabIndex = 82;
            this.lblGCM_NEWSYS_PROPRIETARY_COMPANY_MUST_INPUT_MARK.Text = "※";
            // 
            // txtGCM_NEWSYS_PROPRIETARY_PHONE_NUMBER
            // 
            this.txtGCM_NEWSYS_PROPRIETARY_PHONE_NUMBER.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txtGCM_NEWSYS_PROPRIETARY_PHONE_NUMBER.InputMask = "";
            this.txtGCM_NEWSYS_PROPRIETARY_PHONE_NUMBER.KeyName = "GCM_NEWSYS_PROPRIETARY_PHONE_NUMBER";
            this.txtGCM_NEWSYS_PROPRIETARY_PHONE_NUMBER.Location = new System.Drawing.Point(57, 224);
            this.txtGCM_NEWSYS_PROPRIETARY_PHONE_NUMBER.Name = "txtGCM_NEWSYS_PROPRIETARY_PHONE_NUMBER";
            this.txtGCM_NEWSYS_PROPRIETARY_PHONE_NUMBER.Size = new System.Drawing.Size(270, 19);
            this.txtGCM_NEWSYS_PROPRIETARY_PHONE_NUMBER.TabIndex = 3;
            // 
            // lblGCM_NEWSYS_PROPRIETARY_PHONE_NUMBER
            // 
            this.lblGCM_NEWSYS_PROPRIETARY_PHONE_NUMBER.AutoSize = true;
            this.lblGCM_NEWSYS_PROPRIETARY_PHONE_NUMBER.BackColor = System.Drawing.Color.LightYellow;
            this.lblGCM_NEWSYS_PROPRIETARY_PHONE_NUMBER.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblGCM_NEWSYS_PROPRIETARY_PHONE_NUMBER.Location = new System.Drawing.Point(26, 206);
            this.lblGCM_NEWSYS_PROPRIETARY_PHONE_NUMBER.Name = "lblGCM_NEWSYS_PROPRIETARY_PHONE_NUMBER";
            this.lblGCM_NEWSYS_PROPRIETARY_PHONE_NUMBER.Size = new System.Drawing.Size(301, 15);
            this.lblGCM_NEWSYS_PROPRIETARY_PHONE_NUMBER.TabIndex = 18;
            this.lblGCM_NEWSYS_PROPRIETARY_PHONE_NUMBER.Text = "lblGCM_NEWSYS_PROPRIETARY_PHONE_NUMBER";
            this.lblGCM_NEWSYS_PROPRIETARY_PHONE_NUMBER.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtGCM_NEWSYS_PROPRIETARY_EMAIL
            // 
            this.txtGCM_NEWSYS_PROPRIETARY_EMAIL.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txtGCM_NEWSYS_PROPRIETARY_EMAIL.InputMask = "";
            this.txtGCM_NEWSYS_PROPRIETARY_EMAIL.KeyName = "GCM_NEWSYS_PROPRIETARY_EMAIL";
            this.txtGCM_NEWSYS_PROPRIETARY_EMAIL.Location = new System.Drawing.Point(57, 179);
            this.txtGCM_NEWSYS_PROPRIETARY_EMAIL.Name = "txtGCM_NEWSYS_PROPRIETARY_EMAIL";
            this.txtGCM_NEWSYS_PROPRIETARY_EMAIL.Size = new System.Drawing.Size(270, 19);
            this.txtGCM_NEWSYS_PROPRIETARY_EMAIL.TabIndex = 2;
            // 
            // lblGCM_NEWSYS_PROPRIETARY_EMAIL
            // 
            this.lblGCM_NEWSYS_PROPRIETARY_EMAIL.AutoSize = true;
            this.lblGCM_NEWSYS_PROPRIETARY_EMAIL.BackColor = System.Drawing.Color.LightYellow;
            this.lblGCM_NEWSYS_PROPRIETARY_EMAIL.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblGCM_NEWSYS_PROPRIETARY_EMAIL.Location = new System.Drawing.Point(26, 161);
            this.lblGCM_NEWSYS_PROPRIETARY_EMAIL.Name = "lblGCM_NEWSYS_PROPRIETARY_EMAIL";
            this.lblGCM_NEWSYS_PROPRIETARY_EMAIL.Size = new System.Drawing.Size(239, 15);
            this.lblGCM_NEWSYS_PROPRIETARY_EMAIL.TabIndex = 16;
            this.lblGCM_NEWSYS_PROPRIETARY_EMAIL.Text = "lblGCM_NEWSYS_PROPRIETARY_EMAIL";
            this.lblGCM_NEWSYS_PROPRIETARY_EMAIL.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtGCM_NEWSYS_PROPRIETARY_PIC
            // 
            this.txtGCM_NEWSYS_PROPRIETARY_PIC.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txtGCM_NEWSYS_PROPRIETARY_PIC.InputMask = "";
            this.txtGCM_NEWSYS_PROPRIETARY_PIC.KeyName = "GCM_NEWSYS_PROPRIETARY_PIC";
            this.txtGCM_NEWSYS_PROPRIETARY_PIC.Location = new System.Drawing.Point(57, 110);
            this.txtGCM_NEWSYS_PROPRIETARY_PIC.Multiline = true;
            this.txtGCM_NEWSYS_PROPRIETARY_PIC.Name = "txtGCM_NEWSYS_PROPRIETARY_PIC";
            this.txtGCM_NEWSYS_PROPRIETARY_PIC.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtGCM_NEWSYS_PROPRIETARY_PIC.Size = new System.Drawing.Size(270, 43);
            this.txtGCM_NEWSYS_PROPRIETARY_PIC.TabIndex = 1;
            // 
            // lblGCM_NEWSYS_PROPRIETARY_COMPANY
            // 
            this.lblGCM_NEWSYS_PROPRIETARY_COMPANY.AutoSize = true;
            this.lblGCM_NEWSYS_PROPRIETARY_COMPANY.BackColor = System.Drawing.Color.LightYellow;
            this.lblGCM_NEWSYS_PROPRIETARY_COMPANY.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblGCM_NEWSYS_PROPRIETARY_COMPANY.Location = new System.Drawing.Point(26, 23);
            this.lblGCM_NEWSYS_PROPRIETARY_COMPANY.Name = "lblGCM_NEWSYS_PROPRIETARY_COMPANY";
            this.lblGCM_NEWSYS_PROPRIETARY_COMPANY.Size = new System.Drawing.Size(261, 15);
            this.lblGCM_NEWSYS_PROPRIETARY_COMPANY.TabIndex = 9;
            this.lblGCM_NEWSYS_PROPRIETARY_COMPANY.Text = "lblGCM_NEWSYS_PROPRIETARY_COMPANY";
            this.lblGCM_NEWSYS_PROPRIETARY_COMPANY.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtGCM_NEWSYS_PROPRIETARY_COMPANY
            // 
            this.txtGCM_NEWSYS_PROPRIETARY_COMPANY.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txtGCM_NEWSYS_PROPRIETARY_COMPANY.InputMask = "";
            this.txtGCM_NEWSYS_PROPRIETARY_COMPANY.KeyName = "GCM_NEWSYS_PROPRIETARY_COMPANY";
            this.txtGCM_NEWSYS_PROPRIETARY_COMPANY.Location = new System.Drawing.Point(57, 41);
            this.txtGCM_NEWSYS_PROPRIETARY_COMPANY.Multiline = true;
            this.txtGCM_NEWSYS_PROPRIETARY_COMPANY.Name = "txtGCM_NEWSYS_PROPRIETARY_COMPANY";
            this.txtGCM_NEWSYS_PROPRIETARY_COMPANY.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtGCM_NEWSYS_PROPRIETARY_COMPANY.Size = new System.Drawing.Size(270, 43);
            this.txtGCM_NEWSYS_PROPRIETARY_COMPANY.TabIndex = 0;
            // 
            // lblGCM_NEWSYS_PROPRIETARY_PIC
            // 
            this.lblGCM_NEWSYS_PROPRIETARY_PIC.AutoSize = true;
            this.lblGCM_NEWSYS_PROPRIETARY_PIC.BackColor = System.Drawing.Color.LightYellow;
            this.lblGCM_NEWSYS_PROPRIETARY_PIC.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblGCM_NEWSYS_PROPRIETARY_PIC.Location = new System.Drawing.Point(26, 92);
            this.lblGCM_NEWSYS_PROPRIETARY_PIC.Name = "lblGCM_NEWSYS_PROPRIETARY_PIC";
            this.lblGCM_NEWSYS_PROPRIETARY_PIC.Size = new System.Drawing.Size(222, 15);
            this.lblGCM_NEWSYS_PROPRIETARY_PIC.TabIndex = 11;
            this.lblGCM_NEWSYS_PROPRIETARY_PIC.Text = "lblGCM_NEWSYS_PROPRIETARY_PIC";
            this.lblGCM_NEWSYS_PROPRIETARY_PIC.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // grpGCM_NEWSYS_CONSTRUCTOR_INFO
            // 
            this.grpGCM_NEWSYS_CONSTRUCTOR_INFO.Controls.Add(this.lblGCM_NEWSYS_CONSTRUCTOR_PHONE_NUMBER_MUST_INPUT_MARK);
            this.grpGCM_NEWSYS_CONSTRUCTOR_INFO.Controls.Add(this.lblGCM_NEWSYS_CONSTRUCTOR_EMAIL_MUST_INPUT_MARK);
            this.grpGCM_NEWSYS_CONSTRUCTOR_INFO.Controls.Add(this.lblGCM_NEWSYS_CONSTRUCTOR_PIC_MUST_INPUT_MARK);
            this.grpGCM_NEWSYS_CONSTRUCTOR_INFO.Controls.Add(this.lblGCM_NEWSYS_CONSTRUCTOR_COMPANY_MUST_INPUT_MARK);
            this.grpGCM_NEWSYS_CONSTRUCTOR_INFO.Controls.Add(this.txtGCM_NEWSYS_CONSTRUCTOR_COMPANY);
            this.grpGCM_NEWSYS_CONSTRUCTOR_INFO.Controls.Add(this.lblGCM_NEWSYS_CONSTRUCTOR_PHONE_NUMBER);
            this.grpGCM_NEWSYS_CONSTRUCTOR_INFO.Controls.Add(this.lblGCM_NEWSYS_CONSTRUCTOR_EMAIL);
            this.grpGCM_NEWSYS_CONSTRUCTOR_INFO.Controls.Add(this.lblGCM_NEWSYS_CONSTRUCTOR_COMPANY);
            this.grpGCM_NEWSYS_CONSTRUCTOR_INFO.Controls.Add(this.txtGCM_NEWSYS_CONSTRUCTOR_PHONE_NUMBER);
            this.grpGCM_NEWSYS_CONSTRUCTOR_INFO.Controls.Add(this.lblGCM_NEWSYS_CONSTRUCTOR_PIC);
            this.grpGCM_NEWSYS_CONSTRUCTOR_INFO.Controls.Add(this.txtGCM_NEWSYS_CONSTRUCTOR_EMAIL);
            this.grpGCM_NEWSYS_CONSTRUCTOR_INFO.Controls.Add(this.txtGCM_NEWSYS_CONSTRUCTOR_PIC);
            this.grpGCM_NEWSYS_CONSTRUCTOR_INFO.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.grpGCM_NEWSYS_CONSTRUCTOR_INFO.Location = new System.Drawing.Point(85, 1036);
            this.grpGCM_NEWSYS_CONSTRUCTOR_INFO.Name = "grpGCM_NEWSYS_CONSTRUCTOR_INFO";
            this.grpGCM_NEWSYS_CONSTRUCTOR_INFO.Size = new System.Drawing.Size(749, 252);
            this.grpGCM_NEWSYS_CONSTRUCTOR_INFO.TabIndex = 3;
            this.grpGCM_NEWSYS_CONSTRUCTOR_INFO.TabStop = false;
            this.grpGCM_NEWSYS_CONSTRUCTOR_INFO.Text = "grpGCM_NEWSYS_CONSTRUCTOR_INFO";
            // 
            // lblGCM_NEWSYS_CONSTRUCTOR_PHONE_NUMBER_MUST_INPUT_MARK
            // 
            this.lblGCM_NEWSYS_CONSTRUCTOR_PHONE_NUMBER_MUST_INPUT_MARK.AutoSize = true;
            this.lblGCM_NEWSYS_CONSTRUCTOR_PHONE_NUMBER_MUST_INPUT_MARK.ForeColor = System.Drawing.Color.Red;
            this.lblGCM_NEWSYS_CONSTRUCTOR_PHONE_NUMBER_MUST_INPUT_MARK.Location = new System.Drawing.Point(354, 204);
            this.lblGCM_NEWSYS_CONSTRUCTOR_PHONE_NUMBER_MUST_INPUT_MARK.Name = "lblGCM_NEWSYS_CONSTRUCTOR_PHONE_NUMBER_MUST_INPUT_MARK";
            this.lblGCM_NEWSYS_CONSTRUCTOR_PHONE_NUMBER_MUST_INPUT_MARK.Size = new System.Drawing.Size(19, 15);
            this.lblGCM_NEWSYS_CONSTRUCTOR_PHONE_NUMBER_MUST_INPUT_MARK.TabIndex = 86;
            this.lblGCM_NEWSYS_CONSTRUCTOR_PHONE_NUMBER_MUST_INPUT_MARK.Text = "※";
            // 
            // lblGCM_NEWSYS_CONSTRUCTOR_EMAIL_MUST_INPUT_MARK
            // 
            this.lblGCM_NEWSYS_CONSTRUCTOR_EMAIL_MUST_INPUT_MARK.AutoSize = true;
            this.lblGCM_NEWSYS_CONSTRUCTOR_EMAIL_MUST_INPUT_MARK.ForeColor = System.Drawing.Color.Red;
            this.lblGCM_NEWSYS_CONSTRUCTOR_EMAIL_MUST_INPUT_MARK.Location = new System.Drawing.Point(291, 159);
            this.lblGCM_NEWSYS_CONSTRUCTOR_EMAIL_MUST_INPUT_MARK.Name = "lblGCM_NEWSYS_CONSTRUCTOR_EMAIL_MUST_INPUT_MARK";
            this.lblGCM_NEWSYS_CONSTRUCTOR_EMAIL_MUST_INPUT_MARK.Size = new System.Drawing.Size(19, 15);
            this.lblGCM_NEWSYS_CONSTRUCTOR_EMAIL_MUST_INPUT_MARK.TabIndex = 85;
            this.lblGCM_NEWSYS_CONSTRUCTOR_EMAIL_MUST_INPUT_MARK.Text = "※";
            // 
            // lblGCM_NEWSYS_CONSTRUCTOR_PIC_MUST_INPUT_MARK
            // 
            this.lblGCM_NEWSYS_CONSTRUCTOR_PIC_MUST_INPUT_MARK.AutoSize = true;
            this.lblGCM_NEWSYS_CONSTRUCTOR_PIC_MUST_INPUT_MARK.ForeColor = System.Drawing.Color.Red;
            this.lblGCM_NEWSYS_CONSTRUCTOR_PIC_MUST_INPUT_MARK.Location = new System.Drawing.Point(264, 90);
            this.lblGCM_NEWSYS_CONSTRUCTOR_PIC_MUST_INPUT_MARK.Name = "lblGCM_NEWSYS_CONSTRUCTOR_PIC_MUST_INPUT_MARK";
            this.lblGCM_NEWSYS_CONSTRUCTOR_PIC_MUST_INPUT_MARK.Size = new System.Drawing.Size(19, 15);
            this.lblGCM_NEWSYS_CONSTRUCTOR_PIC_MUST_INPUT_MARK.TabIndex = 84;
            this.lblGCM_NEWSYS_CONSTRUCTOR_PIC_MUST_INPUT_MARK.Text = "※";
            // 
            // lblGCM_NEWSYS_CONSTRUCTOR_COMPANY_MUST_INPUT_MARK
            // 
            this.lblGCM_NEWSYS_CONSTRUCTOR_COMPANY_MUST_INPUT_MARK.AutoSize = true;
            this.lblGCM_NEWSYS_CONSTRUCTOR_COMPANY_MUST_INPUT_MARK.ForeColor = System.Drawing.Color.Red;
            this.lblGCM_NEWSYS_CONSTRUCTOR_COMPANY_MUST_INPUT_MARK.Location = new System.Drawing.Point(308, 23);
            this.lblGCM_NEWSYS_CONSTRUCTOR_COMPANY_MUST_INPUT_MARK.Name = "lblGCM_NEWSYS_CONSTRUCTOR_COMPANY_MUST_INPUT_MARK";
            this.lblGCM_NEWSYS_CONSTRUCTOR_COMPANY_MUST_INPUT_MARK.Size = new System.Drawing.Size(19, 15);
            this.lblGCM_NEWSYS_CONSTRUCTOR_COMPANY_MUST_INPUT_MARK.TabIndex = 83;
            this.lblGCM_NEWSYS_CONSTRUCTOR_COMPANY_MUST_INPUT_MARK.Text = "※";
            // 
            // txtGCM_NEWSYS_CONSTRUCTOR_COMPANY
            // 
            this.txtGCM_NEWSYS_CONSTRUCTOR_COMPANY.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txtGCM_NEWSYS_CONSTRUCTOR_COMPANY.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtGCM_NEWSYS_CONSTRUCTOR_COMPANY.InputMask = "";
            this.txtGCM_NEWSYS_CONSTRUCTOR_COMPANY.KeyName = "GCM_NEWSYS_CONSTRUCTOR_COMPANY";
            this.txtGCM_NEWSYS_CONSTRUCTOR_COMPANY.Location = new System.Drawing.Point(57, 41);
            this.txtGCM_NEWSYS_CONSTRUCTOR_COMPANY.Multiline = true;
            this.txtGCM_NEWSYS_CONSTRUCTOR_COMPANY.Name = "txtGCM_NEWSYS_CONSTRUCTOR_COMPANY";
            this.txtGCM_NEWSYS_CONSTRUCTOR_COMPANY.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtGCM_NEWSYS_CONSTRUCTOR_COMPANY.Size = new System.Drawing.Size(270, 43);
            this.txtGCM_NEWSYS_CONSTRUCTOR_COMPANY.TabIndex = 0;
            // 
            // lblGCM_NEWSYS_CONSTRUCTOR_PHONE_NUMBER
            // 
            this.lblGCM_NEWSYS_CONSTRUCTOR_PHONE_NUMBER.AutoSize = true;
            this.lblGCM_NEWSYS_CONSTRUCTOR_PHONE_NUMBER.BackColor = System.Drawing.Color.LightYellow;
            this.lblGCM_NEWSYS_CONSTRUCTOR_PHONE_NUMBER.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblGCM_NEWSYS_CONSTRUCTOR_PHONE_NUMBER.Location = new System.Drawing.Point(26, 204);
            this.lblGCM_NEWSYS_CONSTRUCTOR_PHONE_NUMBER.Name = "lblGCM_NEWSYS_CONSTRUCTOR_PHONE_NUMBER";
            this.lblGCM_NEWSYS_CONSTRUCTOR_PHONE_NUMBER.Size = new System.Drawing.Size(311, 15);
            this.lblGCM_NEWSYS_CONSTRUCTOR_PHONE_NUMBER.TabIndex = 18;
            this.lblGCM_NEWSYS_CONSTRUCTOR_PHONE_NUMBER.Text = "lblGCM_NEWSYS_CONSTRUCTOR_PHONE_NUMBER";
            this.lblGCM_NEWSYS_CONSTRUCTOR_PHONE_NUMBER.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblGCM_NEWSYS_CONSTRUCTOR_EMAIL
            // 
            this.lblGCM_NEWSYS_CONSTRUCTOR_EMAIL.AutoSize = true;
            this.lblGCM_NEWSYS_CONSTRUCTOR_EMAIL.BackColor = System.Drawing.Color.LightYellow;
            this.lblGCM_NEWSYS_CONSTRUCTOR_EMAIL.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblGCM_NEWSYS_CONSTRUCTOR_EMAIL.Location = new System.Drawing.Point(26, 159);
            this.lblGCM_NEWSYS_CONSTRUCTOR_EMAIL.Name = "lblGCM_NEWSYS_CONSTRUCTOR_EMAIL";
            this.lblGCM_NEWSYS_CONSTRUCTOR_EMAIL.Size = new System.Drawing.Size(249, 15);
            this.lblGCM_NEWSYS_CONSTRUCTOR_EMAIL.TabIndex = 16;
            this.lblGCM_NEWSYS_CONSTRUCTOR_EMAIL.Text = "lblGCM_NEWSYS_CONSTRUCTOR_EMAIL";
            this.lblGCM_NEWSYS_CONSTRUCTOR_EMAIL.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblGCM_NEWSYS_CONSTRUCTOR_COMPANY
            // 
            this.lblGCM_NEWSYS_CONSTRUCTOR_COMPANY.AutoSize = true;
            this.lblGCM_NEWSYS_CONSTRUCTOR_COMPANY.BackColor = System.Drawing.Color.LightYellow;
            this.lblGCM_NEWSYS_CONSTRUCTOR_COMPANY.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblGCM_NEWSYS_CONSTRUCTOR_COMPANY.Location = new System.Drawing.Point(26, 23);
            this.lblGCM_NEWSYS_CONSTRUCTOR_COMPANY.Name = "lblGCM_NEWSYS_CONSTRUCTOR_COMPANY";
            this.lblGCM_NEWSYS_CONSTRUCTOR_COMPANY.Size = new System.Drawing.Size(271, 15);
            this.lblGCM_NEWSYS_CONSTRUCTOR_COMPANY.TabIndex = 9;
            this.lblGCM_NEWSYS_CONSTRUCTOR_COMPANY.Text = "lblGCM_NEWSYS_CONSTRUCTOR_COMPANY";
            this.lblGCM_NEWSYS_CONSTRUCTOR_COMPANY.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtGCM_NEWSYS_CONSTRUCTOR_PHONE_NUMBER
            // 
            this.txtGCM_NEWSYS_CONSTRUCTOR_PHONE_NUMBER.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txtGCM_NEWSYS_CONSTRUCTOR_PHONE_NUMBER.InputMask = "";
            this.txtGCM_NEWSYS_CONSTRUCTOR_PHONE_NUMBER.KeyName = "GCM_NEWSYS_CONSTRUCTOR_PHONE_NUMBER";
            this.txtGCM_NEWSYS_CONSTRUCTOR_PHONE_NUMBER.Location = new System.Drawing.Point(57, 222);
            this.txtGCM_NEWSYS_CONSTRUCTOR_PHONE_NUMBER.Name = "txtGCM_NEWSYS_CONSTRUCTOR_PHONE_NUMBER";
            this.txtGCM_NEWSYS_CONSTRUCTOR_PHONE_NUMBER.Size = new System.Drawing.Size(270, 19);
            this.txtGCM_NEWSYS_CONSTRUCTOR_PHONE_NUMBER.TabIndex = 3;
            // 
            // lblGCM_NEWSYS_CONSTRUCTOR_PIC
            // 
            this.lblGCM_NEWSYS_CONSTRUCTOR_PIC.AutoSize = true;
            this.lblGCM_NEWSYS_CONSTRUCTOR_PIC.BackColor = System.Drawing.Color.LightYellow;
            this.lblGCM_NEWSYS_CONSTRUCTOR_PIC.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblGCM_NEWSYS_CONSTRUCTOR_PIC.Location = new System.Drawing.Point(26, 90);
            this.lblGCM_NEWSYS_CONSTRUCTOR_PIC.Name = "lblGCM_NEWSYS_CONSTRUCTOR_PIC";
            this.lblGCM_NEWSYS_CONSTRUCTOR_PIC.Size = new System.Drawing.Size(232, 15);
            this.lblGCM_NEWSYS_CONSTRUCTOR_PIC.TabIndex = 11;
            this.lblGCM_NEWSYS_CONSTRUCTOR_PIC.Text = "lblGCM_NEWSYS_CONSTRUCTOR_PIC";
            this.lblGCM_NEWSYS_CONSTRUCTOR_PIC.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtGCM_NEWSYS_CONSTRUCTOR_EMAIL
            // 
            this.txtGCM_NEWSYS_CONSTRUCTOR_EMAIL.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txtGCM_NEWSYS_CONSTRUCTOR_EMAIL.InputMask = "";
            this.txtGCM_NEWSYS_CONSTRUCTOR_EMAIL.KeyName = "GCM_NEWSYS_CONSTRUCTOR_EMAIL";
            this.txtGCM_NEWSYS_CONSTRUCTOR_EMAIL.Location = new System.Drawing.Point(57, 177);
            this.txtGCM_NEWSYS_CONSTRUCTOR_EMAIL.Name = "txtGCM_NEWSYS_CONSTRUCTOR_EMAIL";
            this.txtGCM_NEWSYS_CONSTRUCTOR_EMAIL.Size = new System.Drawing.Size(270, 19);
            this.txtGCM_NEWSYS_CONSTRUCTOR_EMAIL.TabIndex = 2;
            // 
            // txtGCM_NEWSYS_CONSTRUCTOR_PIC
            // 
            this.txtGCM_NEWSYS_CONSTRUCTOR_PIC.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txtGCM_NEWSYS_CONSTRUCTOR_PIC.InputMask = "";
            this.txtGCM_NEWSYS_CONSTRUCTOR_PIC.KeyName = "GCM_NEWSYS_CONSTRUCTOR_PIC";
            this.txtGCM_NEWSYS_CONSTRUCTOR_PIC.Location = new System.Drawing.Point(57, 108);
            this.txtGCM_NEWSYS_CONSTRUCTOR_PIC.Multiline = true;
            this.txtGCM_NEWSYS_CONSTRUCTOR_PIC.Name = "txtGCM_NEWSYS_CONSTRUCTOR_PIC";
            this.txtGCM_NEWSYS_CONSTRUCTOR_PIC.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtGCM_NEWSYS_CONSTRUCTOR_PIC.Size = new System.Drawing.Size(270, 43);
            this.txtGCM_NEWSYS_CONSTRUCTOR_PIC.TabIndex = 1;
            // 
            // grpGCM_NEWSYS_THING_INFO
            // 
            this.grpGCM_NEWSYS_THING_INFO.Controls.Add(this.lblGCM_NEWSYS_THING_COUNTRY_MUST_INPUT_MARK);
            this.grpGCM_NEWSYS_THING_INFO.Controls.Add(this.btnGCM_NEWSYS_THING_SEARCH_BY_POSTAL_CODE);
            this.grpGCM_NEWSYS_THING_INFO.Controls.Add(this.cmbGCM_NEWSYS_THING_ADDRESS_6);
            this.grpGCM_NEWSYS_THING_INFO.Controls.Add(this.cmbGCM_NEWSYS_THING_ADDRESS_5);
            this.grpGCM_NEWSYS_THING_INFO.Controls.Add(this.cmbGCM_NEWSYS_THING_ADDRESS_1);
            this.grpGCM_NEWSYS_THING_INFO.Controls.Add(this.cmbGCM_NEWSYS_THING_ADDRESS_2);
            this.grpGCM_NEWSYS_THING_INFO.Controls.Add(this.cmbGCM_NEWSYS_THING_ADDRESS_4);
            this.grpGCM_NEWSYS_THING_INFO.Controls.Add(this.cmbGCM_NEWSYS_THING_ADDRESS_3);
            this.grpGCM_NEWSYS_THING_INFO.Controls.Add(this.btnGCM_NEWSYS_THING_COUNTRY_GET);
            this.grpGCM_NEWSYS_THING_INFO.Controls.Add(this.txtGCM_NEWSYS_THING_PHONE_NO_2);
            this.grpGCM_NEWSYS_THING_INFO.Controls.Add(this.lblGCM_NEWSYS_THING_PHONE_NO_2);
            this.grpGCM_NEWSYS_THING_INFO.Controls.Add(this.txtGCM_NEWSYS_THING_PHONE_NO_1);
            this.grpGCM_NEWSYS_THING_INFO.Controls.Add(this.lblGCM_NEWSYS_THING_PHONE_NO_1);
            this.grpGCM_NEWSYS_THING_INFO.Controls.Add(this.txtGCM_NEWSYS_THING_ADDRESS_6);
            this.grpGCM_NEWSYS_THING_INFO.Controls.Add(this.lblGCM_NEWSYS_THING_ADDRESS_6);
            this.grpGCM_NEWSYS_THING_INFO.Controls.Add(this.txtGCM_NEWSYS_THING_ADDRESS_5);
            this.grpGCM_NEWSYS_THING_INFO.Controls.Add(this.lblGCM_NEWSYS_THING_ADDRESS_5);
            this.grpGCM_NEWSYS_THING_INFO.Controls.Add(this.txtGCM_NEWSYS_THING_ADDRESS_4);
            this.grpGCM_NEWSYS_THING_INFO.Controls.Add(this.lblGCM_NEWSYS_THING_ADDRESS_4);
            this.grpGCM_NEWSYS_THING_INFO.Controls.Add(this.txtGCM_NEWSYS_THING_ADDRESS_3);
            this.grpGCM_NEWSYS_THING_INFO.Controls.Add(this.lblGCM_NEWSYS_THING_ADDRESS_3);
            this.grpGCM_NEWSYS_THING_INFO.Controls.Add(this.txtGCM_NEWSYS_THING_ADDRESS_2);
            this.grpGCM_NEWSYS_THING_INFO.Controls.Add(this.lblGCM_NEWSYS_THING_ADDRESS_2);
            this.grpGCM_NEWSYS_THING_INFO.Controls.Add(this.cmbGCM_NEWSYS_THING_COUNTRY);
            this.grpGCM_NEWSYS_THING_INFO.Controls.Add(this.lblGCM_NEWSYS_THING_COUNTRY);
            this.grpGCM_NEWSYS_THING_INFO.Controls.Add(this.lblGCM_NEWSYS_MUST_INPUT_MARK1);
            this.grpGCM_NEWSYS_THING_INFO.Controls.Add(this.txtGCM_NEWSYS_THING_NOTE);
            this.grpGCM_NEWSYS_THING_INFO.Controls.Add(this.txtGCM_NEWSYS_THING_ADDRESS_1);
            this.grpGCM_NEWSYS_THING_INFO.Controls.Add(this.txtGCM_NEWSYS_THING);
            this.grpGCM_NEWSYS_THING_INFO.Controls.Add(this.lblGCM_NEWSYS_THING_NOTE);
            this.grpGCM_NEWSYS_THING_INFO.Controls.Add(this.lblGCM_NEWSYS_THING);
            this.grpGCM_NEWSYS_THING_INFO.Controls.Add(this.lblGCM_NEWSYS_THING_ADDRESS_1);
            this.grpGCM_NEWSYS_THING_INFO.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.grpGCM_NEWSYS_THING_INFO.Location = new System.Drawing.Point(85, 352);
            this.grpGCM_NEWSYS_THING_INFO.Name = "grpGCM_NEWSYS_THING_INFO";
            this.grpGCM_NEWSYS_THING_INFO.Size = new System.Drawing.Size(749, 675);
            this.grpGCM_NEWSYS_THING_INFO.TabIndex = 2;
            this.grpGCM_NEWSYS_THING_INFO.TabStop = false;
            this.grpGCM_NEWSYS_THING_INFO.Text = "grpGCM_NEWSYS_THING_INFO";
            // 
            // lblGCM_NEWSYS_THING_COUNTRY_MUST_INPUT_MARK
            // 
            this.lblGCM_NEWSYS_THING_COUNTRY_MUST_INPUT_MARK.AutoSize = true;
            this.lblGCM_NEWSYS_THING_COUNTRY_MUST_INPUT_MARK.ForeColor = System.Drawing.Color.Red;
            this.lblGCM_NEWSYS_THING_COUNTRY_MUST_INPUT_MARK.Location = new System.Drawing.Point(256, 65);
            this.lblGCM_NEWSYS_THING_COUNTRY_MUST_INPUT_MARK.Name = "lblGCM_NEWSYS_THING_COUNTRY_MUST_INPUT_MARK";
            this.lblGCM_NEWSYS_THING_COUNTRY_MUST_INPUT_MARK.Size = new System.Drawing.Size(19, 15);
            this.lblGCM_NEWSYS_THING_COUNTRY_MUST_INPUT_MARK.TabIndex = 102;
            this.lblGCM_NEWSYS_THING_COUNTRY_MUST_INPUT_MARK.Text = "※";
            // 
            // btnGCM_NEWSYS_THING_SEARCH_BY_POSTAL_CODE
            // 
            this.btnGCM_NEWSYS_THING_SEARCH_BY_POSTAL_CODE.BackColor = System.Drawing.Color.Transparent;
            this.btnGCM_NEWSYS_THING_SEARCH_BY_POSTAL_CODE.Location = new System.Drawing.Point(333, 400);
            this.btnGCM_NEWSYS_THING_SEARCH_BY_POSTAL_CODE.Name = "btnGCM_NEWSYS_THING_SEARCH_BY_POSTAL_CODE";
            this.btnGCM_NEWSYS_THING_SEARCH_BY_POSTAL_CODE.Size = new System.Drawing.Size(402, 36);
            this.btnGCM_NEWSYS_THING_SEARCH_BY_POSTAL_CODE.TabIndex = 13;
            this.btnGCM_NEWSYS_THING_SEARCH_BY_POSTAL_CODE.Text = "btnGCM_NEWSYS_THING_SEARCH_BY_POSTAL_CODE";
            this.btnGCM_NEWSYS_THING_SEARCH_BY_POSTAL_CODE.UseVisualStyleBackColor = false;
            // 
            // cmbGCM_NEWSYS_THING_ADDRESS_6
            // 
            this.cmbGCM_NEWSYS_THING_ADDRESS_6.BackColor = System.Drawing.Color.White;
            this.cmbGCM_NEWSYS_THING_ADDRESS_6.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbGCM_NEWSYS_THING_ADDRESS_6.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbGCM_NEWSYS_THING_ADDRESS_6.FormattingEnabled = true;
            this.cmbGCM_NEWSYS_THING_ADDRESS_6.KeyName = "";
            this.cmbGCM_NEWSYS_THING_ADDRESS_6.Location = new System.Drawing.Point(57, 467);
            this.cmbGCM_NEWSYS_THING_ADDRESS_6.Name = "cmbGCM_NEWSYS_THING_ADDRESS_6";
            this.cmbGCM_NEWSYS_THING_ADDRESS_6.Size = new System.Drawing.Size(270, 24);
            this.cmbGCM_NEWSYS_THING_ADDRESS_6.TabIndex = 14;
            // 
            // cmbGCM_NEWSYS_THING_ADDRESS_5
            // 
            this.cmbGCM_NEWSYS_THING_ADDRESS_5.BackColor = System.Drawing.Color.White;
            this.cmbGCM_NEWSYS_THING_ADDRESS_5.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbGCM_NEWSYS_THING_ADDRESS_5.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbGCM_NEWSYS_THING_ADDRESS_5.FormattingEnabled = true;
            this.cmbGCM_NEWSYS_THING_ADDRESS_5.KeyName = "";
            this.cmbGCM_NEWSYS_THING_ADDRESS_5.Location = new System.Drawing.Point(57, 400);
            this.cmbGCM_NEWSYS_THING_ADDRESS_5.Name = "cmbGCM_NEWSYS_THING_ADDRESS_5";
            this.cmbGCM_NEWSYS_THING_ADDRESS_5.Size = new System.Drawing.Size(270, 24);
            this.cmbGCM_NEWSYS_THING_ADDRESS_5.TabIndex = 11;
            // 
            // cmbGCM_NEWSYS_THING_ADDRESS_1
            // 
            this.cmbGCM_NEWSYS_THING_ADDRESS_1.BackColor = System.Drawing.Color.White;
            this.cmbGCM_NEWSYS_THING_ADDRESS_1.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbGCM_NEWSYS_THING_ADDRESS_1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbGCM_NEWSYS_THING_ADDRESS_1.FormattingEnabled = true;
            this.cmbGCM_NEWSYS_THING_ADDRESS_1.KeyName = "";
            this.cmbGCM_NEWSYS_THING_ADDRESS_1.Location = new System.Drawing.Point(57, 132);
            this.cmbGCM_NEWSYS_THING_ADDRESS_1.Name = "cmbGCM_NEWSYS_THING_ADDRESS_1";
            this.cmbGCM_NEWSYS_THING_ADDRESS_1.Size = new System.Drawing.Size(270, 24);
            this.cmbGCM_NEWSYS_THING_ADDRESS_1.TabIndex = 3;
            // 
            // cmbGCM_NEWSYS_THING_ADDRESS_2
            // 
            this.cmbGCM_NEWSYS_THING_ADDRESS_2.BackColor = System.Drawing.Color.White;
            this.cmbGCM_NEWSYS_THING_ADDRESS_2.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbGCM_NEWSYS_THING_ADDRESS_2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbGCM_NEWSYS_THING_ADDRESS_2.FormattingEnabled = true;
            this.cmbGCM_NEWSYS_THING_ADDRESS_2.KeyName = "";
            this.cmbGCM_NEWSYS_THING_ADDRESS_2.Location = new System.Drawing.Point(57, 199);
            this.cmbGCM_NEWSYS_THING_ADDRESS_2.Name = "cmbGCM_NEWSYS_THING_ADDRESS_2";
            this.cmbGCM_NEWSYS_THING_ADDRESS_2.Size = new System.Drawing.Size(270, 24);
            this.cmbGCM_NEWSYS_THING_ADDRESS_2.TabIndex = 5;
            // 
            // cmbGCM_NEWSYS_THING_ADDRESS_4
            // 
            this.cmbGCM_NEWSYS_THING_ADDRESS_4.BackColor = System.Drawing.Color.White;
            this.cmbGCM_NEWSYS_THING_ADDRESS_4.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbGCM_NEWSYS_THING_ADDRESS_4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbGCM_NEWSYS_THING_ADDRESS_4.FormattingEnabled = true;
            this.cmbGCM_NEWSYS_THING_ADDRESS_4.KeyName = "";
            this.cmbGCM_NEWSYS_THING_ADDRESS_4.Location = new System.Drawing.Point(57, 333);
            this.cmbGCM_NEWSYS_THING_ADDRESS_4.Name = "cmbGCM_NEWSYS_THING_ADDRESS_4";
            this.cmbGCM_NEWSYS_THING_ADDRESS_4.Size = new System.Drawing.Size(270, 24);
            this.cmbGCM_NEWSYS_THING_ADDRESS_4.TabIndex = 9;
            // 
            // cmbGCM_NEWSYS_THING_ADDRESS_3
            // 
            this.cmbGCM_NEWSYS_THING_ADDRESS_3.BackColor = System.Drawing.Color.White;
            this.cmbGCM_NEWSYS_THING_ADDRESS_3.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbGCM_NEWSYS_THING_ADDRESS_3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbGCM_NEWSYS_THING_ADDRESS_3.FormattingEnabled = true;
            this.cmbGCM_NEWSYS_THING_ADDRESS_3.KeyName = "";
            this.cmbGCM_NEWSYS_THING_ADDRESS_3.Location = new System.Drawing.Point(57, 266);
            this.cmbGCM_NEWSYS_THING_ADDRESS_3.Name = "cmbGCM_NEWSYS_THING_ADDRESS_3";
            this.cmbGCM_NEWSYS_THING_ADDRESS_3.Size = new System.Drawing.Size(270, 24);
            this.cmbGCM_NEWSYS_THING_ADDRESS_3.TabIndex = 7;
            // 
            // btnGCM_NEWSYS_THING_COUNTRY_GET
            // 
            this.btnGCM_NEWSYS_THING_COUNTRY_GET.BackColor = System.Drawing.Color.Transparent;
            this.btnGCM_NEWSYS_THING_COUNTRY_GET.Location = new System.Drawing.Point(333, 75);
            this.btnGCM_NEWSYS_THING_COUNTRY_GET.Name = "btnGCM_NEWSYS_THING_COUNTRY_GET";
            this.btnGCM_NEWSYS_THING_COUNTRY_GET.Size = new System.Drawing.Size(402, 36);
            this.btnGCM_NEWSYS_THING_COUNTRY_GET.TabIndex = 2;
            this.btnGCM_NEWSYS_THING_COUNTRY_GET.Text = "btnGCM_NEWSYS_THING_COUNTRY_GET";
            this.btnGCM_NEWSYS_THING_COUNTRY_GET.UseVisualStyleBackColor = false;
            this.btnGCM_NEWSYS_THING_COUNTRY_GET.Click += new System.EventHandler(this.btnGCM_NEWSYS_THING_COUNTRY_GET_Click);
            // 
            // txtGCM_NEWSYS_THING_PHONE_NO_2
            // 
            this.txtGCM_NEWSYS_THING_PHONE_NO_2.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txtGCM_NEWSYS_THING_PHONE_NO_2.InputMask = "";
            this.txtGCM_NEWSYS_THING_PHONE_NO_2.KeyName = "GCM_NEWSYS_THING_PHONE_NUMBER";
            this.txtGCM_NEWSYS_THING_PHONE_NO_2.Location = new System.Drawing.Point(57, 577);
            this.txtGCM_NEWSYS_THING_PHONE_NO_2.Name = "txtGCM_NEWSYS_THING_PHONE_NO_2";
            this.txtGCM_NEWSYS_THING_PHONE_NO_2.Size = new System.Drawing.Size(270, 19);
            this.txtGCM_NEWSYS_THING_PHONE_NO_2.TabIndex = 17;
            // 
            // lblGCM_NEWSYS_THING_PHONE_NO_2
            // 
            this.lblGCM_NEWSYS_THING_PHONE_NO_2.AutoSize = true;
            this.lblGCM_NEWSYS_THING_PHONE_NO_2.BackColor = System.Drawing.Color.LightYellow;
            this.lblGCM_NEWSYS_THING_PHONE_NO_2.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblGCM_NEWSYS_THING_PHONE_NO_2.Location = new System.Drawing.Point(26, 559);
            this.lblGCM_NEWSYS_THING_PHONE_NO_2.Name = "lblGCM_NEWSYS_THING_PHONE_NO_2";
            this.lblGCM_NEWSYS_THING_PHONE_NO_2.Size = new System.Drawing.Size(226, 15);
            this.lblGCM_NEWSYS_THING_PHONE_NO_2.TabIndex = 101;
            this.lblGCM_NEWSYS_THING_PHONE_NO_2.Text = "lblGCM_NEWSYS_THING_PHONE_NO";
            this.lblGCM_NEWSYS_THING_PHONE_NO_2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtGCM_NEWSYS_THING_PHONE_NO_1
            // 
            this.txtGCM_NEWSYS_THING_PHONE_NO_1.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txtGCM_NEWSYS_THING_PHONE_NO_1.InputMask = "";
            this.txtGCM_NEWSYS_THING_PHONE_NO_1.KeyName = "GCM_NEWSYS_THING_PHONE_NUMBER";
            this.txtGCM_NEWSYS_THING_PHONE_NO_1.Location = new System.Drawing.Point(57, 534);
            this.txtGCM_NEWSYS_THING_PHONE_NO_1.Name = "txtGCM_NEWSYS_THING_PHONE_NO_1";
            this.txtGCM_NEWSYS_THING_PHONE_NO_1.Size = new System.Drawing.Size(270, 19);
            this.txtGCM_NEWSYS_THING_PHONE_NO_1.TabIndex = 16;
            // 
            // lblGCM_NEWSYS_THING_PHONE_NO_1
            // 
            this.lblGCM_NEWSYS_THING_PHONE_NO_1.AutoSize = true;
            this.lblGCM_NEWSYS_THING_PHONE_NO_1.BackColor = System.Drawing.Color.LightYellow;
            this.lblGCM_NEWSYS_THING_PHONE_NO_1.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblGCM_NEWSYS_THING_PHONE_NO_1.Location = new System.Drawing.Point(26, 516);
            this.lblGCM_NEWSYS_THING_PHONE_NO_1.Name = "lblGCM_NEWSYS_THING_PHONE_NO_1";
            this.lblGCM_NEWSYS_THING_PHONE_NO_1.Size = new System.Drawing.Size(226, 15);
            this.lblGCM_NEWSYS_THING_PHONE_NO_1.TabIndex = 99;
            this.lblGCM_NEWSYS_THING_PHONE_NO_1.Text = "lblGCM_NEWSYS_THING_PHONE_NO";
            this.lblGCM_NEWSYS_THING_PHONE_NO_1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtGCM_NEWSYS_THING_ADDRESS_6
            // 
            this.txtGCM_NEWSYS_THING_ADDRESS_6.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txtGCM_NEWSYS_THING_ADDRESS_6.InputMask = "";
            this.txtGCM_NEWSYS_THING_ADDRESS_6.KeyName = "GCM_NEWSYS_THING_ADDRESS";
            this.txtGCM_NEWSYS_THING_ADDRESS_6.Location = new System.Drawing.Point(57, 467);
            this.txtGCM_NEWSYS_THING_ADDRESS_6.Multiline = true;
            this.txtGCM_NEWSYS_THING_ADDRESS_6.Name = "txtGCM_NEWSYS_THING_ADDRESS_6";
            this.txtGCM_NEWSYS_THING_ADDRESS_6.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtGCM_NEWSYS_THING_ADDRESS_6.Size = new System.Drawing.Size(270, 43);
            this.txtGCM_NEWSYS_THING_ADDRESS_6.TabIndex = 15;
            // 
            // lblGCM_NEWSYS_THING_ADDRESS_6
            // 
            this.lblGCM_NEWSYS_THING_ADDRESS_6.AutoSize = true;
            this.lblGCM_NEWSYS_THING_ADDRESS_6.BackColor = System.Drawing.Color.LightYellow;
            this.lblGCM_NEWSYS_THING_ADDRESS_6.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblGCM_NEWSYS_THING_ADDRESS_6.Location = new System.Drawing.Point(26, 449);
            this.lblGCM_NEWSYS_THING_ADDRESS_6.Name = "lblGCM_NEWSYS_THING_ADDRESS_6";
            this.lblGCM_NEWSYS_THING_ADDRESS_6.Size = new System.Drawing.Size(217, 15);
            this.lblGCM_NEWSYS_THING_ADDRESS_6.TabIndex = 95;
            this.lblGCM_NEWSYS_THING_ADDRESS_6.Text = "lblGCM_NEWSYS_THING_ADDRESS";
            this.lblGCM_NEWSYS_THING_ADDRESS_6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtGCM_NEWSYS_THING_ADDRESS_5
            // 
            this.txtGCM_NEWSYS_THING_ADDRESS_5.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txtGCM_NEWSYS_THING_ADDRESS_5.InputMask = "";
            this.txtGCM_NEWSYS_THING_ADDRESS_5.KeyName = "GCM_NEWSYS_THING_ADDRESS";
            this.txtGCM_NEWSYS_THING_ADDRESS_5.Location = new System.Drawing.Point(57, 400);
            this.txtGCM_NEWSYS_THING_ADDRESS_5.Multiline = true;
            this.txtGCM_NEWSYS_THING_ADDRESS_5.Name = "txtGCM_NEWSYS_THING_ADDRESS_5";
            this.txtGCM_NEWSYS_THING_ADDRESS_5.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtGCM_NEWSYS_THING_ADDRESS_5.Size = new System.Drawing.Size(270, 43);
            this.txtGCM_NEWSYS_THING_ADDRESS_5.TabIndex = 12;
            // 
            // lblGCM_NEWSYS_THING_ADDRESS_5
            // 
            this.lblGCM_NEWSYS_THING_ADDRESS_5.AutoSize = true;
            this.lblGCM_NEWSYS_THING_ADDRESS_5.BackColor = System.Drawing.Color.LightYellow;
            this.lblGCM_NEWSYS_THING_ADDRESS_5.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblGCM_NEWSYS_THING_ADDRESS_5.Location = new System.Drawing.Point(26, 382);
            this.lblGCM_NEWSYS_THING_ADDRESS_5.Name = "lblGCM_NEWSYS_THING_ADDRESS_5";
            this.lblGCM_NEWSYS_THING_ADDRESS_5.Size = new System.Drawing.Size(217, 15);
            this.lblGCM_NEWSYS_THING_ADDRESS_5.TabIndex = 93;
            this.lblGCM_NEWSYS_THING_ADDRESS_5.Text = "lblGCM_NEWSYS_THING_ADDRESS";
            this.lblGCM_NEWSYS_THING_ADDRESS_5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtGCM_NEWSYS_THING_ADDRESS_4
            // 
            this.txtGCM_NEWSYS_THING_ADDRESS_4.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txtGCM_NEWSYS_THING_ADDRESS_4.InputMask = "";
            this.txtGCM_NEWSYS_THING_ADDRESS_4.KeyName = "GCM_NEWSYS_THING_ADDRESS";
            this.txtGCM_NEWSYS_THING_ADDRESS_4.Location = new System.Drawing.Point(57, 333);
            this.txtGCM_NEWSYS_THING_ADDRESS_4.Multiline = true;
            this.txtGCM_NEWSYS_THING_ADDRESS_4.Name = "txtGCM_NEWSYS_THING_ADDRESS_4";
            this.txtGCM_NEWSYS_THING_ADDRESS_4.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtGCM_NEWSYS_THING_ADDRESS_4.Size = new System.Drawing.Size(270, 43);
            this.txtGCM_NEWSYS_THING_ADDRESS_4.TabIndex = 10;
            // 
            // lblGCM_NEWSYS_THING_ADDRESS_4
            // 
            this.lblGCM_NEWSYS_THING_ADDRESS_4.AutoSize = true;
            this.lblGCM_NEWSYS_THING_ADDRESS_4.BackColor = System.Drawing.Color.LightYellow;
            this.lblGCM_NEWSYS_THING_ADDRESS_4.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblGCM_NEWSYS_THING_ADDRESS_4.Location = new System.Drawing.Point(26, 315);
            this.lblGCM_NEWSYS_THING_ADDRESS_4.Name = "lblGCM_NEWSYS_THING_ADDRESS_4";
            this.lblGCM_NEWSYS_THING_ADDRESS_4.Size = new System.Drawing.Size(217, 15);
            this.lblGCM_NEWSYS_THING_ADDRESS_4.TabIndex = 91;
            this.lblGCM_NEWSYS_THING_ADDRESS_4.Text = "lblGCM_NEWSYS_THING_ADDRESS";
            this.lblGCM_NEWSYS_THING_ADDRESS_4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtGCM_NEWSYS_THING_ADDRESS_3
            // 
            this.txtGCM_NEWSYS_THING_ADDRESS_3.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txtGCM_NEWSYS_THING_ADDRESS_3.InputMask = "";
            this.txtGCM_NEWSYS_THING_ADDRESS_3.KeyName = "GCM_NEWSYS_THING_ADDRESS";
            this.txtGCM_NEWSYS_THING_ADDRESS_3.Location = new System.Drawing.Point(57, 266);
            this.txtGCM_NEWSYS_THING_ADDRESS_3.Multiline = true;
            this.txtGCM_NEWSYS_THING_ADDRESS_3.Name = "txtGCM_NEWSYS_THING_ADDRESS_3";
            this.txtGCM_NEWSYS_THING_ADDRESS_3.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtGCM_NEWSYS_THING_ADDRESS_3.Size = new System.Drawing.Size(270, 43);
            this.txtGCM_NEWSYS_THING_ADDRESS_3.TabIndex = 8;
            // 
            // lblGCM_NEWSYS_THING_ADDRESS_3
            // 
            this.lblGCM_NEWSYS_THING_ADDRESS_3.AutoSize = true;
            this.lblGCM_NEWSYS_THING_ADDRESS_3.BackColor = System.Drawing.Color.LightYellow;
            this.lblGCM_NEWSYS_THING_ADDRESS_3.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblGCM_NEWSYS_THING_ADDRESS_3.Location = new System.Drawing.Point(26, 248);
            this.lblGCM_NEWSYS_THING_ADDRESS_3.Name = "lblGCM_NEWSYS_THING_ADDRESS_3";
            this.lblGCM_NEWSYS_THING_ADDRESS_3.Size = new System.Drawing.Size(217, 15);
            this.lblGCM_NEWSYS_THING_ADDRESS_3.TabIndex = 89;
            this.lblGCM_NEWSYS_THING_ADDRESS_3.Text = "lblGCM_NEWSYS_THING_ADDRESS";
            this.lblGCM_NEWSYS_THING_ADDRESS_3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtGCM_NEWSYS_THING_ADDRESS_2
            // 
            this.txtGCM_NEWSYS_THING_ADDRESS_2.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txtGCM_NEWSYS_THING_ADDRESS_2.InputMask = "";
            this.txtGCM_NEWSYS_THING_ADDRESS_2.KeyName = "GCM_NEWSYS_THING_ADDRESS";
            this.txtGCM_NEWSYS_THING_ADDRESS_2.Location = new System.Drawing.Point(57, 199);
            this.txtGCM_NEWSYS_THING_ADDRESS_2.Multiline = true;
            this.txtGCM_NEWSYS_THING_ADDRESS_2.Name = "txtGCM_NEWSYS_THING_ADDRESS_2";
            this.txtGCM_NEWSYS_THING_ADDRESS_2.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtGCM_NEWSYS_THING_ADDRESS_2.Size = new System.Drawing.Size(270, 43);
            this.txtGCM_NEWSYS_THING_ADDRESS_2.TabIndex = 6;
            // 
            // lblGCM_NEWSYS_THING_ADDRESS_2
            // 
            this.lblGCM_NEWSYS_THING_ADDRESS_2.AutoSize = true;
            this.lblGCM_NEWSYS_THING_ADDRESS_2.BackColor = System.Drawing.Color.LightYellow;
            this.lblGCM_NEWSYS_THING_ADDRESS_2.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblGCM_NEWSYS_THING_ADDRESS_2.Location = new System.Drawing.Point(26, 181);
            this.lblGCM_NEWSYS_THING_ADDRESS_2.Name = "lblGCM_NEWSYS_THING_ADDRESS_2";
            this.lblGCM_NEWSYS_THING_ADDRESS_2.Size = new System.Drawing.Size(217, 15);
            this.lblGCM_NEWSYS_THING_ADDRESS_2.TabIndex = 87;
            this.lblGCM_NEWSYS_THING_ADDRESS_2.Text = "lblGCM_NEWSYS_THING_ADDRESS";
            this.lblGCM_NEWSYS_THING_ADDRESS_2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cmbGCM_NEWSYS_THING_COUNTRY
            // 
            this.cmbGCM_NEWSYS_THING_COUNTRY.BackColor = System.Drawing.Color.White;
            this.cmbGCM_NEWSYS_THING_COUNTRY.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbGCM_NEWSYS_THING_COUNTRY.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbGCM_NEWSYS_THING_COUNTRY.FormattingEnabled = true;
            this.cmbGCM_NEWSYS_THING_COUNTRY.KeyName = "";
            this.cmbGCM_NEWSYS_THING_COUNTRY.Location = new System.Drawing.Point(57, 83);
            this.cmbGCM_NEWSYS_THING_COUNTRY.Name = "cmbGCM_NEWSYS_THING_COUNTRY";
            this.cmbGCM_NEWSYS_THING_COUNTRY.Size = new System.Drawing.Size(270, 24);
            this.cmbGCM_NEWSYS_THING_COUNTRY.TabIndex = 1;
            // 
            // lblGCM_NEWSYS_THING_COUNTRY
            // 
            this.lblGCM_NEWSYS_THING_COUNTRY.AutoSize = true;
            this.lblGCM_NEWSYS_THING_COUNTRY.BackColor = System.Drawing.Color.LightYellow;
            this.lblGCM_NEWSYS_THING_COUNTRY.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblGCM_NEWSYS_THING_COUNTRY.Location = new System.Drawing.Point(26, 65);
            this.lblGCM_NEWSYS_THING_COUNTRY.Name = "lblGCM_NEWSYS_THING_COUNTRY";
            this.lblGCM_NEWSYS_THING_COUNTRY.Size = new System.Drawing.Size(219, 15);
            this.lblGCM_NEWSYS_THING_COUNTRY.TabIndex = 77;
            this.lblGCM_NEWSYS_THING_COUNTRY.Text = "lblGCM_NEWSYS_THING_COUNTRY";
            this.lblGCM_NEWSYS_THING_COUNTRY.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblGCM_NEWSYS_MUST_INPUT_MARK1
            // 
            this.lblGCM_NEWSYS_MUST_INPUT_MARK1.AutoSize = true;
            this.lblGCM_NEWSYS_MUST_INPUT_MARK1.ForeColor = System.Drawing.Color.Red;
            this.lblGCM_NEWSYS_MUST_INPUT_MARK1.Location = new System.Drawing.Point(250, 22);
            this.lblGCM_NEWSYS_MUST_INPUT_MARK1.Name = "lblGCM_NEWSYS_MUST_INPUT_MARK1";
            this.lblGCM_NEWSYS_MUST_INPUT_MARK1.Size = new System.Drawing.Size(19, 15);
            this.lblGCM_NEWSYS_MUST_INPUT_MARK1.TabIndex = 76;
            this.lblGCM_NEWSYS_MUST_INPUT_MARK1.Text = "※";
            // 
            // txtGCM_NEWSYS_THING_NOTE
            // 
            this.txtGCM_NEWSYS_THING_NOTE.Font = new System.Drawing.Font("Meiryo UI", 9F);
            this.txtGCM_NEWSYS_THING_NOTE.InputMask = "";
            this.txtGCM_NEWSYS_THING_NOTE.KeyName = "GCM_NEWSYS_THING_NOTE";
            this.txtGCM_NEWSYS_THING_NOTE.Location = new System.Drawing.Point(57, 620);
            this.txtGCM_NEWSYS_THING_NOTE.Multiline = true;
            this.txtGCM_NEWSYS_THING_NOTE.Name = "txtGCM_NEWSYS_THING_NOTE";
            this.txtGCM_NEWSYS_THING_NOTE.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtGCM_NEWSYS_THING_NOTE.Size = new System.Drawing.Size(270, 43);
            this.txtGCM_NEWSYS_THING_NOTE.TabIndex = 18;
            // 
            // txtGCM_NEWSYS_THING_ADDRESS_1
            // 
            this.txtGCM_NEWSYS_THING_ADDRESS_1.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txtGCM_NEWSYS_THING_ADDRESS_1.InputMask = "";
            this.txtGCM_NEWSYS_THING_ADDRESS_1.KeyName = "GCM_NEWSYS_THING_ADDRESS";
            this.txtGCM_NEWSYS_THING_ADDRESS_1.Location = new System.Drawing.Point(57, 132);
            this.txtGCM_NEWSYS_THING_ADDRESS_1.Multiline = true;
            this.txtGCM_NEWSYS_THING_ADDRESS_1.Name = "txtGCM_NEWSYS_THING_ADDRESS_1";
            this.txtGCM_NEWSYS_THING_ADDRESS_1.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtGCM_NEWSYS_THING_ADDRESS_1.Size = new System.Drawing.Size(270, 43);
            this.txtGCM_NEWSYS_THING_ADDRESS_1.TabIndex = 4;
            // 
            // txtGCM_NEWSYS_THING
            // 
            this.txtGCM_NEWSYS_THING.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txtGCM_NEWSYS_THING.InputMask = "";
            this.txtGCM_NEWSYS_THING.KeyName = "GCM_NEWSYS_THING";
            this.txtGCM_NEWSYS_THING.Location = new System.Drawing.Point(57, 40);
            this.txtGCM_NEWSYS_THING.Name = "txtGCM_NEWSYS_THING";
            this.txtGCM_NEWSYS_THING.Size = new System.Drawing.Size(270, 19);
            this.txtGCM_NEWSYS_THING.TabIndex = 0;
            // 
            // lblGCM_NEWSYS_THING_NOTE
            // 
            this.lblGCM_NEWSYS_THING_NOTE.AutoSize = true;
            this.lblGCM_NEWSYS_THING_NOTE.BackColor = System.Drawing.Color.LightYellow;
            this.lblGCM_NEWSYS_THING_NOTE.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblGCM_NEWSYS_THING_NOTE.Location = new System.Drawing.Point(26, 602);
            this.lblGCM_NEWSYS_THING_NOTE.Name = "lblGCM_NEWSYS_THING_NOTE";
            this.lblGCM_NEWSYS_THING_NOTE.Size = new System.Drawing.Size(193, 15);
            this.lblGCM_NEWSYS_THING_NOTE.TabIndex = 16;
            this.lblGCM_NEWSYS_THING_NOTE.Text = "lblGCM_NEWSYS_THING_NOTE";
            this.lblGCM_NEWSYS_THING_NOTE.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblGCM_NEWSYS_THING
            // 
            this.lblGCM_NEWSYS_THING.AutoSize = true;
            this.lblGCM_NEWSYS_THING.BackColor = System.Drawing.Color.LightYellow;
            this.lblGCM_NEWSYS_THING.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblGCM_NEWSYS_THING.Location = new System.Drawing.Point(26, 22);
            this.lblGCM_NEWSYS_THING.Name = "lblGCM_NEWSYS_THING";
            this.lblGCM_NEWSYS_THING.Size = new System.Drawing.Size(153, 15);
            this.lblGCM_NEWSYS_THING.TabIndex = 9;
            this.lblGCM_NEWSYS_THING.Text = "lblGCM_NEWSYS_THING";
            this.lblGCM_NEWSYS_THING.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblGCM_NEWSYS_THING_ADDRESS_1
            // 
            this.lblGCM_NEWSYS_THING_ADDRESS_1.AutoSize = true;
            this.lblGCM_NEWSYS_THING_ADDRESS_1.BackColor = System.Drawing.Color.LightYellow;
            this.lblGCM_NEWSYS_THING_ADDRESS_1.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblGCM_NEWSYS_THING_ADDRESS_1.Location = new System.Drawing.Point(26, 114);
            this.lblGCM_NEWSYS_THING_ADDRESS_1.Name = "lblGCM_NEWSYS_THING_ADDRESS_1";
            this.lblGCM_NEWSYS_THING_ADDRESS_1.Size = new System.Drawing.Size(217, 15);
            this.lblGCM_NEWSYS_THING_ADDRESS_1.TabIndex = 11;
            this.lblGCM_NEWSYS_THING_ADDRESS_1.Text = "lblGCM_NEWSYS_THING_ADDRESS";
            this.lblGCM_NEWSYS_THING_ADDRESS_1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblDtlValidation_01
            // 
            this.lblDtlValidation_01.Font = new System.Drawing.Font("MS UI Gothic", 9F);
            this.lblDtlValidation_01.ForeColor = System.Drawing.Color.Red;
            this.lblDtlValidation_01.Location = new System.Drawing.Point(668, 71);
            this.lblDtlValidation_01.Name = "lblDtlValidation_01";
            this.lblDtlValidation_01.Size = new System.Drawing.Size(345, 19);
            this.lblDtlValidation_01.TabIndex = 19;
            this.lblDtlValidation_01.Text = "lblDtlValidation_01";
            this.lblDtlValidation_01.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblGCM_NEWSYS_MOBILE_LINKAGE_WARN
            // 
            this.lblGCM_NEWSYS_MOBILE_LINKAGE_WARN.AutoSize = true;
            this.lblGCM_NEWSYS_MOBILE_LINKAGE_WARN.ForeColor = System.Drawing.Color.Red;
            this.lblGCM_NEWSYS_MOBILE_LINKAGE_WARN.Location = new System.Drawing.Point(83, 319);
            this.lblGCM_NEWSYS_MOBILE_LINKAGE_WARN.Name = "lblGCM_NEWSYS_MOBILE_LINKAGE_WARN";
            this.lblGCM_NEWSYS_MOBILE_LINKAGE_WARN.Size = new System.Drawing.Size(317, 12);
            this.lblGCM_NEWSYS_MOBILE_LINKAGE_WARN.TabIndex = 85;
            this.lblGCM_NEWSYS_MOBILE_LINKAGE_WARN.Text = "* モバイル連携サーバーへ設定を反映する場合の、入力必須項目";
            // 
            // txtGCM_NEWSYS_SYSTEM_PASSWORD
            // 
            this.txtGCM_NEWSYS_SYSTEM_PASSWORD.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txtGCM_NEWSYS_SYSTEM_PASSWORD.InputMask = "";
            this.txtGCM_NEWSYS_SYSTEM_PASSWORD.KeyName = "GCM_NEWSYS_SYSTEM_PASSWORD";
            this.txtGCM_NEWSYS_SYSTEM_PASSWORD.Location = new System.Drawing.Point(119, 241);
            this.txtGCM_NEWSYS_SYSTEM_PASSWORD.Name = "txtGCM_NEWSYS_SYSTEM_PASSWORD";
            this.txtGCM_NEWSYS_SYSTEM_PASSWORD.Size = new System.Drawing.Size(200, 19);
            this.txtGCM_NEWSYS_SYSTEM_PASSWORD.TabIndex = 1;
            // 
            // txtGCM_NEWSYS_SYSTEM_ID
            // 
            this.txtGCM_NEWSYS_SYSTEM_ID.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txtGCM_NEWSYS_SYSTEM_ID.InputMask = "";
            this.txtGCM_NEWSYS_SYSTEM_ID.KeyName = "GCM_NEWSYS_SYSTEM_ID";
            this.txtGCM_NEWSYS_SYSTEM_ID.Location = new System.Drawing.Point(119, 175);
            this.txtGCM_NEWSYS_SYSTEM_ID.Name = "txtGCM_NEWSYS_SYSTEM_ID";
            this.txtGCM_NEWSYS_SYSTEM_ID.Size = new System.Drawing.Size(200, 19);
            this.txtGCM_NEWSYS_SYSTEM_ID.TabIndex = 0;
            // 
            // grpGCM_NEWSYS_PROPERTY_INFO
            // 
            this.grpGCM_NEWSYS_PROPERTY_INFO.Controls.Add(this.btnGCM_NEWSYS_PROPERTY_ID_CLEAR);
            this.grpGCM_NEWSYS_PROPERTY_INFO.Controls.Add(this.lblGCM_NEWSYS_PROPERTY_ID);
            this.grpGCM_NEWSYS_PROPERTY_INFO.Controls.Add(this.lblGCM_NEWSYS_PROPERTY_ID_VALUE);
            this.grpGCM_NEWSYS_PROPERTY_INFO.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.grpGCM_NEWSYS_PROPERTY_INFO.Location = new System.Drawing.Point(85, 1562);
            this.grpGCM_NEWSYS_PROPERTY_INFO.Name = "grpGCM_NEWSYS_PROPERTY_INFO";
            this.grpGCM_NEWSYS_PROPERTY_INFO.Size = new System.Drawing.Size(749, 75);
            this.grpGCM_NEWSYS_PROPERTY_INFO.TabIndex = 86;
            this.grpGCM_NEWSYS_PROPERTY_INFO.TabStop = false;
            this.grpGCM_NEWSYS_PROPERTY_INFO.Text = "grpGCM_NEWSYS_PROPERTY_INFO";
            // 
            // btnGCM_NEWSYS_PROPERTY_ID_CLEAR
            // 
            this.btnGCM_NEWSYS_PROPERTY_ID_CLEAR.BackColor = System.Drawing.Color.Transparent;
            this.btnGCM_NEWSYS_PROPERTY_ID_CLEAR.Location = new System.Drawing.Point(333, 30);
            this.btnGCM_NEWSYS_PROPERTY_ID_CLEAR.Name = "btnGCM_NEWSYS_PROPERTY_ID_CLEAR";
            this.btnGCM_NEWSYS_PROPERTY_ID_CLEAR.Size = new System.Drawing.Size(402, 36);
            this.btnGCM_NEWSYS_PROPERTY_ID_CLEAR.TabIndex = 104;
            this.btnGCM_NEWSYS_PROPERTY_ID_CLEAR.Text = "btnGCM_NEWSYS_PROPERTY_ID_CLEAR";
            this.btnGCM_NEWSYS_PROPERTY_ID_CLEAR.UseVisualStyleBackColor = false;
            this.btnGCM_NEWSYS_PROPERTY_ID_CLEAR.Click += new System.EventHandler(this.btnGCM_NEWSYS_PROPERTY_ID_CLEAR_Click);
            // 
            // lblGCM_NEWSYS_PROPERTY_ID
            // 
            this.lblGCM_NEWSYS_PROPERTY_ID.AutoSize = true;
            this.lblGCM_NEWSYS_PROPERTY_ID.BackColor = System.Drawing.Color.LightYellow;
            this.lblGCM_NEWSYS_PROPERTY_ID.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblGCM_NEWSYS_PROPERTY_ID.Location = new System.Drawing.Point(26, 23);
            this.lblGCM_NEWSYS_PROPERTY_ID.Name = "lblGCM_NEWSYS_PROPERTY_ID";
            this.lblGCM_NEWSYS_PROPERTY_ID.Size = new System.Drawing.Size(196, 15);
            this.lblGCM_NEWSYS_PROPERTY_ID.TabIndex = 9;
            this.lblGCM_NEWSYS_PROPERTY_ID.Text = "lblGCM_NEWSYS_PROPERTY_ID";
            this.lblGCM_NEWSYS_PROPERTY_ID.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblGCM_NEWSYS_PROPERTY_ID_VALUE
            // 
            this.lblGCM_NEWSYS_PROPERTY_ID_VALUE.AutoSize = true;
            this.lblGCM_NEWSYS_PROPERTY_ID_VALUE.BackColor = System.Drawing.Color.LightYellow;
            this.lblGCM_NEWSYS_PROPERTY_ID_VALUE.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblGCM_NEWSYS_PROPERTY_ID_VALUE.Location = new System.Drawing.Point(54, 41);
            this.lblGCM_NEWSYS_PROPERTY_ID_VALUE.Name = "lblGCM_NEWSYS_PROPERTY_ID_VALUE";
            this.lblGCM_NEWSYS_PROPERTY_ID_VALUE.Size = new System.Drawing.Size(242, 15);
            this.lblGCM_NEWSYS_PROPERTY_ID_VALUE.TabIndex = 11;
            this.lblGCM_NEWSYS_PROPERTY_ID_VALUE.Text = "lblGCM_NEWSYS_PROPERTY_ID_VALUE";
            this.lblGCM_NEWSYS_PROPERTY_ID_VALUE.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblGCM_NEWSYS_ID_CONFIGURABLE_CHARACTERS_TEXT
            // 
            this.lblGCM_NEWSYS_ID_CONFIGURABLE_CHARACTERS_TEXT.AutoSize = true;
            this.lblGCM_NEWSYS_ID_CONFIGURABLE_CHARACTERS_TEXT.Location = new System.Drawing.Point(117, 200);
            this.lblGCM_NEWSYS_ID_CONFIGURABLE_CHARACTERS_TEXT.Name = "lblGCM_NEWSYS_ID_CONFIGURABLE_CHARACTERS_TEXT";
            this.lblGCM_NEWSYS_ID_CONFIGURABLE_CHARACTERS_TEXT.Size = new System.Drawing.Size(109, 12);
            this.lblGCM_NEWSYS_ID_CONFIGURABLE_CHARACTERS_TEXT.TabIndex = 274;
            this.lblGCM_NEWSYS_ID_CONFIGURABLE_CHARACTERS_TEXT.Text = "半角英数 1-20 文字";
            // 
            // lblGCM_NEWSYS_PASS_CONFIGURABLE_CHARACTERS_TEXT
            // 
            this.lblGCM_NEWSYS_PASS_CONFIGURABLE_CHARACTERS_TEXT.AutoSize = true;
            this.lblGCM_NEWSYS_PASS_CONFIGURABLE_CHARACTERS_TEXT.Location = new System.Drawing.Point(117, 266);
            this.lblGCM_NEWSYS_PASS_CONFIGURABLE_CHARACTERS_TEXT.Name = "lblGCM_NEWSYS_PASS_CONFIGURABLE_CHARACTERS_TEXT";
            this.lblGCM_NEWSYS_PASS_CONFIGURABLE_CHARACTERS_TEXT.Size = new System.Drawing.Size(109, 12);
            this.lblGCM_NEWSYS_PASS_CONFIGURABLE_CHARACTERS_TEXT.TabIndex = 275;
            this.lblGCM_NEWSYS_PASS_CONFIGURABLE_CHARACTERS_TEXT.Text = "半角英数 1-20 文字";
            // 
            // Thing
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(1064, 1220);
            this.Controls.Add(this.lblGCM_NEWSYS_ID_CONFIGURABLE_CHARACTERS_TEXT);
            this.Controls.Add(this.lblGCM_NEWSYS_PASS_CONFIGURABLE_CHARACTERS_TEXT);
            this.Controls.Add(this.grpGCM_NEWSYS_PROPERTY_INFO);
            this.Controls.Add(this.lblGCM_NEWSYS_MOBILE_LINKAGE_WARN);
            this.Controls.Add(this.lblSE_THING_TITLE);
            this.Controls.Add(this.lblGCM_NEWSYS_MUST_INPUT_MARK3);
            this.Controls.Add(this.txtGCM_NEWSYS_SYSTEM_PASSWORD);
            this.Controls.Add(this.lblGCM_NEWSYS_SYSTEM_PASSWORD);
            this.Controls.Add(this.lblGCM_NEWSYS_MUST_INPUT_MARK2);
            this.Controls.Add(this.txtGCM_NEWSYS_SYSTEM_ID);
            this.Controls.Add(this.lblGCM_NEWSYS_SYSTEM_ID);
            this.Controls.Add(this.lblSE_LBL_CAUTION);
            this.Controls.Add(this.grpGCM_NEWSYS_PROPRIETARY_INFO);
            this.Controls.Add(this.grpGCM_NEWSYS_CONSTRUCTOR_INFO);
            this.Controls.Add(this.grpGCM_NEWSYS_THING_INFO);
            this.Controls.Add(this.lblDtlValidation_01);
            this.Name = "Thing";
            this.Text = "ListElectricKeySetting";
            this.grpGCM_NEWSYS_PROPRIETARY_INFO.ResumeLayout(false);
            this.grpGCM_NEWSYS_PROPRIETARY_INFO.PerformLayout();
            this.grpGCM_NEWSYS_CONSTRUCTOR_INFO.ResumeLayout(false);
            this.grpGCM_NEWSYS_CONSTRUCTOR_INFO.PerformLayout();
            this.grpGCM_NEWSYS_THING_INFO.ResumeLayout(false);
            this.grpGCM_NEWSYS_THING_INFO.PerformLayout();
            this.grpGCM_NEWSYS_PROPERTY_INFO.ResumeLayout(false);
            this.grpGCM_NEWSYS_PROPERTY_INFO.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Created in InitializeComponent and disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        public System.Windows.Forms.Label lblGCM_NEWSYS_THING;
        public System.Windows.Forms.Label lblGCM_NEWSYS_THING_ADDRESS_1;
        private System.Windows.Forms.Label lblDtlValidation_01;
        private System.Windows.Forms.GroupBox grpGCM_NEWSYS_THING_INFO;
        public System.Windows.Forms.Label lblGCM_NEWSYS_THING_NOTE;
        private System.Windows.Forms.GroupBox grpGCM_NEWSYS_CONSTRUCTOR_INFO;
        public System.Windows.Forms.Label lblGCM_NEWSYS_CONSTRUCTOR_PHONE_NUMBER;
        public System.Windows.Forms.Label lblGCM_NEWSYS_CONSTRUCTOR_EMAIL;
        public System.Windows.Forms.Label lblGCM_NEWSYS_CONSTRUCTOR_COMPANY;
        public System.Windows.Forms.Label lblGCM_NEWSYS_CONSTRUCTOR_PIC;
        private System.Windows.Forms.GroupBox grpGCM_NEWSYS_PROPRIETARY_INFO;
        public System.Windows.Forms.Label lblGCM_NEWSYS_PROPRIETARY_PHONE_NUMBER;
        public System.Windows.Forms.Label lblGCM_NEWSYS_PROPRIETARY_EMAIL;
        public System.Windows.Forms.Label lblGCM_NEWSYS_PROPRIETARY_COMPANY;
        public System.Windows.Forms.Label lblGCM_NEWSYS_PROPRIETARY_PIC;
        private System.Windows.Forms.Label lblSE_LBL_CAUTION;
        public SupportTool.Ixg.Controls.IxgTextBox txtGCM_NEWSYS_THING;
        public SupportTool.Ixg.Controls.IxgTextBox txtGCM_NEWSYS_THING_ADDRESS_1;
        public SupportTool.Ixg.Controls.IxgTextBox txtGCM_NEWSYS_CONSTRUCTOR_COMPANY;
        public SupportTool.Ixg.Controls.IxgTextBox txtGCM_NEWSYS_CONSTRUCTOR_PIC;
        public SupportTool.Ixg.Controls.IxgTextBox txtGCM_NEWSYS_CONSTRUCTOR_EMAIL;
        public SupportTool.Ixg.Controls.IxgTextBox txtGCM_NEWSYS_CONSTRUCTOR_PHONE_NUMBER;
        public SupportTool.Ixg.Controls.IxgTextBox txtGCM_NEWSYS_PROPRIETARY_COMPANY;
        public SupportTool.Ixg.Controls.IxgTextBox txtGCM_NEWSYS_PROPRIETARY_PIC;
        public SupportTool.Ixg.Controls.IxgTextBox txtGCM_NEWSYS_PROPRIETARY_EMAIL;
        public SupportTool.Ixg.Controls.IxgTextBox txtGCM_NEWSYS_PROPRIETARY_PHONE_NUMBER;
        public SupportTool.Ixg.Controls.IxgTextBox txtGCM_NEWSYS_THING_NOTE;
        private System.Windows.Forms.Label lblGCM_NEWSYS_MUST_INPUT_MARK1;
        public SupportTool.Ixg.Controls.IxgTextBox txtGCM_NEWSYS_SYSTEM_ID;
        public System.Windows.Forms.Label lblGCM_NEWSYS_SYSTEM_ID;
        private System.Windows.Forms.Label lblGCM_NEWSYS_MUST_INPUT_MARK2;
        public SupportTool.Ixg.Controls.IxgTextBox txtGCM_NEWSYS_SYSTEM_PASSWORD;
        public System.Windows.Forms.Label lblGCM_NEWSYS_SYSTEM_PASSWORD;
        private System.Windows.Forms.Label lblGCM_NEWSYS_MUST_INPUT_MARK3;
        private QuaviLin.Controls.BorderLabel lblSE_THING_TITLE;
        /// <summary>
        /// The designer leaves KeyName empty; InitializeFontAndLabelText sets it from Name at
        /// runtime.
        /// </summary>
        private SupportTool.Ixg.Controls.IxgComboBox cmbGCM_NEWSYS_THING_COUNTRY;
        public System.Windows.Forms.Label lblGCM_NEWSYS_THING_COUNTRY;
        public SupportTool.Ixg.Controls.IxgTextBox txtGCM_NEWSYS_THING_ADDRESS_6;
        public System.Windows.Forms.Label lblGCM_NEWSYS_THING_ADDRESS_6;
        public SupportTool.Ixg.Controls.IxgTextBox txtGCM_NEWSYS_THING_ADDRESS_5;
        public System.Windows.Forms.Label lblGCM_NEWSYS_THING_ADDRESS_5;
        public SupportTool.Ixg.Controls.IxgTextBox txtGCM_NEWSYS_THING_ADDRESS_4;
        public System.Windows.Forms.Label lblGCM_NEWSYS_THING_ADDRESS_4;
        public SupportTool.Ixg.Controls.IxgTextBox txtGCM_NEWSYS_THING_ADDRESS_3;
        public System.Windows.Forms.Label lblGCM_NEWSYS_THING_ADDRESS_3;
        public SupportTool.Ixg.Controls.IxgTextBox txtGCM_NEWSYS_THING_ADDRESS_2;
        public System.Windows.Forms.Label lblGCM_NEWSYS_THING_ADDRESS_2;
        public SupportTool.Ixg.Controls.IxgTextBox txtGCM_NEWSYS_THING_PHONE_NO_1;
        public System.Windows.Forms.Label lblGCM_NEWSYS_THING_PHONE_NO_1;
        public SupportTool.Ixg.Controls.IxgTextBox txtGCM_NEWSYS_THING_PHONE_NO_2;
        public System.Windows.Forms.Label lblGCM_NEWSYS_THING_PHONE_NO_2;
        private System.Windows.Forms.Label lblGCM_NEWSYS_MOBILE_LINKAGE_WARN;
        /// <summary>
        /// Its Click runs btnGCM_NEWSYS_THING_COUNTRY_GET_Click, wired in InitializeComponent.
        /// </summary>
        private QuaviLin.Controls.IxButton btnGCM_NEWSYS_THING_COUNTRY_GET;
        private System.Windows.Forms.GroupBox grpGCM_NEWSYS_PROPERTY_INFO;
        private QuaviLin.Controls.IxButton btnGCM_NEWSYS_PROPERTY_ID_CLEAR;
        public System.Windows.Forms.Label lblGCM_NEWSYS_PROPERTY_ID;
        /// <summary>
        /// Its text is both what the user sees and the source that DoSave parses into
        /// AWS_PROPERTY_ID.
        /// </summary>
        public System.Windows.Forms.Label lblGCM_NEWSYS_PROPERTY_ID_VALUE;
        /// <summary>
        /// The six address combo boxes share positions with the six address text boxes; this class
        /// reaches them only through the group box handed to ThingInputSupport.
        /// </summary>
        private SupportTool.Ixg.Controls.IxgComboBox cmbGCM_NEWSYS_THING_ADDRESS_6;
        private SupportTool.Ixg.Controls.IxgComboBox cmbGCM_NEWSYS_THING_ADDRESS_5;
        private SupportTool.Ixg.Controls.IxgComboBox cmbGCM_NEWSYS_THING_ADDRESS_1;
        private SupportTool.Ixg.Controls.IxgComboBox cmbGCM_NEWSYS_THING_ADDRESS_2;
        private SupportTool.Ixg.Controls.IxgComboBox cmbGCM_NEWSYS_THING_ADDRESS_4;
        private SupportTool.Ixg.Controls.IxgComboBox cmbGCM_NEWSYS_THING_ADDRESS_3;
        private QuaviLin.Controls.IxButton btnGCM_NEWSYS_THING_SEARCH_BY_POSTAL_CODE;
        private System.Windows.Forms.Label lblGCM_NEWSYS_THING_COUNTRY_MUST_INPUT_MARK;
        private System.Windows.Forms.Label lblGCM_NEWSYS_PROPRIETARY_PHONE_NUMBER_MUST_INPUT_MARK;
        private System.Windows.Forms.Label lblGCM_NEWSYS_PROPRIETARY_EMAIL_MUST_INPUT_MARK;
        private System.Windows.Forms.Label lblGCM_NEWSYS_PROPRIETARY_PIC_MUST_INPUT_MARK;
        private System.Windows.Forms.Label lblGCM_NEWSYS_PROPRIETARY_COMPANY_MUST_INPUT_MARK;
        private System.Windows.Forms.Label lblGCM_NEWSYS_CONSTRUCTOR_PHONE_NUMBER_MUST_INPUT_MARK;
        private System.Windows.Forms.Label lblGCM_NEWSYS_CONSTRUCTOR_EMAIL_MUST_INPUT_MARK;
        private System.Windows.Forms.Label lblGCM_NEWSYS_CONSTRUCTOR_PIC_MUST_INPUT_MARK;
        private System.Windows.Forms.Label lblGCM_NEWSYS_CONSTRUCTOR_COMPANY_MUST_INPUT_MARK;
        private System.Windows.Forms.Label lblGCM_NEWSYS_ID_CONFIGURABLE_CHARACTERS_TEXT;
        private System.Windows.Forms.Label lblGCM_NEWSYS_PASS_CONFIGURABLE_CHARACTERS_TEXT;

        /// <summary>
        /// システムフォルダ・DBファイルの名前変更
        /// </summary>
        private class _SystemFileRename
        {
            /// <summary>
            /// Both names are trimmed in the constructor; they feed the new folder name, the
            /// relative session path and SQLCommon.CreateFilePath.
            /// </summary>
            private readonly string _thingNameOld;
            private readonly string _thingNameNew;
            /// <summary>
            /// The connection passed to DoSave; Rename hooks its StateChange, and Restore unhooks
            /// it.
            /// </summary>
            private readonly SQLiteConnection _sqlConn;
            /// <summary>
            /// Snapshot of SSCommon.g_LoadSystemDirectry, taken before any rename.
            /// </summary>
            private readonly string _systemDirectoryOld;

            /// <summary>
            /// Names are trimmed here, so folder and file names never carry leading or trailing
            /// spaces even though the caller passes raw text. The current folder is captured now so
            /// Restore can return to it after Rename has changed the global.
            /// </summary>
            public _SystemFileRename(string thingNameOld, string thingNameNew, SQLiteConnection sqlConn)
            {
                // Example: " SiteB " becomes "SiteB".
                _thingNameOld = thingNameOld.Trim();
                _thingNameNew = thingNameNew.Trim();
                _sqlConn = sqlConn;
                _systemDirectoryOld = SSCommon.g_LoadSystemDirectry;
            }

            /// <summary>
            /// Runs before the database transaction. The settings XML is written first, with
            /// SystemName already set to the new name, so a failed write throws before anything on
            /// disk has moved. After the folder move, the database file is renamed later, when the
            /// connection closes.
            /// </summary>
            public void Rename()
            {
                string oldDirectory = SSCommon.g_LoadSystemDirectry;
                // The new folder sits next to the current one and takes the trimmed site name,
                // e.g. ...\SystemData\SiteA becomes ...\SystemData\SiteB.
                string newDirectory = Path.Combine(Path.GetDirectoryName(oldDirectory), _thingNameNew);

                // If the settings write below fails, SystemName keeps the new name until DoSave's
                // catch calls Restore, which sets the old one back.
                MainDataList.SystemData.SystemName = _thingNameNew;

                // The settings are written into the current folder path before the move, so the
                // file travels with the folder.
                if (SSCommon.WriteSystemSettingXML(SSCommon.g_LoadSystemDirectry) != DialogResult.OK)
                {
                    throw new HandledException(SSConstLanguage.LanguageData.Get("MSG_COM_ERR_SETTING"));
                }

                // Directory.Move throws if the target folder already exists or the source is in
                // use; the throw reaches DoSave's catch, which calls Restore.
                Directory.Move(oldDirectory, newDirectory);
                // From here on, code that reads the global sees the new folder.
                SSCommon.g_LoadSystemDirectry = newDirectory;
                // The database file is not renamed while the connection is open; _DbFileRename
                // does it on the next change to the Closed state.
                _sqlConn.StateChange += _DbFileRename;

                // Example: new name "SiteB" gives "\SystemData\SiteB".
                MainDataList.SupportData.LastSessionRelativePath = "\\SystemData\\" + _thingNameNew;
                // Together with the relative path above, this is the path stored for the last
                // session.
                MainDataList.SupportData.LastSessionPath = newDirectory;

                // Every terminal in TerminalBaseList is updated, so none keeps a path into the old
                // folder.
                foreach (TerminalBaseDataList terminal in MainDataList.TerminalBaseList.Values)
                {
                    // Keeps only the last path segment of each terminal folder and moves it under
                    // the new folder, e.g. ...\SiteA\Setting\T01 becomes ...\SiteB\Setting\T01.
                    terminal.TerminalData["LoadDirectory"] = newDirectory + "\\Setting\\" + Path.GetFileName(terminal.TerminalData["LoadDirectory"]);
                }
            }

            /// <summary>
            /// Undoes Rename. It uses the folder captured at construction, not the global, because
            /// Rename has already changed the global. It also works after a partial Rename: the
            /// folder is moved back only if the new one exists, and removing a handler that was
            /// never added has no effect.
            /// </summary>
            public void Restore()
            {
                string oldDirectory = _systemDirectoryOld;
                // Computed the same way as in Rename, so both methods point at the same sibling
                // folder.
                string newDirectory = Path.Combine(Path.GetDirectoryName(oldDirectory), _thingNameNew);

                // Example: the old name "SiteA" gives "\SystemData\SiteA" again.
                MainDataList.SupportData.LastSessionRelativePath = "\\SystemData\\" + _thingNameOld;
                MainDataList.SupportData.LastSessionPath = oldDirectory;

                foreach (TerminalBaseDataList terminal in MainDataList.TerminalBaseList.Values)
                {
                    // The same rewrite as in Rename, aimed at the old folder, e.g.
                    // ...\SiteB\Setting\T01 becomes ...\SiteA\Setting\T01.
                    terminal.TerminalData["LoadDirectory"] = oldDirectory + "\\Setting\\" + Path.GetFileName(terminal.TerminalData["LoadDirectory"]);
                }

                // Unsubscribed before the folder moves back, so a later close of the connection
                // does not rename the database file to the new name.
                _sqlConn.StateChange -= _DbFileRename;

                if (Directory.Exists(newDirectory))
                {
                    // Moves the folder, with the settings file written during Rename, back to the
                    // captured path.
                    Directory.Move(newDirectory, oldDirectory);
                }

                // Set back before the settings write below, which takes its path from this global.
                SSCommon.g_LoadSystemDirectry = oldDirectory;
                // Reset before the write, so the XML written below carries the old name.
                MainDataList.SystemData.SystemName = _thingNameOld;

                // Written last, so the settings file in the restored folder holds the old name
                // again.
                if (SSCommon.WriteSystemSettingXML(SSCommon.g_LoadSystemDirectry) != DialogResult.OK)
                {
                    // This throw leaves Restore and reaches DoSave's inner catch, which logs it
                    // and rethrows.
                    throw new HandledException(SSConstLanguage.LanguageData.Get("MSG_COM_ERR_SETTING"));
                }
            }

            /// <summary>
            /// 接続が閉じられた後にDBファイル名を変更
            /// </summary>
            private void _DbFileRename(object sender, StateChangeEventArgs ev)
            {
                // Only the change to Closed matters; all other state changes are ignored.
                if (ev.CurrentState != ConnectionState.Closed)
                {
                    // Changes to any other state, such as Open, end here.
                    return;
                }

                // Built from the trimmed names, e.g. "SiteA" and "SiteB", so the database file
                // name follows the folder name.
                string oldPath = SQLCommon.CreateFilePath(_thingNameOld);
                string newPath = SQLCommon.CreateFilePath(_thingNameNew);

                try
                {
                    // Both paths come from SQLCommon.CreateFilePath. A failure is logged with both
                    // paths and rethrown to whatever closed the connection.
                    File.Move(oldPath, newPath);
                }
                catch (Exception e)
                {
                    AppCommon.Logger.Error(e, "Rename([" + oldPath + "]->[" + newPath + "])");
                    throw;
                }
            }
        }
    }
}
