/*
 * Fixed-size, centred dialog base with a light yellow background, capped at 1500 by 600. Unless
 * IsOutputDispName is false, it logs the bracketed part of its title on open and close. While it
 * owns a modal form it marks pressed keys as input keys, and it refuses window moves when
 * IsMovable is false. It also offers a waiting dialog owned by itself, and static helpers that put
 * text in a message label and grow and centre a form around it.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;

using DravoDex.Net.Application;

using SupportTool.Commons;
using SupportTool.Ixg.Commons.Extension;
using System.Threading.Tasks;
using NLog;

namespace SupportTool.Forms
{
    public class DialogDisplay : DravoDex.WinForms.Controls.FormBase
    {
        /// <summary>
        /// 汎用ダイアログメッセージ表示ラベル名称
        /// </summary>
        public const string MESSAGE_LABEL_CONTROL_NAME = "lblDialogDisplayMessage";

        /// <summary>
        /// Margin in pixels kept on each side of the message label when MessageUpdate sizes the
        /// form.
        /// </summary>
        private const int _DIALOG_PADDING = 10;

        private Form _loadingForm;
        private Task _showLoadingFormTask;

        public void ShowLoadingForm(string msg, string title)
        {
            _loadingForm = SSCommon.CreateShowDialog(msg, title);
            // Owned by this dialog, so the waiting dialog stays above it; await CloseLoadingForm
            // later to close it and wait for ShowDialog to return.
            _showLoadingFormTask = _loadingForm.ShowDialogAsync(this);
        }

        public async Task CloseLoadingForm()
        {
            if (_loadingForm != null)
            {
                _loadingForm.Close();
                _loadingForm.Dispose();
            }

            if (_showLoadingFormTask != null)
            {
                await _showLoadingFormTask;
            }
        }

        /// <summary>
        /// タイトルドラッグによるダイアログ移動の許可を判定する
        /// </summary>
        public bool IsMovable
        {
            get; set;
        } = true;

        /// <summary>
        /// 画面を開閉した際に画面名のログを出力するか？
        /// </summary>
        public bool IsOutputDispName
        {
            get; set;
        } = true;

        public DialogDisplay()
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = false;
            MinimizeBox = false;

            BackColor = Color.LightYellow;
            MaximumSize = new Size(1500, 600);

            //子画面が表示されている場合に、キー操作を無効にする
            PreviewKeyDown += new PreviewKeyDownEventHandler(SizeableDialogDisplay_PreviewKeyDown);
            // ロード
            Load += DialogDisplay_Load;

            // クローズ
            FormClosed += DialogDisplay_FormClosed;
        }

        /// <summary>
        /// 画面を開いた際のログを出力
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DialogDisplay_Load(object? sender, EventArgs e)
        {
            if (!IsOutputDispName)
            {
                return;
            }
            AppCommon.Logger.Debug("Name=[" + Name + "],Node=[" + GetDisplayName() + "]: Open screen");
        }

        /// <summary>
        /// 画面を閉じた際のログを出力
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DialogDisplay_FormClosed(object? sender, FormClosedEventArgs e)
        {
            if (!IsOutputDispName)
            {
                return;
            }
            AppCommon.Logger.Debug("Name=[" + Name + "],Node=[" + GetDisplayName() + "]: Close screen");
        }

        /// <summary>
        /// ダイアログのkeydownイベント
        /// </summary>
        private void SizeableDialogDisplay_PreviewKeyDown(object? sender, PreviewKeyDownEventArgs e)
        {
            if (OwnedForms.Any(x => x.Modal))
            {
                AppCommon.Logger.Trace("A key was pressed in the caller's window of the dialog, but the operation is disabled.");
                // Only modal owned forms count; marking the key as an input key keeps this form
                // from handling it as a dialog or navigation key.
                e.IsInputKey = true;
            }
        }

        /// <summary>
        /// 画面タイトル（ノード名を除いた名称）を取得
        /// </summary>
        /// <returns>画面タイトル（ノード名を除いた名称）</returns>
        private string GetDisplayName()
        {
            string DispNodeName = Text;

            // タイトルにノード名があるか
            if (DispNodeName.Contains(" - [")) // 先頭半角スペースを付加して抽出に渡す
            {
                // Takes the text between the last " - [" and the last "]", e.g. "Settings -
                // [NodeA]" gives "NodeA"; a title without " - [" is returned whole.
                int StartPos = DispNodeName.LastIndexOf(" - [") + " - [".Length;
                int EndPos = DispNodeName.LastIndexOf("]");
                DispNodeName = DispNodeName.Substring(StartPos, EndPos - StartPos);
            }

            return DispNodeName;
        }

        //---------------------待機画面表示 start------------------------------
        public static void MessageUpdate(string message)
        {
            // Looks only among the direct child controls of the global message form; when that
            // form is null or has no Label named lbl1, nothing happens.
            if (SSCommon.g_MsgForm?.Controls.Find("lbl1", false).FirstOrDefault() is not Label msgLbl) return;

            MessageUpdate(SSCommon.g_MsgForm, msgLbl, message);
        }

        public static void MessageUpdate(Form form, Label label, string message)
        {
            label.Text = message;

            // Client width is compared with the label plus padding on both sides; the form only
            // ever grows here, never shrinks.
            if (form.ClientSize.Width < (label.Width + _DIALOG_PADDING * 2))
            {
                // ラベルが収まる幅に拡張
                form.Width = (label.Width + _DIALOG_PADDING * 2) + (form.Width - form.ClientSize.Width);
            }

            // Centres the label in the client area: with Width 326, client width 310 and a
            // 290-pixel label, Left = (326 - 290 - 16) / 2 = 10.
            label.Left = (form.Width - label.Width - (form.Width - form.ClientSize.Width)) / 2;

            if (form.ClientSize.Height < (label.Height + _DIALOG_PADDING * 2))
            {
                // ラベルが収まる高さに拡張
                form.Height = (label.Height + _DIALOG_PADDING * 2) + (form.Height - form.ClientSize.Height);
            }

            // Same centring for height, with the difference between Height and ClientSize.Height
            // standing for the border and caption.
            label.Top = (form.Height - label.Height - (form.Height - form.ClientSize.Height)) / 2;
        }

        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, Flags = System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
        protected override void WndProc(ref Message m)
        {
            // 0x0112 is WM_SYSCOMMAND and 0xF010 is SC_MOVE; the low four bits of WParam are
            // masked off because Windows uses them internally. Returning before base.WndProc stops
            // both title-bar dragging and the system menu's Move command.
            if (IsMovable == false && m.Msg == 0x0112)
            {
                if ((m.WParam.ToInt64() & 0xFFF0) == 0xF010)
                {
                    m.Result = IntPtr.Zero;
                    return;
                }
            }

            base.WndProc(ref m);
        }
    }

}
