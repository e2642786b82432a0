/*
 * A text box built on BaseTextBoxNoEdit that raises the shared SSCommon.g_EditFlag when its text
 * changes, provided m_KeyName is non-empty and SSCommon.g_ControlUpdateValue is true. It also
 * normalises line breaks in any text assigned through Text to CR LF. A failure while subscribing
 * is shown through SSCommon.MessageError and rethrown; a failure in the handler is shown but not
 * rethrown.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Windows.Forms;

using SupportTool.Commons;

namespace SupportTool.Ixg.Controls
{
    /// <summary>
    /// テキストボックスクラス（独自拡張）
    /// </summary>
    [SuppressMessage("StyleCop.CSharp.NamingRules", "SA1313:パラメーター名をキャメル型の大文字で始まるように変更します", Justification = "C1コンポーネント用のため必須とする")]
    public class IxgTextBox : SupportTool.Controls.BaseTextBoxNoEdit
    {
        #region "メンバ"
        /// <summary>
        /// Designer container, released in Dispose when present.
        /// </summary>
        private System.ComponentModel.IContainer components;
        #endregion

        #region "コンストラクタ／デストラクタ"
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public IxgTextBox() : base()
        {
            this.InitializeEvent();
        }
        #endregion

        #region "イベント設定処理"
        /// <summary>
        /// イベント設定処理
        /// </summary>
        private void InitializeEvent()
        {
            try
            {
                // The box subscribes to its own TextChanged, so every instance reports edits
                // without the hosting form wiring anything.
                this.TextChanged += this.BaseTextBox_TextChanged;
            }
            catch (Exception e)
            {
                SSCommon.MessageError(GetType().Name, MethodBase.GetCurrentMethod().Name, e);
                throw;
            }
        }

        [SuppressMessage("Style", "IDE0060:未使用のパラメーターを削除します", Justification = "<保留中>")]
        private void BaseTextBox_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // A box whose m_KeyName is null or empty never raises the edit flag.
                if (string.IsNullOrEmpty(this.m_KeyName))
                {
                    return;
                }

                // While g_ControlUpdateValue is false, text changes leave g_EditFlag untouched.
                if (!SSCommon.g_ControlUpdateValue)
                {
                    return;
                }

                SSCommon.g_EditFlag = true;
            }
            catch (Exception e2)
            {
                // Not rethrown, so an error is reported without propagating out of the event
                // raise.
                SSCommon.MessageError(GetType().Name, MethodBase.GetCurrentMethod().Name, e2);
            }
        }
        #endregion

        #region "オーバーライド処理"
        /// <summary>
        /// テキスト設定／取得
        /// </summary>
        public override string Text
        {
            get
            {
                return base.Text;
            }

            set
            {
                // Each LF becomes CR LF, then doubled CRs collapse, so text that already had CR LF
                // is not doubled; e.g. "a\r\nb\nc" becomes "a\r\r\nb\r\nc" and then "a\r\nb\r\nc".
                // A null value stays null.
                string text = value?.Replace("\n", "\r\n").Replace("\r\r", "\r");
                base.Text = text;
            }
        }
        #endregion

        #region "Designerのコード"
        /// <summary>
        /// コンテナを使用する場合、Disposeメソッドをオーバーライドしてコンポーネントのリストをクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合は true。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion
    }
}
