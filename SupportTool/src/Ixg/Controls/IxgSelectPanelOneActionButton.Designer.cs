namespace SupportTool.Ixg.Controls
{
    partial class IxgSelectPanelOneActionButton
    {
        /// <summary> 
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナで生成されたコード

        /// <summary> 
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.btn1 = new QuaviLin.Controls.IxButton();
            this.SuspendLayout();
            //
            // btn1
            //
            this.btn1.Location = new System.Drawing.Point(26, 24);
            this.btn1.Name = "btn1";
            this.btn1.Size = new System.Drawing.Size(207, 23);
            this.btn1.TabIndex = 6;
            this.btn1.Text = "button1";
            this.btn1.UseVisualStyleBackColor = true;
            //
            // IxgSelectPanelOneActionButton
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btn1);
            this.Name = "IxgSelectPanelOneActionButton";
            this.Size = new System.Drawing.Size(703, 101);
            this.ResumeLayout(false);

        }

        #endregion

        private QuaviLin.Controls.IxButton btn1;
    }
}
