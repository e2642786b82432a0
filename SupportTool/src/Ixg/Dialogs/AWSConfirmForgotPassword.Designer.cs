using static SupportTool.Ixg.Controls.ControlExtensions;
using static SupportTool.Ixg.Controls.InputCheckItemExtensions;

namespace SupportTool.Ixg.Dialogs
{
    partial class AWSConfirmForgotPassword
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.txtAWS_CHG_PASS_PASS2 = new System.Windows.Forms.TextBox();
            this.lblAWS_CHG_PASS_PASS2 = new System.Windows.Forms.Label();
            this.btnAWS_CHG_PASS_CANCEL = new QuaviLin.Controls.IxButton();
            this.btnAWS_CHG_PASS_CHANGE = new QuaviLin.Controls.IxButton();
            this.txtAWS_CHG_PASS_PASS1 = new System.Windows.Forms.TextBox();
            this.txtAWS_CHG_PASS_CODE = new System.Windows.Forms.TextBox();
            this.lblAWS_CHG_PASS_CODE = new System.Windows.Forms.Label();
            this.lblAWS_CHG_PASS_PASS1 = new System.Windows.Forms.Label();
            this.lblAWS_CHG_PASS_DESC = new System.Windows.Forms.Label();
            this.lblAWS_CHG_PASS_PASS_DESC = new System.Windows.Forms.Label();
            this.lblAWS_CHG_PASS_TITLE = new QuaviLin.Controls.BorderLabel();
            this.SuspendLayout();
            // 
            // txtAWS_CHG_PASS_PASS2
            // 
            this.txtAWS_CHG_PASS_PASS2.Font = new System.Drawing.Font("Meiryo UI", 9F);
            this.txtAWS_CHG_PASS_PASS2.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtAWS_CHG_PASS_PASS2.Location = new System.Drawing.Point(15, 299);
            this.txtAWS_CHG_PASS_PASS2.MaxLength = 22;
            this.txtAWS_CHG_PASS_PASS2.Name = "txtAWS_CHG_PASS_PASS2";
            this.txtAWS_CHG_PASS_PASS2.Size = new System.Drawing.Size(431, 23);
            this.txtAWS_CHG_PASS_PASS2.TabIndex = 3;
            // 
            // lblAWS_CHG_PASS_PASS2
            // 
            this.lblAWS_CHG_PASS_PASS2.AutoSize = true;
            this.lblAWS_CHG_PASS_PASS2.Font = new System.Drawing.Font("Meiryo UI", 9F);
            this.lblAWS_CHG_PASS_PASS2.Location = new System.Drawing.Point(12, 281);
            this.lblAWS_CHG_PASS_PASS2.Name = "lblAWS_CHG_PASS_PASS2";
            this.lblAWS_CHG_PASS_PASS2.Size = new System.Drawing.Size(142, 15);
            this.lblAWS_CHG_PASS_PASS2.TabIndex = 13;
            this.lblAWS_CHG_PASS_PASS2.Text = "新しいパスワード(再入力)★";
            // 
            // btnAWS_CHG_PASS_CANCEL
            // 
            this.btnAWS_CHG_PASS_CANCEL.Location = new System.Drawing.Point(350, 337);
            this.btnAWS_CHG_PASS_CANCEL.Name = "btnAWS_CHG_PASS_CANCEL";
            this.btnAWS_CHG_PASS_CANCEL.Size = new System.Drawing.Size(98, 35);
            this.btnAWS_CHG_PASS_CANCEL.TabIndex = 5;
            this.btnAWS_CHG_PASS_CANCEL.Text = "キャンセル★";
            this.btnAWS_CHG_PASS_CANCEL.UseVisualStyleBackColor = true;
            // 
            // btnAWS_CHG_PASS_CHANGE
            // 
            this.btnAWS_CHG_PASS_CHANGE.Location = new System.Drawing.Point(145, 337);
            this.btnAWS_CHG_PASS_CHANGE.Name = "btnAWS_CHG_PASS_CHANGE";
            this.btnAWS_CHG_PASS_CHANGE.Size = new System.Drawing.Size(199, 35);
            this.btnAWS_CHG_PASS_CHANGE.TabIndex = 4;
            this.btnAWS_CHG_PASS_CHANGE.Text = "パスワード変更★";
            this.btnAWS_CHG_PASS_CHANGE.UseVisualStyleBackColor = true;
            // 
            // txtAWS_CHG_PASS_PASS1
            // 
            this.txtAWS_CHG_PASS_PASS1.Font = new System.Drawing.Font("Meiryo UI", 9F);
            this.txtAWS_CHG_PASS_PASS1.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtAWS_CHG_PASS_PASS1.Location = new System.Drawing.Point(15, 191);
            this.txtAWS_CHG_PASS_PASS1.MaxLength = 22;
            this.txtAWS_CHG_PASS_PASS1.Name = "txtAWS_CHG_PASS_PASS1";
            this.txtAWS_CHG_PASS_PASS1.Size = new System.Drawing.Size(431, 23);
            this.txtAWS_CHG_PASS_PASS1.TabIndex = 2;
            // 
            // txtAWS_CHG_PASS_CODE
            // 
            this.txtAWS_CHG_PASS_CODE.Font = new System.Drawing.Font("Meiryo UI", 9F);
            this.txtAWS_CHG_PASS_CODE.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtAWS_CHG_PASS_CODE.Location = new System.Drawing.Point(15, 132);
            this.txtAWS_CHG_PASS_CODE.MaxLength = 22;
            this.txtAWS_CHG_PASS_CODE.Name = "txtAWS_CHG_PASS_CODE";
            this.txtAWS_CHG_PASS_CODE.Size = new System.Drawing.Size(431, 23);
            this.txtAWS_CHG_PASS_CODE.TabIndex = 1;
            // 
            // lblAWS_CHG_PASS_CODE
            // 
            this.lblAWS_CHG_PASS_CODE.AutoSize = true;
            this.lblAWS_CHG_PASS_CODE.Font = new System.Drawing.Font("Meiryo UI", 9F);
            this.lblAWS_CHG_PASS_CODE.Location = new System.Drawing.Point(12, 114);
            this.lblAWS_CHG_PASS_CODE.Name = "lblAWS_CHG_PASS_CODE";
            this.lblAWS_CHG_PASS_CODE.Size = new System.Drawing.Size(69, 15);
            this.lblAWS_CHG_PASS_CODE.TabIndex = 5;
            this.lblAWS_CHG_PASS_CODE.Text = "認証コード★";
            // 
            // lblAWS_CHG_PASS_PASS1
            // 
            this.lblAWS_CHG_PASS_PASS1.AutoSize = true;
            this.lblAWS_CHG_PASS_PASS1.Font = new System.Drawing.Font("Meiryo UI", 9F);
            this.lblAWS_CHG_PASS_PASS1.Location = new System.Drawing.Point(12, 173);
            this.lblAWS_CHG_PASS_PASS1.Name = "lblAWS_CHG_PASS_PASS1";
            this.lblAWS_CHG_PASS_PASS1.Size = new System.Drawing.Size(96, 15);
            this.lblAWS_CHG_PASS_PASS1.TabIndex = 6;
            this.lblAWS_CHG_PASS_PASS1.Text = "新しいパスワード★";
            // 
            // lblAWS_CHG_PASS_DESC
            // 
            this.lblAWS_CHG_PASS_DESC.Font = new System.Drawing.Font("Meiryo UI", 9F);
            this.lblAWS_CHG_PASS_DESC.Location = new System.Drawing.Point(12, 82);
            this.lblAWS_CHG_PASS_DESC.Name = "lblAWS_CHG_PASS_DESC";
            this.lblAWS_CHG_PASS_DESC.Size = new System.Drawing.Size(434, 32);
            this.lblAWS_CHG_PASS_DESC.TabIndex = 7;
            this.lblAWS_CHG_PASS_DESC.Text = "認証コードと新しいパスワードを入力してください。★";
            // 
            // lblAWS_CHG_PASS_PASS_DESC
            // 
            this.lblAWS_CHG_PASS_PASS_DESC.Font = new System.Drawing.Font("Meiryo UI", 9F);
            this.lblAWS_CHG_PASS_PASS_DESC.Location = new System.Drawing.Point(12, 219);
            this.lblAWS_CHG_PASS_PASS_DESC.Name = "lblAWS_CHG_PASS_PASS_DESC";
            this.lblAWS_CHG_PASS_PASS_DESC.Size = new System.Drawing.Size(434, 58);
            this.lblAWS_CHG_PASS_PASS_DESC.TabIndex = 12;
            this.lblAWS_CHG_PASS_PASS_DESC.Text = "8文字以上で大文字、小文字、数字を含むようにしてください。★";
            // 
            // lblAWS_CHG_PASS_TITLE
            // 
            this.lblAWS_CHG_PASS_TITLE.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblAWS_CHG_PASS_TITLE.Location = new System.Drawing.Point(13, 14);
            this.lblAWS_CHG_PASS_TITLE.Name = "lblAWS_CHG_PASS_TITLE";
            this.lblAWS_CHG_PASS_TITLE.Size = new System.Drawing.Size(433, 50);
            this.lblAWS_CHG_PASS_TITLE.TabIndex = 15;
            this.lblAWS_CHG_PASS_TITLE.Text = "モバイル連携サーバー パスワード変更";
            this.lblAWS_CHG_PASS_TITLE.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // AWSConfirmForgotPassword
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(458, 393);
            this.Controls.Add(this.lblAWS_CHG_PASS_TITLE);
            this.Controls.Add(this.txtAWS_CHG_PASS_PASS2);
            this.Controls.Add(this.lblAWS_CHG_PASS_PASS2);
            this.Controls.Add(this.btnAWS_CHG_PASS_CANCEL);
            this.Controls.Add(this.btnAWS_CHG_PASS_CHANGE);
            this.Controls.Add(this.txtAWS_CHG_PASS_PASS1);
            this.Controls.Add(this.txtAWS_CHG_PASS_CODE);
            this.Controls.Add(this.lblAWS_CHG_PASS_CODE);
            this.Controls.Add(this.lblAWS_CHG_PASS_PASS1);
            this.Controls.Add(this.lblAWS_CHG_PASS_DESC);
            this.Controls.Add(this.lblAWS_CHG_PASS_PASS_DESC);
            this.Name = "AWSConfirmForgotPassword";
            this.Text = "AWSConfirmForgotPassword";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox txtAWS_CHG_PASS_PASS2;
        private System.Windows.Forms.Label lblAWS_CHG_PASS_PASS2;
        private QuaviLin.Controls.IxButton btnAWS_CHG_PASS_CANCEL;
        private QuaviLin.Controls.IxButton btnAWS_CHG_PASS_CHANGE;
        private System.Windows.Forms.TextBox txtAWS_CHG_PASS_PASS1;
        private System.Windows.Forms.TextBox txtAWS_CHG_PASS_CODE;
        private System.Windows.Forms.Label lblAWS_CHG_PASS_CODE;
        private System.Windows.Forms.Label lblAWS_CHG_PASS_PASS1;
        private System.Windows.Forms.Label lblAWS_CHG_PASS_DESC;
        private System.Windows.Forms.Label lblAWS_CHG_PASS_PASS_DESC;
        private QuaviLin.Controls.BorderLabel lblAWS_CHG_PASS_TITLE;
    }
}
