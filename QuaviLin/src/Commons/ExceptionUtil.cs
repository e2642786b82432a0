/*
 * Handles unhandled Windows Forms thread exceptions. Each one is logged, then shown in a dialog
 * with its type, message and stack trace and Abort, Retry and Ignore buttons. Only Abort ends the
 * application; Retry and Ignore both return and let the message loop continue. If logging or the
 * dialog itself throws, a fixed fatal message is shown, the second exception is logged and the
 * application exits.
 */
using DravoDex.Net.Application;
using System;
using System.Threading;
using System.Windows.Forms;

namespace QuaviLin.Commons
{
    /// <summary> 例外処理をひとまとめ かつ 同一規格で出力してくれるクラス </summary>
    public static class ExceptionUtil
    {
        #region|=== Public

        /// <summary>
        /// OnThreadExceptionにて呼ばれるメソッド ログに例外を記録し、画面にメッセージを出します。
        /// </summary>
        /// <param name="sender">元イベント</param>
        /// <param name="t">ThreadExceptionEventArgs</param>
        public static void Application_ThreadException(object sender, ThreadExceptionEventArgs t)
        {
            try
            {
                AppCommon.Logger.Error(t.Exception, t.Exception.Message);

                // Blocks until the user picks a button, and the result decides whether the
                // application keeps running.
                var result = ShowThreadExceptionDialog("Windows Forms Error", t.Exception);

                // Abortを押すとApplication.Exitで終了してくれます。
                if (result == DialogResult.Abort)
                {
                    System.Windows.Forms.Application.Exit();
                }
            }
            catch(Exception ex)
            {
                // Shown before logging, so the user sees the fatal notice even if logging fails
                // again.
                MessageBox.Show("Fatal Windows Forms Error"
                  , "Fatal Windows Forms Error"
                  , MessageBoxButtons.OK
                  , MessageBoxIcon.Stop);
                AppCommon.Logger.Error(ex, ex.Message);
                System.Windows.Forms.Application.Exit();
            }
        }

        #endregion

        #region|=== PrivateMethod

        /// <summary>
        /// 例外の内容をダイアログに表示します
        /// </summary>
        /// <param name="title">ダイアログのタイトル</param>
        /// <param name="e">表示する例外</param>
        /// <returns>押されたボタン</returns>
        private static DialogResult ShowThreadExceptionDialog(string title, Exception e)
        {
            return MessageBox.Show(e.GetType().Name + ": " + e.Message +
                                   "\n\nStack Trace:\n" + e.StackTrace,
                                   title, MessageBoxButtons.AbortRetryIgnore, MessageBoxIcon.Error);
        }

        #endregion
    }
}
