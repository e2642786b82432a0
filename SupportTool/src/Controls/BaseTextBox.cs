/*
 * A WinForms TextBox that ties its length limit and input checks to an item key looked up in
 * MainDataList.InputStyle. Setting KeyName sets MaxLength, and the constructors then wire key,
 * validation, text-change and focus handlers and a copy/paste context menu. Typed characters are
 * filtered per key through ErrChkCommon. Every paste path (Ctrl+V, Shift+Insert or the menu) goes
 * through SelectedPaste, which trims and format-checks the whole resulting text before applying
 * it. The handlers share global state in SSCommon: g_ControlUpdateValue switches checking off
 * while values are set by code, and g_EditFlag is raised when the text differs from the stored
 * terminal data.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using SupportTool.Commons;
using SupportTool.ConfigFiles;

namespace SupportTool.Controls
{
    /// <summary>
    ///     下位クラスのMothの配線や文字列判定を制御する
    ///     テキストボックスクラス
    ///     KeyDataと項目判定を使用しなければ、入力制限を過剰に掛ける必要はない
    /// </summary>
    public class BaseTextBox : TextBox
    {
        /// <summary>項目のキー名称</summary>
        /// <value>項目のキー名称</value>
        [Category("データ"), Description("項目のキー名称")]
        public string KeyName
        {
            get { return m_KeyName; }
            set
            {
                // The field is stored first and MaxLength is recalculated on every assignment, so
                // a later change of key also replaces any limit set by hand or in the designer.
                m_KeyName = value;

                // テキスト長さ制御
                if (!string.IsNullOrEmpty(m_KeyName))
                {
                    // Only a configured limit of 0 or more is applied; -1 counts as no limit and
                    // falls to the default, so a style with MaxLength 20 caps typing at 20
                    // characters while a style with -1 allows 32767.
                    if (MainDataList.InputStyle.ContainsKey(m_KeyName) &&
                        MainDataList.InputStyle[m_KeyName].MaxLength > -1)
                    {
                        MaxLength = MainDataList.InputStyle[m_KeyName].MaxLength;
                    }
                    else
                    {
                        // 32767 is the TextBox default limit, so keys without a usable style
                        // behave like a plain TextBox.
                        MaxLength = 32767;
                    }
                }
                else
                {
                    MaxLength = 32767;
                }
            }
        }

        /// <summary>正規表現</summary>
        /// <value>正規表現万一デフォルト以外使用する場合</value>
        public string InputMask
        {
            // The mask is only read by SelectedPaste, and only for keys that have no InputStyle
            // entry; an empty mask skips the pattern check there.
            get { return m_InputMask; }
            set { m_InputMask = value; }
        }

        #region - メンバ変数一括 -

        /// <summary>項目のキー名称</summary>
        private string m_KeyName = string.Empty;

        /// <summary>正規表現</summary>
        private string m_InputMask = string.Empty;

        /// <summary>入力値チェック管理</summary>
        private ErrChkCommon m_ErrChk = new ErrChkCommon();

        #endregion

        #region - コンストラクタ／イベント -

        /// <summary>コンストラクタ</summary>
        /// <returns>なし</returns>
        /// <param name="tstrKeyName">項目のキー名称</param>
        public BaseTextBox(string tstrKeyName)
        {
            try
            {
                // Assigning KeyName here applies the key's length limit at construction time.
                KeyName = tstrKeyName;

                InitializeEvent();

                InitializeContextMenu();
            }
            catch (Exception er)
            {
                // If InitializeEvent throws, InitializeContextMenu is skipped; the error is
                // reported and swallowed, and the control is still created.
                SSCommon.MessageError(GetType().Name, MethodBase.GetCurrentMethod().Name, er);
            }
        }

        /// <summary>コンストラクタ</summary>
        /// <returns>なし</returns>
        /// <remarks>使用上、好ましくないが、キー名称の無いデータを連想する処理では、指定が無くコントロールされていなくてもよい</remarks>
        public BaseTextBox()
        {
            try
            {
                // KeyName stays empty until assigned, so the key-based length limit applies only
                // after it is set.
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
                // Only the constructors call this method, so each handler is attached once per
                // control.
                KeyPress += TextBoxBase_KeyPress;
                KeyDown += TextBoxBase_KeyDown;
                Validating += TextBoxBase_Validating;
                TextChanged += BaseTextBox_TextChanged;
                LostFocus += BaseTextBox_LostFocus;
            }
            catch (Exception er)
            {
                SSCommon.MessageError(GetType().Name, MethodBase.GetCurrentMethod().Name, er);
                // The error is reported here and rethrown, so the calling constructor's catch also
                // handles it and skips the context menu setup.
                throw;
            }
        }

        /// <summary>コンテキストメニュー初期化</summary>
        /// <returns>なし</returns>
        public void InitializeContextMenu()
        {
            try
            {
                // A new menu is built and assigned on each call, replacing any previous
                // ContextMenuStrip.
                var tContMenStrip = new ContextMenuStrip();
                tContMenStrip.Items.Add(SSConstLanguage.LanguageData.ContextCopy, SSCommon.g_ImgCopy);
                tContMenStrip.Items.Add(SSConstLanguage.LanguageData.ContextPaste, SSCommon.g_ImgPaste);
                // Items are addressed by index, so the Add order above fixes index 0 as copy and
                // index 1 as paste; both reuse the same SelectedCopy and SelectedPaste as the
                // keyboard paths.
                tContMenStrip.Items[0].Click += (sender, e) => { SelectedCopy(); };
                tContMenStrip.Items[1].Click += (sender, e) => { SelectedPaste(); };
                ContextMenuStrip = tContMenStrip;
            }
            catch (Exception er)
            {
                SSCommon.MessageError(GetType().Name, MethodBase.GetCurrentMethod().Name, er);
                throw;
            }
        }

        /// <summary>入力チェック</summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント引数</param>
        /// <returns>なし</returns>
        private void TextBoxBase_Validating(object sender, CancelEventArgs e)
        {
            try
            {
                // 初期値設定時チェック抑制
                if (!SSCommon.g_ControlUpdateValue)
                {
                    // The flag is false while values are set by code (LostFocus also clears it
                    // around its own rewrite), so no edit is recorded then.
                    return;
                }

                // 入力制約項目以外は、チェック処理を抑制
                if (!MainDataList.InputStyle.ContainsKey(m_KeyName))
                {
                    // Only keys with an InputStyle entry are compared here; TextChanged below
                    // covers any non-empty key.
                    return;
                }

                // 基本データ存在チェック
                if (!MainDataList.TerminalBaseList.ContainsKey(SSCommon.g_TerminalNumber))
                {
                    // Without a terminal-base record for the current g_TerminalNumber there is
                    // nothing to compare against.
                    return;
                }

                var tTermBase = MainDataList.TerminalBaseList[SSCommon.g_TerminalNumber];
                var tTerminal = MainDataList.TerminalList;

                string tstrValue = string.Empty;
                // The stored value comes from the terminal-base data first and falls back to
                // TerminalList only when the base record lacks the key; TerminalList may be null.
                if (tTermBase.TerminalData.ContainsKey(m_KeyName))
                {
                    tstrValue = SSCommon.TBDataListRead(tTermBase, m_KeyName);
                }
                else if (tTerminal != null && tTerminal.TerminalData.ContainsKey(m_KeyName))
                {
                    tstrValue = SSCommon.TDataListRead(tTerminal, m_KeyName);
                }
                else
                {
                    // A key found in neither source is not tracked for edits.
                    return;
                }

                // 入力値が異なれば編集済みとする
                if (tstrValue != Text)
                {
                    // The flag is only raised here, never cleared, and Validating is never
                    // cancelled, so focus always moves on whatever the value.
                    SSCommon.g_EditFlag = true;
                }
            }
            catch (Exception er)
            {
                SSCommon.MessageError(GetType().Name, MethodBase.GetCurrentMethod().Name, er);
            }
        }

        /// <summary>TextChanged</summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント引数</param>
        /// <returns>なし</returns>
        private void BaseTextBox_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // 初期値設定時チェック抑制
                if (!SSCommon.g_ControlUpdateValue)
                {
                    return;
                }

                // This is the same comparison as Validating, but it runs on every text change and
                // for any non-empty key, including programmatic Text assignments made while
                // g_ControlUpdateValue is on.
                if (string.IsNullOrEmpty(m_KeyName))
                {
                    return;
                }

                // 基本データ存在チェック
                if (!MainDataList.TerminalBaseList.ContainsKey(SSCommon.g_TerminalNumber))
                {
                    return;
                }

                var tTermBase = MainDataList.TerminalBaseList[SSCommon.g_TerminalNumber];
                var tTerminal = MainDataList.TerminalList;

                string tstrValue = string.Empty;
                if (tTermBase.TerminalData.ContainsKey(m_KeyName))
                {
                    tstrValue = SSCommon.TBDataListRead(tTermBase, m_KeyName);
                }
                else if (tTerminal != null && tTerminal.TerminalData.ContainsKey(m_KeyName))
                {
                    tstrValue = SSCommon.TDataListRead(tTerminal, m_KeyName);
                }
                else
                {
                    return;
                }

                // 入力値が異なれば編集済みとする
                if (tstrValue != Text)
                {
                    // Typing a character and deleting it again still leaves the flag set, because
                    // it is raised as soon as any intermediate text differs from the stored value.
                    SSCommon.g_EditFlag = true;
                }
            }
            catch (Exception er)
            {
                SSCommon.MessageError(GetType().Name, MethodBase.GetCurrentMethod().Name, er);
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
                    if (!m_ErrChk.IsPreesKeyFormat(m_KeyName, e.KeyChar, null))
                    {
                        // Setting Handled drops the character before it reaches the text.
                        // Backspace skips this check so deletion works even where the format would
                        // reject it. The language argument is always null in this class.
                        e.Handled = true;
                        return;
                    }

                    // SMTP サーバー名の入力制御
                    // IPv4の時はコロンを入力させない
                    // IPv6で基本データ＞ソフト種別＞ リリース種別が「IX」の時はコロンを入力させない
                    if (m_KeyName == "FU_SMTP_SERVER_NAME")
                    {
                        // For this key a colon is refused when Transmission is exactly "IPv4".
                        // With any other value it is refused only when the current terminal base
                        // exists and its release type is "IX"; otherwise colons pass.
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
                                    // No return follows because this is the last step of the
                                    // handler.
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
                    // Handled blocks the default copy so only SelectedCopy writes the clipboard;
                    // with an empty selection nothing is copied and the clipboard keeps its
                    // previous content.
                    e.Handled = true;
                    SelectedCopy();
                }
                else if (e.KeyData == (Keys.X | Keys.Control))
                {
                    if (ReadOnly)
                    {
                        // On a read-only box Handled stays false, so the key falls through to the
                        // TextBox's default handling.
                        return;
                    }
                    e.Handled = true;
                    SelectedCopy();
                    // The cut is done by reassigning Text, which raises TextChanged and so can set
                    // g_EditFlag; for example "abcdef" with start 1 and length 3 becomes "aef".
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
                // Only fields whose style DataType is "UInt" are normalised on focus loss.
                if ("UInt" == tInputStyle.DataType)
                {
                    string tSrcVal = Text;

                    // At least two characters are required, so a lone "0" stays as it is while
                    // "05" or "007" go through the integer round-trip below.
                    if (2 <= tSrcVal.Length && '0' == tSrcVal[0])
                    {
                        // 値チェックが走るため、一時抑制
                        bool tFlag = SSCommon.g_ControlUpdateValue;
                        // Clearing the global flag makes the TextChanged handler return early for
                        // the assignment below, so the rewrite is not counted as an edit.
                        SSCommon.g_ControlUpdateValue = false;

                        // TextBoxから入力された0開始の数値は、Int型で扱うため、変換時0が付かない状態で取得される
                        Text = SSCommon.TryParseString(SSCommon.TryParseInt32(tSrcVal));

                        // The saved value is restored rather than forced to true, so suppression
                        // that was already active when focus was lost stays in place.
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
                    // An empty selection leaves the clipboard untouched.
                    return;
                }

                // Only the selected string is placed on the clipboard.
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
                    // Read-only boxes ignore paste entirely, although ProcessCmdKey still reports
                    // the shortcut as handled.
                    return;
                }

                IDataObject tClipdata = Clipboard.GetDataObject();
                string tClipStr = string.Empty;

                if (!tClipdata.GetDataPresent(DataFormats.Text))
                {
                    // Clipboard content without a text format, such as an image, is ignored.
                    return;
                }

                tClipStr = (string) tClipdata.GetData(DataFormats.UnicodeText);

                // 改行がある場合は、最終行の改行は除外する
                tClipStr = SSCommon.RemoveEndLineFeed(tClipStr);

                // The pasted text replaces the selection: Text "abcdef" with "cd" selected (start
                // 2, length 2) and clipboard "XY" gives "abXYef" before any limit or check is
                // applied.
                int intSelpos = SelectionStart;
                string tRemText = Text;

                tRemText = tRemText.Remove(intSelpos, SelectionLength);
                tRemText = tRemText.Insert(intSelpos, tClipStr);

                // 入力チェック対象の場合はチェックを行う
                string tKeyName = KeyName;
                // Keys with an InputStyle entry use the style's byte-based limit measured by
                // ErrChkCommon.ByteCount, not the TextBox character limit.
                if (MainDataList.InputStyle.ContainsKey(tKeyName))
                {
                    // バイトサイズをMaxに合わせて調整する
                    int tMaxLength = MainDataList.InputStyle[tKeyName].MaxLength;
                    // Characters are removed one at a time from the end of the whole combined
                    // text, not only from the pasted part, until ByteCount fits, so text after the
                    // insertion point can be lost. A limit of -1 skips trimming.
                    while (tMaxLength > -1 && m_ErrChk.ByteCount(tRemText) > tMaxLength)
                    {
                        tRemText = tRemText.Remove(tRemText.Length - 1);
                    }

                    // 文字列の形式エラーを確認
                    if (!m_ErrChk.IsStringFormat(tKeyName, tRemText, null))
                    {
                        // On a format error nothing is pasted; the existing text is kept and
                        // selected.
                        SelectAll();
                        return;
                    }
                }
                else
                {
                    // MaxLength値はSetting画面から設定を行う事
                    if (MaxLength > 0 && tRemText.Length > MaxLength)
                    {
                        // For keys without a style, the limit is the control's own MaxLength,
                        // which the KeyName setter sets to 32767 for such keys, and the excess is
                        // cut from the end.
                        tRemText = tRemText.Remove(MaxLength);
                    }

                    //入力値のチェック
                    if (!string.IsNullOrEmpty(m_InputMask))
                    {
                        // Regex.IsMatch succeeds if the mask matches anywhere in the text unless
                        // the pattern has its own anchors; no match rejects the whole paste.
                        if (!System.Text.RegularExpressions.Regex.IsMatch(tRemText, m_InputMask))
                        {
                            SelectAll();
                            return;
                        }
                    }
                }

                Text = tRemText;
                // The caret returns to where the paste began, before the inserted text rather than
                // after it.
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
            // Ctrl+V and Shift+Insert are caught before the TextBox's built-in paste runs, so
            // pasted text always goes through SelectedPaste. Extra modifiers are not excluded, so
            // Ctrl+Shift+V also matches.
            if (((keyData & Keys.Control) == Keys.Control) && (keyData & Keys.KeyCode) == Keys.V ||
                ((keyData & Keys.Shift) == Keys.Shift) && (keyData & Keys.KeyCode) == Keys.Insert
            )
            {
                SelectedPaste();
                // Returning true consumes the key even when SelectedPaste pasted nothing.
                return true;
            }
            else
            {
                // All other keys keep the default command-key processing.
                return base.ProcessCmdKey(ref msg, keyData);
            }
        }

        #endregion
    }
}
