/*
 * Shows a modal dialog where the user enters an ID and an activation code, then sends both to an
 * `AWSServerClient` activation call. The constructor builds the designer controls first, then
 * applies fonts, label text and the caption, wires the handlers, and finally prefills the ID. If
 * the ID is prefilled, the form moves focus to the code box when it activates. On success the
 * dialog result becomes OK and a completion message appears. Any exception closes the loading
 * form, is logged and is shown as an error.
 */
using DravoDex.Net.Application;
using SupportTool.Commons;
using SupportTool.Forms;
using SupportTool.Ixg.Commons.Network;
using SupportTool.Ixg.Controls;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace SupportTool.Ixg.Dialogs
{
    public class AWSAccountActivate : DialogDisplay
    {
        #region ==========フィールド==========

        private System.ComponentModel.IContainer components = null;
        private Label lblAWS_ACTIVATE_DESC;
        private Label lblAWS_ACTIVATE_CODE;
        private TextBox txtAWS_ACTIVATE_ID;
        private TextBox txtAWS_ACTIVATE_CODE;
        private Label lblAWS_ACTIVATE_ID;
        private QuaviLin.Controls.IxButton btnAWS_ACTIVATE_CANCEL;
        private QuaviLin.Controls.IxButton btnAWS_ACTIVATE_ACTIVATE;
        private QuaviLin.Controls.BorderLabel lblAWS_ACTIVATE_TITLE;

        #endregion ==========フィールド==========

        #region ==========コンストラクタ==========

        /// <summary>
        /// The ID is assigned last because the text box exists only after `InitializeComponent`.
        /// The default empty string leaves the box blank, so `Form_Activated` does not move focus.
        /// </summary>
        public AWSAccountActivate(string userID = "")
        {
            InitializeComponent();
            InitializeControls();
            SetEventHandlers();
            this.txtAWS_ACTIVATE_ID.Text = userID;
        }

        #endregion ==========コンストラクタ==========

        #region ==========メソッド==========

        #region 初期化

        private void InitializeControls()
        {
            // Replaces the Font scaling mode the designer set, so changing the form font on the
            // next lines does not rescale the controls.
            this.AutoScaleMode = AutoScaleMode.None;

            this.StartPosition = FormStartPosition.CenterParent;
            this.Font = new Font(SSCommon.g_DefaultFont, 9);

            this.FontInit();

            this.InitializeControlsLabel();

            this.Text = SSConstLanguage.LanguageData.CmnMainCaption + " - [" + SSConstLanguage.LanguageData.Get("AWS_ACTIVATE_TITLE") + "]";
        }

        private void SetEventHandlers()
        {
            this.btnAWS_ACTIVATE_ACTIVATE.Click += new EventHandler(this.btnActivate_Click);
            this.btnAWS_ACTIVATE_CANCEL.Click += new EventHandler(this.btnCancel_Click);

            this.Activated += new EventHandler(this.Form_Activated);
        }

        #endregion 初期化

        #region 認証ボタン押下

        /// <summary>
        /// An async void handler has no caller to catch its exceptions, so every failure is handled
        /// in the catch below.
        /// </summary>
        private async void btnActivate_Click(object sender, EventArgs e)
        {
            try
            {
                string errorMsg = "";
                if (!this.IsInputValid(ref errorMsg))
                {
                    SSCommon.MessageError(errorMsg);
                    return;
                }

                // The loading form opens only after validation passes, so the early return needs
                // no close.
                this.ShowLoadingForm(MessageCommon.MsgTrans, MessageCommon.MsgTrans);

                var client = new AWSServerClient();
                await client.ActivateAsync(this.txtAWS_ACTIVATE_ID.Text, this.txtAWS_ACTIVATE_CODE.Text);

                // Set before the loading form closes; the modal dialog closes with OK once the
                // handler yields back to the message loop.
                this.DialogResult = DialogResult.OK;

                await this.CloseLoadingForm();

                SSCommon.MessageComplete(SSConstLanguage.LanguageData.Get("MSG_AWS_ID_VERIFIED"));
            }
            catch (Exception ex)
            {
                // The dialog stays open here, so the user can correct the input and press the
                // button again.
                await this.CloseLoadingForm();
                AppCommon.Logger.Error(ex);
                SSCommon.MessageError(ex.Message);
            }
        }

        /// <summary>
        /// Collects label and text box pairs in order and keeps only the first item the check
        /// reports. Since the ID is added first, both boxes failing focuses the ID box and returns
        /// its message.
        /// </summary>
        private bool IsInputValid(ref string errorMsg)
        {
            List<InputCheckItem> checkCtrls = new List<InputCheckItem>();
            checkCtrls.Add(this.lblAWS_ACTIVATE_ID, this.txtAWS_ACTIVATE_ID);
            checkCtrls.Add(this.lblAWS_ACTIVATE_CODE, this.txtAWS_ACTIVATE_CODE);

            InputCheckItem inputCheckItem = this.ControlsInputCheck(checkCtrls)?.FirstOrDefault();
            if (inputCheckItem != null)
            {
                inputCheckItem.InputControl.Focus();
                errorMsg = inputCheckItem.ErrorMessage;
                return false;
            }
            return true;
        }

        #endregion 認証ボタン押下

        #region 中止ボタン押下

        // 中止ボタン押下
        private void btnCancel_Click(object sernder, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        #endregion 中止ボタン押下

        #region フォームイベント

        // フォームアクティブ化
        private void Form_Activated(object sender, EventArgs e)
        {
            // Activated fires each time the form regains focus, so a prefilled ID sends the cursor
            // to the code box every time.
            if (this.txtAWS_ACTIVATE_ID.Text != "")
            {
                this.txtAWS_ACTIVATE_CODE.Focus();
            }
        }

        #endregion フォームイベント

        #endregion ==========メソッド==========

        #region ==========デザイナ==========

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The tab order runs ID box, code box, activate button, cancel button, through TabIndex 1
        /// to 4.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblAWS_ACTIVATE_DESC = new Label();
            this.lblAWS_ACTIVATE_CODE = new Label();
            this.txtAWS_ACTIVATE_ID = new TextBox();
            this.txtAWS_ACTIVATE_CODE = new TextBox();
            this.lblAWS_ACTIVATE_ID = new Label();
            this.btnAWS_ACTIVATE_CANCEL = new QuaviLin.Controls.IxButton();
            this.btnAWS_ACTIVATE_ACTIVATE = new QuaviLin.Controls.IxButton();
            this.lblAWS_ACTIVATE_TITLE = new QuaviLin.Controls.BorderLabel();
            this.SuspendLayout();
            // 
            // lblAWS_ACTIVATE_DESC
            // 
            this.lblAWS_ACTIVATE_DESC.Font = new Font("Meiryo UI", 9F);
            this.lblAWS_ACTIVATE_DESC.Location = new Point(12, 84);
            this.lblAWS_ACTIVATE_DESC.Name = "lblAWS_ACTIVATE_DESC";
            this.lblAWS_ACTIVATE_DESC.Size = new Size(411, 32);
            this.lblAWS_ACTIVATE_DESC.TabIndex = 0;
            this.lblAWS_ACTIVATE_DESC.Text = "施工者IDとアクティベーションコードを入力してください。★";
            // 
            // lblAWS_ACTIVATE_CODE
            // 
            this.lblAWS_ACTIVATE_CODE.AutoSize = true;
            this.lblAWS_ACTIVATE_CODE.Font = new Font("Meiryo UI", 9F);
            this.lblAWS_ACTIVATE_CODE.Location = new Point(12, 184);
            this.lblAWS_ACTIVATE_CODE.Name = "lblAWS_ACTIVATE_CODE";
            this.lblAWS_ACTIVATE_CODE.Size = new Size(123, 15);
            this.lblAWS_ACTIVATE_CODE.TabIndex = 0;
            this.lblAWS_ACTIVATE_CODE.Text = "アクティベーションコード★";
            // 
            // txtAWS_ACTIVATE_ID
            // 
            this.txtAWS_ACTIVATE_ID.Font = new Font("Meiryo UI", 9F);
            this.txtAWS_ACTIVATE_ID.ImeMode = ImeMode.Disable;
            this.txtAWS_ACTIVATE_ID.Location = new Point(15, 143);
            this.txtAWS_ACTIVATE_ID.Name = "txtAWS_ACTIVATE_ID";
            this.txtAWS_ACTIVATE_ID.Size = new Size(432, 23);
            this.txtAWS_ACTIVATE_ID.TabIndex = 1;
            // 
            // txtAWS_ACTIVATE_CODE
            // 
            this.txtAWS_ACTIVATE_CODE.Font = new Font("Meiryo UI", 9F);
            this.txtAWS_ACTIVATE_CODE.ImeMode = ImeMode.Disable;
            this.txtAWS_ACTIVATE_CODE.Location = new Point(15, 202);
            this.txtAWS_ACTIVATE_CODE.Name = "txtAWS_ACTIVATE_CODE";
            this.txtAWS_ACTIVATE_CODE.Size = new Size(432, 23);
            this.txtAWS_ACTIVATE_CODE.TabIndex = 2;
            // 
            // lblAWS_ACTIVATE_ID
            // 
            this.lblAWS_ACTIVATE_ID.AutoSize = true;
            this.lblAWS_ACTIVATE_ID.Font = new Font("Meiryo UI", 9F);
            this.lblAWS_ACTIVATE_ID.Location = new Point(12, 125);
            this.lblAWS_ACTIVATE_ID.Name = "lblAWS_ACTIVATE_ID";
            this.lblAWS_ACTIVATE_ID.Size = new Size(69, 15);
            this.lblAWS_ACTIVATE_ID.TabIndex = 0;
            this.lblAWS_ACTIVATE_ID.Text = "施工者ID★";
            // 
            // btnAWS_ACTIVATE_CANCEL
            // 
            this.btnAWS_ACTIVATE_CANCEL.Location = new Point(350, 245);
            this.btnAWS_ACTIVATE_CANCEL.Name = "btnAWS_ACTIVATE_CANCEL";
            this.btnAWS_ACTIVATE_CANCEL.Size = new Size(98, 35);
            this.btnAWS_ACTIVATE_CANCEL.TabIndex = 4;
            this.btnAWS_ACTIVATE_CANCEL.Text = "キャンセル★";
            this.btnAWS_ACTIVATE_CANCEL.UseVisualStyleBackColor = true;
            // 
            // btnAWS_ACTIVATE_ACTIVATE
            // 
            this.btnAWS_ACTIVATE_ACTIVATE.Location = new Point(246, 245);
            this.btnAWS_ACTIVATE_ACTIVATE.Name = "btnAWS_ACTIVATE_ACTIVATE";
            this.btnAWS_ACTIVATE_ACTIVATE.Size = new Size(98, 35);
            this.btnAWS_ACTIVATE_ACTIVATE.TabIndex = 3;
            this.btnAWS_ACTIVATE_ACTIVATE.Text = "認証★";
            this.btnAWS_ACTIVATE_ACTIVATE.UseVisualStyleBackColor = true;
            // 
            // lblAWS_ACTIVATE_TITLE
            // 
            this.lblAWS_ACTIVATE_TITLE.Font = new Font("MS UI Gothic", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
            this.lblAWS_ACTIVATE_TITLE.Location = new Point(14, 15);
            this.lblAWS_ACTIVATE_TITLE.Name = "lblAWS_ACTIVATE_TITLE";
            this.lblAWS_ACTIVATE_TITLE.Size = new Size(432, 50);
            this.lblAWS_ACTIVATE_TITLE.TabIndex = 11;
            this.lblAWS_ACTIVATE_TITLE.Text = "アクティベーション";
            this.lblAWS_ACTIVATE_TITLE.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // AWSAccountActivate
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(459, 299);
            this.Controls.Add(this.lblAWS_ACTIVATE_TITLE);
            this.Controls.Add(this.btnAWS_ACTIVATE_CANCEL);
            this.Controls.Add(this.btnAWS_ACTIVATE_ACTIVATE);
            this.Controls.Add(this.txtAWS_ACTIVATE_CODE);
            this.Controls.Add(this.txtAWS_ACTIVATE_ID);
            this.Controls.Add(this.lblAWS_ACTIVATE_ID);
            this.Controls.Add(this.lblAWS_ACTIVATE_CODE);
            this.Controls.Add(this.lblAWS_ACTIVATE_DESC);
            this.Name = "AWSAccountActivate";
            this.Text = "AWSAccountActivate";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion ==========デザイナ==========
    }
}
