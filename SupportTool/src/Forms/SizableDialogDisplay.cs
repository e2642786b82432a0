/*
 * Resizable, centred dialog base with a light yellow background that always logs the bracketed
 * part of its title on open and close, and marks pressed keys as input keys while it owns a modal
 * form. Its main helper shows the global cancel-count dialog modally while a caller's asynchronous
 * work runs on the thread pool. It links that dialog's button to a cancellation token and rethrows
 * any failure from the work once the dialog has closed. _DialogMessageUpdate lets that work change
 * the dialog's detail text while it runs.
 */
using System;
using System.Linq;
using System.Diagnostics;
using System.Drawing;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

using DravoDex.Net.Application;

using SupportTool.Commons;

namespace SupportTool.Forms
{
    public class SizableDialogDisplay : DravoDex.WinForms.Controls.FormBase
    {
        public SizableDialogDisplay()
        {
            FormBorderStyle = FormBorderStyle.Sizable;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = false;
            MinimizeBox = false;

            BackColor = Color.LightYellow;

            //子画面が表示されている場合に、キー操作を無効にする
            PreviewKeyDown += new PreviewKeyDownEventHandler(SizeableDialogDisplay_PreviewKeyDown);
            // ロード
            Load += SizeableDialogDisplay_Load;

            // クローズ
            FormClosed += SizeableDialogDisplay_FormClosed;
        }

        /// <summary>
        /// 画面を開いた際のログを出力
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SizeableDialogDisplay_Load(object? sender, EventArgs e)
        {
            AppCommon.Logger.Debug("Name=[" + Name + "],Node=[" + GetDisplayName() + "]: Open screen");
        }

        /// <summary>
        /// 画面を閉じた際のログを出力
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SizeableDialogDisplay_FormClosed(object? sender, FormClosedEventArgs e)
        {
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
                int StartPos = DispNodeName.LastIndexOf(" - [") + " - [".Length;
                int EndPos = DispNodeName.LastIndexOf("]");
                DispNodeName = DispNodeName.Substring(StartPos, EndPos - StartPos);
            }

            return DispNodeName;
        }

        //---------------------待機画面表示 start------------------------------

        /// <summary>
        /// カウント表示・キャンセル可能な非同期処理実行
        /// </summary>
        /// <param name="title">タイトル。</param>
        /// <param name="message">メッセージ。</param>
        /// <param name="messageDetail">メッセージ詳細。</param>
        /// <param name="asyncTask">非同期処理。</param>
        /// <param name="cancellationTokenSource">キャンセルトークン発行元。</param>
        /// <param name="owner">ダイアログのオーナーウィンドウ。省略時は自身。</param>
        protected DialogResult _CancelableCountDialogAsyncAction(string title, string message, string messageDetail, Func<CancellationToken, Task> asyncTask, CancellationTokenSource cancellationTokenSource, IWin32Window? owner = null)
        {
            //更新表示画面表示
            SSCommon.g_MsgForm = SSCommon.CreateCancelCountDialog(title, message, messageDetail);//dialogを開く
            AppCommon.Logger.Debug("CancelCountDialog: CREATE");

            // Cancellation is signalled by the button becoming disabled, not by a click event; the
            // handler expects the dialog to hold a control named btn1 of type IxButton.
            SSCommon.g_MsgForm.Controls["btn1"].EnabledChanged += (sender, _) =>
            {
                if (((QuaviLin.Controls.IxButton)sender).Enabled == false)
                {
                    cancellationTokenSource.Cancel();
                    AppCommon.Logger.Debug("CancelCountDialog: CANCEL Click");
                }
            };

            // Written by the worker task and read only after ShowDialog returns, so the caller
            // sees the failure on its own thread.
            Exception? actionException = null;


            // The work starts only when the dialog loads, so it never runs before the dialog is
            // shown; this handler must be attached before the ShowDialog call below.
            SSCommon.g_MsgForm.Load += (_, __) =>
            {
                AppCommon.Logger.Debug("CancelCountDialog: LOAD");
                Task.Run(async () =>
                {
                    try
                    {
                        await asyncTask.Invoke(cancellationTokenSource.Token);
                    }
                    catch (OperationCanceledException e)
                    {
                        // Cancellation is logged at debug level and other failures at error level,
                        // but both are kept and rethrown after the dialog closes.
                        AppCommon.Logger.Debug(e);
                        actionException = e;
                    }
                    catch (Exception e)
                    {
                        AppCommon.Logger.Error(e);
                        actionException = e;
                    }
                    finally
                    {
                        // Runs in finally so SSCommon.CheckMsgForm is marshalled onto this form's
                        // UI thread however the work ended.
                        Invoke(new Action(SSCommon.CheckMsgForm));
                    }
                });
            };

            // Invoke runs ShowDialog on this form's UI thread and blocks the caller until the
            // dialog closes; the owner defaults to this form.
            var ret = (DialogResult)Invoke(new Func<DialogResult>(() =>
            {
                return SSCommon.g_MsgForm.ShowDialog(owner ?? this);
            }));
            AppCommon.Logger.Debug($"CancelCountDialog: CLOSED[{ret}]");

            if (actionException != null)
            {
                throw actionException;
            }

            return ret;
        }

        protected void _DialogMessageUpdate(string messageDetail)
        {
            // Requires the cancel-count dialog to exist; the update is marshalled onto that
            // dialog's thread, so the worker task can call it and blocks until FormChg finishes.
            SSCommon.g_MsgForm!.Invoke(new Action(() =>
            {
                SSCommon.FormChg(messageDetail);
            }));
        }
    }
}
