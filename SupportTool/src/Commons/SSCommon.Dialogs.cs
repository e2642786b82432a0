/*
 * Shows the program's message boxes and wait dialogs, and holds helpers for form text and grid
 * selection. Every message box uses the caption from the current language data, and the error
 * messages are also logged. Wait dialogs are built in code by _CreateWaitDialog. MsgForm and
 * MsgFormCnt run one on the calling thread's own message loop through _RunWaitForm, which
 * publishes it in g_MsgForm. MsgDialogEnd closes it from any thread, setting g_EndFormFlag and the
 * form's Tag so the FormClosing guard lets that close through. The cancel dialogs reset
 * g_isProcessCancel, which their Cancel button then sets.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

using C1.Win.C1FlexGrid;
using DravoDex.Net.Application;
using QuaviLin.Controls;
using SupportTool.ConfigFiles;

namespace SupportTool.Commons
{
    public static partial class SSCommon
    {
        #region メッセージ
        /// <summary>
        /// The message methods in this region share this helper and so share one caption. The
        /// MessageConfirm overload that picks a default button calls MessageBox directly with the
        /// same caption.
        /// </summary>
        private static DialogResult _Message(string strMessage, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(strMessage, SSConstLanguage.LanguageData.CmnMessageCaption, buttons, icon);
        }

        public static void MessageError(string strMessage)
        {
            // The error is logged before the modal box is shown, so the log entry exists while the
            // box waits for the user.
            AppCommon.Logger.Error(strMessage);
            _Message(strMessage, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>例外をログに出力し表示する</summary>
        public static void MessageError(string strClassName, string strMethodName, Exception ex)
        {
            // The log gets the whole exception with "Class::Method" as context, while the user
            // sees only ex.Message.
            AppCommon.Logger.Error(ex, strClassName + "::" + strMethodName);
            _Message(ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static void MessageError(Exception ex, string strName)
        {
            // The method name is passed empty, so the log context reads "strName::".
            MessageError(strName, string.Empty, ex);
        }

        public static void MessageWarning(string strMessage)
        {
            _Message(strMessage, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        public static void MessageComplete(string strMessage)
        {
            _Message(strMessage, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public static DialogResult MessageConfirm(string strMessage)
        {
            return _Message(strMessage, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
        }

        /// <summary>OK/キャンセルの確認。bCancelのときはキャンセルを既定のボタンにする</summary>
        public static DialogResult MessageConfirm(string strMessage, bool bCancel)
        {
            // In OKCancel, Button2 is Cancel, so with bCancel a bare Enter press cancels.
            return MessageBox.Show(strMessage, SSConstLanguage.LanguageData.CmnMessageCaption, MessageBoxButtons.OKCancel, MessageBoxIcon.Question, bCancel ? MessageBoxDefaultButton.Button2 : MessageBoxDefaultButton.Button1);
        }

        /// <summary>はい/いいえの確認。bWarningのときは警告アイコン</summary>
        public static DialogResult MessageQuestion(string strMessage, bool bWarning = false, MessageBoxButtons buttons = MessageBoxButtons.YesNo)
        {
            return _Message(strMessage, buttons, bWarning ? MessageBoxIcon.Warning : MessageBoxIcon.Question);
        }

        public static DialogResult MessageRetry(string strMessage)
        {
            // The Abort, Retry or Ignore result is returned for the caller to act on.
            return _Message(strMessage, MessageBoxButtons.AbortRetryIgnore, MessageBoxIcon.Error);
        }
        #endregion

        #region 待機画面
        /// <summary>表示中の待機画面</summary>
        public static Form g_MsgForm = null;
        /// <summary>待機画面を閉じる指示(ユーザーによる閉じる操作と区別する)</summary>
        public static bool g_EndFormFlag = false;

        public delegate void CountDialogDelegate(string strMessage);
        public delegate void ThreadDialogEndDelegate(Thread thread);

        public enum THREAD_STATUS { STOP, RUN, CLOSE_REQUEST, CLOSE }
        public static THREAD_STATUS ThreadStatus = THREAD_STATUS.STOP;

        /// <summary>一覧の表示切替ボタン</summary>
        public enum SelectButton { Disp, Next, Prev, Schedule }

        /// <summary>待機画面。表示中に破棄されたときは閉じて、表示が終わってから破棄する</summary>
        private class WaitDialog : Form
        {
            /// <summary>
            /// Marks a dispose that was put off because the dialog was still modal. DestroyHandle
            /// checks it to finish the dispose once ShowDialog has ended.
            /// </summary>
            private bool _disposeAfterShow;

            // Under Mono a modal dialog disposed while shown never ends its loop and leaves the other forms disabled
            protected override void Dispose(bool disposing)
            {
                // The dispose is only deferred for a managed dispose of a modally shown dialog on
                // Mono, detected by the Mono.Runtime type. Every other case disposes at once.
                if (disposing && Modal && Type.GetType("Mono.Runtime") != null)
                {
                    // The first deferred call sets Cancel and hides the form, which ends the modal
                    // loop. Any later Dispose during the wait does nothing more.
                    if (!_disposeAfterShow)
                    {
                        _disposeAfterShow = true;
                        DialogResult = DialogResult.Cancel;
                        Hide();
                    }
                    return;
                }
                base.Dispose(disposing);
            }

            // ShowDialog destroys the handle when its loop has ended
            protected override void DestroyHandle()
            {
                base.DestroyHandle();
                // Modal is false once ShowDialog has returned, so the deferred Dispose runs only
                // after the loop. Clearing the flag first means the handle destruction during that
                // Dispose does not start it again.
                if (_disposeAfterShow && !Modal)
                {
                    _disposeAfterShow = false;
                    Dispose();
                }
            }
        }

        /// <summary>
        /// 待機画面を作る(lbl1:メッセージ, lbl2:詳細, lbl3:件数, btn1:中止)
        /// </summary>
        private static Form _CreateWaitDialog(string strTitle, string strMessage, string strDetail, string strCount, bool bCancel)
        {
            var form = new WaitDialog
            {
                Text = strTitle,
                FormBorderStyle = FormBorderStyle.FixedDialog,
                StartPosition = FormStartPosition.CenterScreen,
                ControlBox = false,
                MaximizeBox = false,
                MinimizeBox = false,
                ShowInTaskbar = false,
                BackColor = Color.LightYellow,
                ClientSize = new Size(360, 80),
                Font = FontCreate(),
            };
            // Labels stack down from y=20, 24 px apart, and a null text is skipped. With only a
            // message and a count, lbl1 is at 20, lbl3 is at 44, and top ends at 68.
            int top = 20;
            foreach (var item in new[] { new[] { "lbl1", strMessage }, new[] { "lbl2", strDetail }, new[] { "lbl3", strCount } })
            {
                if (item[1] == null) continue;
                form.Controls.Add(new Label { Name = item[0], Text = item[1], AutoSize = true, Location = new Point(20, top) });
                top += 24;
            }
            if (bCancel)
            {
                // x=140 with width 80 centres the button in the 360 px minimum width, since
                // 140+40=180.
                var btn = new IxButton { Name = "btn1", Text = SSConstLanguage.LanguageData.DlgCommonBtnCancel, Location = new Point(140, top + 4), Size = new Size(80, 26) };
                // 中止は押したボタンを無効にして伝える
                btn.Click += (s, e) => { g_isProcessCancel = true; btn.Enabled = false; };
                form.Controls.Add(btn);
                top += 34;
            }
            // Width is at least 360, or the widest label plus 40 for a 20 px margin on each side.
            // Height is the last top plus 16: 68 gives 84, and with the button 68+34 gives 118.
            form.ClientSize = new Size(Math.Max(360, form.Controls.OfType<Label>().Select(x => x.PreferredWidth + 40).DefaultIfEmpty(0).Max()), top + 16);
            return form;
        }

        public static Form CreateShowDialog(string strMessage, string strTitle)
        {
            // Its callers find the message label by DialogDisplay's name for it.
            var form = _CreateWaitDialog(strTitle, strMessage, null, null, false);
            // strMessage must not be null here, otherwise no lbl1 exists and the lookup returns
            // null.
            form.Controls["lbl1"].Name = Forms.DialogDisplay.MESSAGE_LABEL_CONTROL_NAME;
            return form;
        }

        public static Form CreateTransferringDialog(string strMessage)
        {
            return _CreateWaitDialog(MessageCommon.MsgTrans, strMessage, null, null, false);
        }

        public static Form CreateCountDialog(string strTitle, string strMessage, string strCount)
        {
            return _CreateWaitDialog(strTitle, strMessage, null, strCount, false);
        }

        public static Form CreateCancelDialog(string strMessage, string strTitle, string strDetail)
        {
            // The flag is reset before the dialog is built, so a cancel left over from an earlier
            // dialog is not seen.
            g_isProcessCancel = false;
            return _CreateWaitDialog(strTitle, strMessage, strDetail, null, true);
        }

        public static Form CreateCancelCountDialog(string strTitle, string strMessage, string strDetail)
        {
            g_isProcessCancel = false;
            // strDetail goes into the count label lbl3, not lbl2, so FormChg updates this text.
            return _CreateWaitDialog(strTitle, strMessage, null, strDetail, true);
        }

        /// <summary>待機画面の件数表示を変える(UIスレッドで呼ぶ)</summary>
        public static void FormChg(string strMessage)
        {
            // lbl3 is preferred with lbl1 as the fallback, so a dialog without a count shows the
            // new text as its message. Nothing happens when no wait dialog is open.
            var label = g_MsgForm?.Controls.Find("lbl3", false).FirstOrDefault() as Label ?? g_MsgForm?.Controls.Find("lbl1", false).FirstOrDefault() as Label;
            if (label != null)
            {
                Forms.DialogDisplay.MessageUpdate(g_MsgForm, label, strMessage);
            }
        }

        /// <summary>待機画面のメッセージ表示を変える(UIスレッドで呼ぶ)</summary>
        public static void CountFormChg(string strMessage)
        {
            Forms.DialogDisplay.MessageUpdate(strMessage);
        }

        /// <summary>待機画面を閉じる(UIスレッドで呼ぶ)</summary>
        public static void ThreadDialogEnd(Thread thread)
        {
            MsgDialogEnd();
        }

        /// <summary>処理を終えた待機画面を閉じる</summary>
        public static void CheckMsgForm()
        {
            MsgDialogEnd();
        }

        /// <summary>待機画面を閉じる。画面を持つスレッドで閉じる</summary>
        public static void MsgDialogEnd()
        {
            // The global is taken and cleared first, so a repeated call finds null and returns.
            Form form = g_MsgForm;
            g_MsgForm = null;
            if (form == null || form.IsDisposed) return;
            // Tag stays set after g_EndFormFlag is reset, so the guard in _RunWaitForm still lets
            // this form close later.
            form.Tag = true;
            g_EndFormFlag = true;
            try
            {
                // Invoke blocks until Close has run on the form's own thread, so the finally
                // resets the flag only after the close.
                if (form.InvokeRequired) form.Invoke(new Action(form.Close));
                else form.Close();
            }
            finally
            {
                g_EndFormFlag = false;
            }
        }

        /// <summary>待機画面をこのスレッドで表示する(引数:{タイトル, メッセージ})</summary>
        public static void MsgForm(object param)
        {
            // param must be an object[]. Missing elements come through ElementAtOrDefault as null.
            var args = (object[])param;
            _RunWaitForm(() => _CreateWaitDialog(TryParseString(args.ElementAtOrDefault(0)), TryParseString(args.ElementAtOrDefault(1)), null, null, false));
        }

        /// <summary>件数付きの待機画面をこのスレッドで表示する(引数:{タイトル, メッセージ, 件数})</summary>
        public static void MsgFormCnt(object param)
        {
            var args = (object[])param;
            _RunWaitForm(() => CreateCountDialog(TryParseString(args.ElementAtOrDefault(0)), TryParseString(args.ElementAtOrDefault(1)), TryParseString(args.ElementAtOrDefault(2))));
        }

        private static void _RunWaitForm(Func<Form> create)
        {
            // The flag is reset even on Mono, where no form is made and g_MsgForm keeps its
            // earlier value.
            g_EndFormFlag = false;
            // Mono's X11 driver hangs when a second thread runs windows, and making one there races the UI thread in libgdiplus: no form there
            if (Type.GetType("Mono.Runtime") != null) return;
            // The form is published before its loop starts so MsgDialogEnd can find it.
            Form form = g_MsgForm = create();
            // 処理側が閉じるまで閉じさせない
            form.FormClosing += (s, e) => { if (e.CloseReason == CloseReason.UserClosing && !g_EndFormFlag && form.Tag == null) e.Cancel = true; };
            try
            {
                // Application.Run gives this thread its own message loop until the form closes.
                Application.Run(form);
            }
            catch (ThreadAbortException)
            {
                // ResetAbort cancels the abort, so the thread returns normally after disposing the
                // form instead of having the exception raised again.
                Thread.ResetAbort();
            }
            finally
            {
                form.Dispose();
            }
        }
        #endregion

        #region 画面
        /// <summary>
        /// コントロール名(接頭辞3文字+キー名)のキー名に対応する文言をTextに入れる。子コントロールも対象(入力欄は除く)
        /// </summary>
        public static void SetControlText(Control.ControlCollection controls, string strFormName)
        {
            foreach (Control control in controls)
            {
                // Only names with an upper-case letter after a three-letter prefix qualify:
                // "lblTitle" gives the key "Title". Text and combo boxes keep their content.
                if (control.Name.Length > 3 && char.IsUpper(control.Name[3]) && !(control is TextBoxBase) && !(control is ComboBox))
                {
                    string key = control.Name.Substring(3);
                    string text = SSConstLanguage.LanguageData.Get(key);
                    // The design text stays unless Get returns non-empty text that differs from
                    // the key itself.
                    if (!string.IsNullOrEmpty(text) && text != key)
                    {
                        control.Text = text;
                    }
                }
                if (control.HasChildren)
                {
                    SetControlText(control.Controls, strFormName);
                }
            }
        }

        /// <summary>ファイル選択画面を表示する</summary>
        public static DialogResult DispOpenFileDialog(string strTitle, string strFilter, string strInitialDirectory, ref string strFileName, bool bCheckFileExists, string strDefaultExt = "")
        {
            using (var dialog = new OpenFileDialog { Title = strTitle, Filter = strFilter, InitialDirectory = strInitialDirectory, CheckFileExists = bCheckFileExists, DefaultExt = strDefaultExt, RestoreDirectory = true })
            {
                DialogResult result = dialog.ShowDialog();
                // strFileName is left as it was when the dialog is cancelled.
                if (result == DialogResult.OK) strFileName = dialog.FileName;
                return result;
            }
        }

        /// <summary>選択列(チェック)のある行が1つ以上あるか。なければ警告、あれば確認する</summary>
        public static bool chkGridSelect(C1FlexGrid grid, int iSelectCol, string strMessage, string strConfirm)
        {
            // Only data rows below the fixed rows are scanned. Math.Max keeps the count from going
            // negative when the grid has fewer rows than fixed rows.
            bool selected = Enumerable.Range(grid.Rows.Fixed, Math.Max(0, grid.Rows.Count - grid.Rows.Fixed)).Any(i => TryParseBoolean(grid.GetData(i, iSelectCol)));
            if (!selected)
            {
                MessageWarning(strMessage);
                return false;
            }
            // With no confirmation text, true is returned as soon as one row is selected.
            return string.IsNullOrEmpty(strConfirm) || MessageConfirm(strConfirm) == DialogResult.OK;
        }

        /// <summary>種別列がstrKindの行(空は全行)の選択列を一括設定する</summary>
        public static void btnAllSet(C1FlexGrid grid, string strKind, bool bCheck, int iSelectCol, int iKindCol)
        {
            for (int i = grid.Rows.Fixed; i < grid.Rows.Count; i++)
            {
                // The all-devices label matches every row, just as an empty kind does.
                if (string.IsNullOrEmpty(strKind) || strKind == SSConstLanguage.LanguageData.CmnAllDevice || TryParseString(grid.GetData(i, iKindCol)) == strKind)
                {
                    grid.SetData(i, iSelectCol, bCheck);
                }
            }
        }

        /// <summary>番号のある行のうち種別が一致する行の選択列を一括設定する</summary>
        public static void btnAllSetAsso(C1FlexGrid grid, string strKind, bool bCheck, int iSelectCol, int iNumberCol, int iKindCol)
        {
            for (int i = grid.Rows.Fixed; i < grid.Rows.Count; i++)
            {
                // Rows with an empty number cell are never changed.
                if (string.IsNullOrEmpty(TryParseString(grid.GetData(i, iNumberCol)))) continue;
                if (string.IsNullOrEmpty(strKind) || strKind == SSConstLanguage.LanguageData.CmnAllDevice || TryParseString(grid.GetData(i, iKindCol)) == strKind)
                {
                    grid.SetData(i, iSelectCol, bCheck);
                }
            }
        }

        /// <summary>ラジオ列(画像がON)の行番号。無ければ-1</summary>
        public static int getGridRadioRow(C1FlexGrid grid, int iCol)
        {
            for (int i = grid.Rows.Fixed; i < grid.Rows.Count; i++)
            {
                // The images are compared by their Tag as text with g_ImgOn's Tag, and the first
                // matching row wins.
                if (grid.GetCellImage(i, iCol) is Image img && TryParseString(img.Tag) == TryParseString(g_ImgOn?.Tag)) return i;
            }
            return -1;
        }

        /// <summary>現在行の先頭列にカーソルを合わせる</summary>
        public static void SetRowGridCursor(C1FlexGrid grid)
        {
            // Nothing moves while the current row is a fixed row.
            if (grid.Row >= grid.Rows.Fixed) grid.Select(grid.Row, grid.Cols.Fixed, true);
        }

        /// <summary>必須項目の見出しに色を付ける</summary>
        public static void RequiredChangeColor(string strKeyName, string strColName, C1FlexGrid grid)
        {
            if (!grid.Cols.Contains(strColName) || !MainDataList.InputStyle.ContainsKey(strKeyName)) return;
            if (MainDataList.InputStyle[strKeyName].InputRequired)
            {
                int col = grid.Cols[strColName].Index;
                // Every fixed row of the column is coloured. Math.Max keeps the range at row 0
                // when there are no fixed rows.
                grid.GetCellRange(0, col, Math.Max(0, grid.Rows.Fixed - 1), col).StyleNew.ForeColor = Color.Red;
            }
        }
        #endregion
    }
}
