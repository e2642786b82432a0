/*
 * A combo box built on BaseComboBoxNoEdit that raises the shared edit flag when the user changes
 * its selection. The constructor subscribes the control to its own SelectedIndexChanged event. The
 * handler sets SSCommon.g_EditFlag to true only when KeyName is non-empty and
 * SSCommon.g_ControlUpdateValue is true. A failure while subscribing is logged, shown through
 * SSCommon.MessageError and rethrown; a failure inside the handler is logged and shown but not
 * rethrown.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;

using SupportTool.Commons;

namespace SupportTool.Ixg.Controls
{
    /// <summary>
    /// コンボボックスクラス（独自拡張）
    /// 編集可にすると後々面倒なのでサジェストのみ
    /// </summary>
    [SuppressMessage("StyleCop.CSharp.NamingRules", "SA1300:要素を大文字で始まるように変更します", Justification = "グローバル変数のため必須とする")]
    [SuppressMessage("StyleCop.CSharp.NamingRules", "SA1310:フィールド名を大文字で始まるように変更します", Justification = "グローバル変数のため必須とする")]
    [SuppressMessage("StyleCop.CSharp.NamingRules", "SA1313:パラメーター名をキャメル型の大文字で始まるように変更します", Justification = "C1コンポーネント用のため必須とする")]
    public class IxgComboBox : SupportTool.Controls.BaseComboBoxNoEdit
    {
        #region "メンバ"
        /// <summary>
        /// Designer container, assigned by InitializeComponent and released in Dispose when
        /// present.
        /// </summary>
        private System.ComponentModel.IContainer components;
        #endregion

        #region "コンストラクタ／デストラクタ"
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public IxgComboBox() : base()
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
                // The box subscribes to its own event, so every instance reports selection changes
                // without the hosting form wiring anything.
                this.SelectedIndexChanged += this._OnSelectedIndexChanged;
            }
            catch (Exception e)
            {
                DravoDex.Net.Application.AppCommon.Logger.Error<Exception>(e);
                SSCommon.MessageError(GetType().Name, MethodBase.GetCurrentMethod().Name, e);
                // Rethrown so that a failed subscription aborts construction instead of leaving a
                // box that never sets the edit flag.
                throw;
            }
        }

        /// <summary>
        /// 選択インデックス変更時処理
        /// </summary>
        private void _OnSelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // A box whose KeyName is null or empty never raises the edit flag.
                if (string.IsNullOrEmpty(this.KeyName))
                {
                    return;
                }

                // While the shared g_ControlUpdateValue switch is false, selection changes leave
                // g_EditFlag untouched.
                if (!SSCommon.g_ControlUpdateValue)
                {
                    return;
                }

                // 編集フラグをオンにする
                SSCommon.g_EditFlag = true;
            }
            catch (Exception e2)
            {
                DravoDex.Net.Application.AppCommon.Logger.Error<Exception>(e2);
                // Not rethrown, so an error here is reported but does not propagate out of the
                // event raise.
                SSCommon.MessageError(GetType().Name, MethodBase.GetCurrentMethod().Name, e2);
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
            // components is disposed only on an explicit dispose and only if it was created; base
            // disposal runs in every case.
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
