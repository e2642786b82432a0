namespace SupportTool.Ixg.Dialogs
{
    partial class GenericSelectorButtonDialog
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GenericSelectorButtonDialog));
            this.btnDlgCommonBtnCancel = new QuaviLin.Controls.IxButton();
            this.lblMANAGEMENT_SELECT_ROOM_DIALOG_TITLE = new System.Windows.Forms.Label();
            this.rctTitle = new Microsoft.VisualBasic.PowerPacks.RectangleShape();
            this.shapeContainer1 = new Microsoft.VisualBasic.PowerPacks.ShapeContainer();
            this.SuspendLayout();
            // 
            // btnDlgCommonBtnCancel
            // 
            this.btnDlgCommonBtnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDlgCommonBtnCancel.BackColor = System.Drawing.Color.Transparent;
            this.btnDlgCommonBtnCancel.Location = new System.Drawing.Point(12, 89);
            this.btnDlgCommonBtnCancel.Name = "btnDlgCommonBtnCancel";
            this.btnDlgCommonBtnCancel.Size = new System.Drawing.Size(97, 40);
            this.btnDlgCommonBtnCancel.TabIndex = 21;
            this.btnDlgCommonBtnCancel.Text = "キャンセル";
            this.btnDlgCommonBtnCancel.UseVisualStyleBackColor = false;
            // 
            // lblMANAGEMENT_SELECT_ROOM_DIALOG_TITLE
            // 
            this.lblMANAGEMENT_SELECT_ROOM_DIALOG_TITLE.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblMANAGEMENT_SELECT_ROOM_DIALOG_TITLE.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblMANAGEMENT_SELECT_ROOM_DIALOG_TITLE.Location = new System.Drawing.Point(17, 17);
            this.lblMANAGEMENT_SELECT_ROOM_DIALOG_TITLE.Name = "lblMANAGEMENT_SELECT_ROOM_DIALOG_TITLE";
            this.lblMANAGEMENT_SELECT_ROOM_DIALOG_TITLE.Size = new System.Drawing.Size(91, 30);
            this.lblMANAGEMENT_SELECT_ROOM_DIALOG_TITLE.TabIndex = 24;
            this.lblMANAGEMENT_SELECT_ROOM_DIALOG_TITLE.Text = "部屋選択";
            this.lblMANAGEMENT_SELECT_ROOM_DIALOG_TITLE.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // rctTitle
            // 
            this.rctTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.rctTitle.BorderColor = System.Drawing.Color.DarkOrange;
            this.rctTitle.BorderWidth = 2;
            this.rctTitle.Location = new System.Drawing.Point(16, 16);
            this.rctTitle.Name = "rctTitle";
            this.rctTitle.Size = new System.Drawing.Size(93, 35);
            // 
            // shapeContainer1
            // 
            this.shapeContainer1.Location = new System.Drawing.Point(0, 0);
            this.shapeContainer1.Margin = new System.Windows.Forms.Padding(0);
            this.shapeContainer1.Name = "shapeContainer1";
            this.shapeContainer1.Shapes.AddRange(new Microsoft.VisualBasic.PowerPacks.Shape[] {
            this.rctTitle});
            this.shapeContainer1.Size = new System.Drawing.Size(122, 138);
            this.shapeContainer1.TabIndex = 25;
            this.shapeContainer1.TabStop = false;
            // 
            // GenericSelectorButtonDialog
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.LightYellow;
            this.ClientSize = new System.Drawing.Size(122, 138);
            this.Controls.Add(this.lblMANAGEMENT_SELECT_ROOM_DIALOG_TITLE);
            this.Controls.Add(this.btnDlgCommonBtnCancel);
            this.Controls.Add(this.shapeContainer1);
            this.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "GenericSelectorButtonDialog";
            this.Text = "GenericSelectorButtonDialog";
            this.ResumeLayout(false);

        }

        #endregion

        private QuaviLin.Controls.IxButton btnDlgCommonBtnCancel;
        private System.Windows.Forms.Label lblMANAGEMENT_SELECT_ROOM_DIALOG_TITLE;
        private Microsoft.VisualBasic.PowerPacks.RectangleShape rctTitle;
        private Microsoft.VisualBasic.PowerPacks.ShapeContainer shapeContainer1;
    }
}
