/*
 * A WinForms TextBox variant with the same key-driven MaxLength, character filtering,
 * Ctrl+C/Ctrl+X handling, leading-zero rewrite on focus loss and guarded paste as BaseTextBox. It
 * has no Validating or TextChanged handlers, so it never compares its text with stored terminal
 * data or sets g_EditFlag itself. Its optional Language is passed to ErrChkCommon both for the
 * per-character check while typing and for the whole-string check on paste. For keys outside
 * InputStyle, one exact InputMask value is treated as a set of forbidden characters, while any
 * other mask must match.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using SupportTool.Commons;
using SupportTool.ConfigFiles;
using static QuaviLin.IxgConsts;

namespace SupportTool.Controls
{
    /// <summary>
    ///     下位クラスのMothの配線や文字列判定を制御する
    ///     テキストボックスクラス
    ///     KeyDataと項目判定を使用しなければ、入力制限を過剰に掛ける必要はない
    /// </summary>
    public class BaseTextBoxNoEdit : TextBox
    {
        /// <summary>入力文字の言語</summary>
        /// <value>入力文字の言語</value>
        [Category("データ"), Description("入力文字の言語")]
        public ELanguage? Language { get; set; }

        /// <summary>項目のキー名称</summary>
        /// <value>項目のキー名称</value>
        [Category("データ"), Description("項目のキー名称")]
        public string KeyName
        {
            get { return m_KeyName; }
            set
            {
                // Every assignment recomputes MaxLength, overriding any limit set earlier in the
                // designer or by code.
                m_KeyName = value;

                // テキスト長さ制御
                if (!string.IsNullOrEmpty(m_KeyName))
                {
                    // A configured limit of 0 or more is used. A limit of -1, like a missing
                    // entry, gives the TextBox default of 32767.
                    if (MainDataList.InputStyle.ContainsKey(m_KeyName) &&
                        MainDataList.InputStyle[m_KeyName].MaxLength > -1)
                    {
                        MaxLength = MainDataList.InputStyle[m_KeyName].MaxLength;
                    }
                    else
                    {
                        MaxLength = 32767;
                    }
                }
                else
                {
                    MaxLength = 32767;
                }
            }
        }

        /// <summary>入力マスク</summary>
        /// <value>入力マスク</value>
        public string InputMask
        {
            // The mask is read only by SelectedPaste, and only for keys with no InputStyle entry;
            // an empty mask disables the check.
            get { return m_InputMask; }
            set { m_InputMask = value; }
        }

        #region - メンバ変数一括 -

        /// <summary>項目のキー名称</summary>
        protected string m_KeyName = string.Empty;

        /// <summary>正規表現</summary>
        private string m_InputMask = string.Empty;

        /// <summary>入力値チェック管理</summary>
        private ErrChkCommon m_ErrChk = new ErrChkCommon();

        #endregion

        #region - コンストラクタ／イベント -

        /// <summary>コンストラクタ</summary>
        /// <returns>なし</returns>
        /// <param name="tstrKeyName">項目のキー名称</param>
        public BaseTextBoxNoEdit(string tstrKeyName)
        {
            try
            {
                // KeyName is assigned first so its length limit is in place before the input
                // handlers are attached.
                KeyName = tstrKeyName;

                InitializeEvent();

                InitializeContextMenu();
            }
            catch (Exception er)
            {
                // Errors are reported and swallowed. A failure in InitializeEvent skips the
                // context menu setup, but the control is still created.
                SSCommon.MessageError(GetType().Name, MethodBase.GetCurrentMethod().Name, er);
            }
        }

        /// <summary>コンストラクタ</summary>
        /// <returns>なし</returns>
        /// <remarks>使用上、好ましくないが、キー名称の無いデータを連想する処理では、指定が無くコントロールされていなくてもよい</remarks>
        public BaseTextBoxNoEdit()
        {
            try
            {
                // Without a key, the length limit stays at the TextBox default until KeyName is
                // assigned.
                InitializeEvent();

                InitializeContextMenu();
            }
            catch (Exception er)
            {
                SSCommon.MessageError(GetType().Name, MethodBase.GetCurrentMethod().Name, er);
            }
        }

        #endregion

        /// <summary>入力制御含めた初期化</summary>
        /// <returns>なし</returns>
        private void InitializeEvent()
        {
            try
            {
                // Unlike BaseTextBox, no Validating or TextChanged handler is attached, so edits
                // in this box are never compared with terminal data.
                KeyPress += TextBoxBase_KeyPress;
                KeyDown += TextBoxBase_KeyDown;
                LostFocus += BaseTextBox_LostFocus;
            }
            catch (Exception er)
            {
                SSCommon.MessageError(GetType().Name, MethodBase.GetCurrentMethod().Name, er);
                // The error is rethrown so the constructor's catch also handles it and skips
                // InitializeContextMenu.
                throw;
            }
        }

        /// <summary>コンテキストメニュー初期化</summary>
        /// <returns>なし</returns>
        public void InitializeContextMenu()
        {
            try
            {
                var tContMenStrip = new ContextMenuStrip();
                tContMenStrip.Items.Add(SSConstLanguage.LanguageData.ContextCopy, SSCommon.g_ImgCopy);
                tContMenStrip.Items.Add(SSConstLanguage.LanguageData.ContextPaste, SSCommon.g_ImgPaste);
                // Click handlers are wired by item index, so copy must be added first and paste
                // second.
                tContMenStrip.Items[0].Click += (sender, e) => { SelectedCopy(); };
                tContMenStrip.Items[1].Click += (sender, e) => { SelectedPaste(); };
                // Each call creates and assigns a fresh menu.
                ContextMenuStrip = tContMenStrip;
            }
            catch (Exception er)
            {
                SSCommon.MessageError(GetType().Name, MethodBase.GetCurrentMethod().Name, er);
                throw;
            }
        }

        /// <summary>KeyPress発生時</summary>
        /// <returns>なし</returns>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント引数</param>
        /// <remarks>キー操作時に入力文字を制御</remarks>
        private void TextBoxBase_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // 入力制限対象項目以外は通過する
                if (!MainDataList.InputStyle.ContainsKey(m_KeyName))
                {
                    // Keys without an InputStyle entry accept any character.
                    return;
                }

                // BackSpaceはすべて対象とする
                if (e.KeyChar != (char) 0x08)
                {
                    // 入力制約に合わない文字ならば入力を抑制する
                    if (!m_ErrChk.IsPreesKeyFormat(m_KeyName, e.KeyChar, Language))
                    {
                        // Language is passed as it stands and is null when unset. A rejected
                        // character is dropped by setting Handled, while Backspace always bypasses
                        // this check.
                        e.Handled = true;
                        return;
                    }

                    // SMTP サーバー名のコロン入力制御
                    // IPv4の時、またはIPv6で基本データ＞ソフト種別＞ リリース種別が「IX」の時はコロンを入力させない
                    if (m_KeyName == "FU_SMTP_SERVER_NAME")
                    {
                        // An exact "IPv4" blocks colons. Any other Transmission value blocks them
                        // only when the current terminal base exists and ChkReleaseType returns
                        // "IX".
                        if (MainDataList.SystemData.Transmission == "IPv4")
                        {
                            if (e.KeyChar == ':')
                            {
                                e.Handled = true;
                                return;
                            }
                        }
                        else
                        {
                            if (MainDataList.TerminalBaseList.ContainsKey(SSCommon.g_TerminalNumber) &&
                                SSCommon.ChkReleaseType(MainDataList.TerminalBaseList[SSCommon.g_TerminalNumber]) ==
                                "IX")
                            {
                                if (e.KeyChar == ':')
                                {
                                    // This is the last step of the handler, so no return is
                                    // needed.
                                    e.Handled = true;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception er)
            {
                SSCommon.MessageError(GetType().Name, MethodBase.GetCurrentMethod().Name, er);
            }
        }

        /// <summary>KeyDown発生時</summary>
        /// <returns>なし</returns>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント引数</param>
        /// <remarks>キー操作時に入力文字を制御</remarks>
        private void TextBoxBase_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Ctrl+CまたはCtrl+Xをサポート
                if (e.KeyData == (Keys.C | Keys.Control))
                {
                    // The default copy is blocked so the selection reaches the clipboard only
                    // through SelectedCopy.
                    e.Handled = true;
                    SelectedCopy();
                }
                else if (e.KeyData == (Keys.X | Keys.Control))
                {
                    if (ReadOnly)
                    {
                        // On a read-only box Handled stays false and the default key handling
                        // runs.
                        return;
                    }
                    e.Handled = true;
                    SelectedCopy();
                    // The selection is removed by reassigning Text; for example "abcdef" with
                    // start 2 and length 2 becomes "abef".
                    Text = Text.Remove(SelectionStart, SelectionLength);
                }
            }
            catch (Exception er)
            {
                SSCommon.MessageError(GetType().Name, MethodBase.GetCurrentMethod().Name, er);
            }
        }

        /// <summary>LostFocus(フォーカスを失った時)</summary>
        /// <returns>なし</returns>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント引数</param>
        /// <remarks>0から始まる数値文字列は数値に置き換える</remarks>
        private void BaseTextBox_LostFocus(object sender, EventArgs e)
        {
            try
            {
                if (!MainDataList.InputStyle.ContainsKey(m_KeyName))
                {
                    return;
                }

                // UInt型の場合、LostFocus時0から始まる数値ならば、0が前に付かない状態にする
                var tInputStyle = MainDataList.InputStyle[m_KeyName];
                // Only fields whose style DataType is "UInt" are normalised.
                if ("UInt" == tInputStyle.DataType)
                {
                    string tSrcVal = Text;

                    // A single "0" is kept, while "0" followed by more characters, such as "012",
                    // is converted through TryParseInt32 and then TryParseString.
                    if (2 <= tSrcVal.Length && '0' == tSrcVal[0])
                    {
                        // 値チェックが走るため、一時抑制
                        bool tFlag = SSCommon.g_ControlUpdateValue;
                        // The global flag is cleared around the assignment so code that checks it
                        // treats the rewrite as a programmatic update; the saved value is put back
                        // afterwards.
                        SSCommon.g_ControlUpdateValue = false;

                        // TextBoxから入力された0開始の数値は、Int型で扱うため、変換時0が付かない状態で取得される
                        Text = SSCommon.TryParseString(SSCommon.TryParseInt32(tSrcVal));

                        SSCommon.g_ControlUpdateValue = tFlag;
                    }
                }
            }
            catch (Exception er)
            {
                SSCommon.MessageError(GetType().Name, MethodBase.GetCurrentMethod().Name, er);
            }
        }

        /// <summary>不正なコピー操作を行うフォーム(コントロール含む)に対して、選択個所をコピーする</summary>
        /// <returns>なし</returns>
        /// <remarks>主に禁則文字を使った抜け道に対応したコントロール</remarks>
        private void SelectedCopy()
        {
            try
            {
                if (string.IsNullOrEmpty(SelectedText))
                {
                    // An empty selection leaves the clipboard as it is.
                    return;
                }

                Clipboard.SetDataObject(SelectedText);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>不正なペースト操作を行うフォーム(コントロール含む)に対して、ペースト内容を補正する</summary>
        /// <returns>なし</returns>
        /// <remarks>主に禁則文字を使った抜け道に対応したコントロール</remarks>
        private void SelectedPaste()
        {
            try
            {
                if (ReadOnly)
                {
                    // Read-only boxes ignore paste, but the shortcut that called this method is
                    // still consumed.
                    return;
                }

                IDataObject tClipdata = Clipboard.GetDataObject();
                string tClipStr = string.Empty;

                if (!tClipdata.GetDataPresent(DataFormats.Text))
                {
                    // Only clipboard content with a text format is pasted.
                    return;
                }

                tClipStr = (string) tClipdata.GetData(DataFormats.UnicodeText);

                // 改行がある場合は、最終行の改行は除外する
                tClipStr = SSCommon.RemoveEndLineFeed(tClipStr);

                int intSelpos = SelectionStart;
                string tRemText = Text;

                // The clipboard text replaces the selection at SelectionStart; with no selection
                // (length 0) this is a plain insert.
                tRemText = tRemText.Remove(intSelpos, SelectionLength);
                tRemText = tRemText.Insert(intSelpos, tClipStr);

                // 入力チェック対象の場合はチェックを行う
                string tKeyName = KeyName;
                // Keys in InputStyle use the byte-based limit and ErrChkCommon's whole-string
                // format check with Language.
                if (MainDataList.InputStyle.ContainsKey(tKeyName))
                {
                    // バイトサイズをMaxに合わせて調整する
                    int tMaxLength = MainDataList.InputStyle[tKeyName].MaxLength;
                    // Each pass removes the last character of the whole combined string until
                    // ByteCount fits, so characters after the insertion point may be lost; a limit
                    // of -1 disables trimming.
                    while (tMaxLength > -1 && m_ErrChk.ByteCount(tRemText) > tMaxLength)
                    {
                        tRemText = tRemText.Remove(tRemText.Length - 1);
                    }

                    // 文字列の形式エラーを確認
                    if (!m_ErrChk.IsStringFormat(tKeyName, tRemText, Language))
                    {
                        // A rejected paste keeps the existing text and selects all of it.
                        SelectAll();
                        return;
                    }
                }
                else
                {
                    // MaxLength値はSetting画面から設定を行う事
                    if (MaxLength > 0 && tRemText.Length > MaxLength)
                    {
                        // The character limit here is the control's MaxLength, and the excess is
                        // cut from the end.
                        tRemText = tRemText.Remove(MaxLength);
                    }

                    //入力値のチェック
                    if (!string.IsNullOrEmpty(m_InputMask))
                    {
                        // This exact mask is a character class listing forbidden characters, so
                        // for this mask a match rejects the paste; every other mask works the
                        // other way round and must match.
                        if (m_InputMask == "[/\\\\:;*?\"<>|]")
                        {
                            // 禁止文字を含む場合は不可
                            if (System.Text.RegularExpressions.Regex.IsMatch(tRemText, m_InputMask))
                            {
                                SelectAll();
                                return;
                            }
                        }
                        else
                        {
                            // IsMatch is unanchored, so the mask only needs to match part of the
                            // text unless it carries its own anchors.
                            if (!System.Text.RegularExpressions.Regex.IsMatch(tRemText, m_InputMask))
                            {
                                SelectAll();
                                return;
                            }
                        }
                    }
                }

                Text = tRemText;
                // The caret returns to the insertion point, before the pasted text.
                SelectionStart = intSelpos;
            }
            catch
            {
                throw;
            }
        }

        #region - ShortKey( Shift+Insert, Ctrl+V ) -

        /// <summary>ショートカットキー通過制御</summary>
        /// <param name="msg">メッセージ</param>
        /// <param name="keyData">キー</param>
        /// <returns>なし</returns>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Ctrl+V and Shift+Insert go to SelectedPaste instead of the built-in paste, so the
            // limits and format checks above always apply. Ctrl+Shift+V also matches.
            if (((keyData & Keys.Control) == Keys.Control) && (keyData & Keys.KeyCode) == Keys.V ||
                ((keyData & Keys.Shift) == Keys.Shift) && (keyData & Keys.KeyCode) == Keys.Insert
            )
            {
                SelectedPaste();
                // The key is always consumed, even when nothing was pasted.
                return true;
            }
            else
            {
                return base.ProcessCmdKey(ref msg, keyData);
            }
        }

        #endregion
    }
}
