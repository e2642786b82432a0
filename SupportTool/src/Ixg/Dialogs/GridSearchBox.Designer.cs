namespace SupportTool.Ixg.Dialogs
{
    partial class GridSearchBox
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GridSearchBox));
            this.txtlDLG_SEARCH_TEXT = new SupportTool.Controls.BaseTextBoxNoEdit();
            this.lblDLG_SEARCH_TEXT = new System.Windows.Forms.Label();
            this.btnDLG_SEARCH_SEARCH = new QuaviLin.Controls.IxButton();
            this.btnDLG_SEARCH_CLOSE = new QuaviLin.Controls.IxButton();
            this.SuspendLayout();
            // 
            // txtlDLG_SEARCH_TEXT
            // 
            this.txtlDLG_SEARCH_TEXT.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtlDLG_SEARCH_TEXT.InputMask = "";
            this.txtlDLG_SEARCH_TEXT.KeyName = "";
            this.txtlDLG_SEARCH_TEXT.Language = null;
            this.txtlDLG_SEARCH_TEXT.Location = new System.Drawing.Point(16, 40);
            this.txtlDLG_SEARCH_TEXT.Name = "txtlDLG_SEARCH_TEXT";
            this.txtlDLG_SEARCH_TEXT.Size = new System.Drawing.Size(326, 23);
            this.txtlDLG_SEARCH_TEXT.TabIndex = 0;
            // 
            // lblDLG_SEARCH_TEXT
            // 
            this.lblDLG_SEARCH_TEXT.AutoSize = true;
            this.lblDLG_SEARCH_TEXT.BackColor = System.Drawing.Color.LightYellow;
            this.lblDLG_SEARCH_TEXT.Location = new System.Drawing.Point(16, 16);
            this.lblDLG_SEARCH_TEXT.Name = "lblDLG_SEARCH_TEXT";
            this.lblDLG_SEARCH_TEXT.Size = new System.Drawing.Size(86, 15);
            this.lblDLG_SEARCH_TEXT.TabIndex = 197;
            this.lblDLG_SEARCH_TEXT.Text = "検索する文字列";
            // 
            // btnDLG_SEARCH_SEARCH
            // 
            this.btnDLG_SEARCH_SEARCH.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDLG_SEARCH_SEARCH.BackColor = System.Drawing.Color.Transparent;
            this.btnDLG_SEARCH_SEARCH.Location = new System.Drawing.Point(86, 77);
            this.btnDLG_SEARCH_SEARCH.Name = "btnDLG_SEARCH_SEARCH";
            this.btnDLG_SEARCH_SEARCH.Size = new System.Drawing.Size(125, 39);
            this.btnDLG_SEARCH_SEARCH.TabIndex = 21;
            this.btnDLG_SEARCH_SEARCH.Text = "btnDLG_SEARCH_SEARCH";
            this.btnDLG_SEARCH_SEARCH.UseVisualStyleBackColor = true;
            // 
            // btnDLG_SEARCH_CLOSE
            // 
            this.btnDLG_SEARCH_CLOSE.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDLG_SEARCH_CLOSE.BackColor = System.Drawing.Color.Transparent;
            this.btnDLG_SEARCH_CLOSE.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnDLG_SEARCH_CLOSE.Location = new System.Drawing.Point(217, 77);
            this.btnDLG_SEARCH_CLOSE.Name = "btnDLG_SEARCH_CLOSE";
            this.btnDLG_SEARCH_CLOSE.Size = new System.Drawing.Size(125, 39);
            this.btnDLG_SEARCH_CLOSE.TabIndex = 22;
            this.btnDLG_SEARCH_CLOSE.Text = "btnDLG_SEARCH_CLOSE";
            this.btnDLG_SEARCH_CLOSE.UseVisualStyleBackColor = true;
            // 
            // GridSearchBox
            // 
            this.AcceptButton = this.btnDLG_SEARCH_SEARCH;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoScroll = true;
            this.CancelButton = this.btnDLG_SEARCH_CLOSE;
            this.ClientSize = new System.Drawing.Size(364, 135);
            this.Controls.Add(this.btnDLG_SEARCH_CLOSE);
            this.Controls.Add(this.btnDLG_SEARCH_SEARCH);
            this.Controls.Add(this.txtlDLG_SEARCH_TEXT);
            this.Controls.Add(this.lblDLG_SEARCH_TEXT);
            this.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "GridSearchBox";
            this.Text = "Search text box";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private SupportTool.Controls.BaseTextBoxNoEdit txtlDLG_SEARCH_TEXT;
        private System.Windows.Forms.Label lblDLG_SEARCH_TEXT;
        private QuaviLin.Controls.IxButton btnDLG_SEARCH_SEARCH;
        private QuaviLin.Controls.IxButton btnDLG_SEARCH_CLOSE;
    }
}
