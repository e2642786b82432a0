namespace SupportTool.Ixg.Displays {
    public partial class ListServerGatewaySync : SupportTool.Ixg.Displays.IxgListBase {        
        private System.ComponentModel.IContainer components = null;

        public SupportTool.Ixg.Controls.IxgC1FlexGrid gdBase;
        private System.Windows.Forms.Label lblSERVER_GATEWAY_SYNC_OPERATION_COMMENT;
        private QuaviLin.Controls.IxButton btnSERVER_GATEWAY_SYNC_BTN_SYNC;
        private QuaviLin.Controls.IxButton btnSERVER_GATEWAY_SYNC_BTN_DELETE;
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ListServerGatewaySync));
            this.btnSERVER_GATEWAY_SYNC_BTN_DELETE = new QuaviLin.Controls.IxButton();
            this.btnSERVER_GATEWAY_SYNC_BTN_SYNC = new QuaviLin.Controls.IxButton();
            this.lblSERVER_GATEWAY_SYNC_OPERATION_COMMENT = new System.Windows.Forms.Label();
            this.gdBase = new SupportTool.Ixg.Controls.IxgC1FlexGrid();
            ((System.ComponentModel.ISupportInitialize)(this.gdBase)).BeginInit();
            this.SuspendLayout();
            // 
            // btnSERVER_GATEWAY_SYNC_BTN_DELETE
            // 
            this.btnSERVER_GATEWAY_SYNC_BTN_DELETE.Location = new System.Drawing.Point(124, 349);
            this.btnSERVER_GATEWAY_SYNC_BTN_DELETE.Name = "btnSERVER_GATEWAY_SYNC_BTN_DELETE";
            this.btnSERVER_GATEWAY_SYNC_BTN_DELETE.Size = new System.Drawing.Size(311, 50);
            this.btnSERVER_GATEWAY_SYNC_BTN_DELETE.TabIndex = 22;
            this.btnSERVER_GATEWAY_SYNC_BTN_DELETE.Text = "ゲートウェイとモバイル連携サーバーから連携情報を削除";
            this.btnSERVER_GATEWAY_SYNC_BTN_DELETE.UseVisualStyleBackColor = true;
            // 
            // btnSERVER_GATEWAY_SYNC_BTN_SYNC
            // 
            this.btnSERVER_GATEWAY_SYNC_BTN_SYNC.BackColor = System.Drawing.Color.Transparent;
            this.btnSERVER_GATEWAY_SYNC_BTN_SYNC.Location = new System.Drawing.Point(14, 349);
            this.btnSERVER_GATEWAY_SYNC_BTN_SYNC.Name = "btnSERVER_GATEWAY_SYNC_BTN_SYNC";
            this.btnSERVER_GATEWAY_SYNC_BTN_SYNC.Size = new System.Drawing.Size(97, 51);
            this.btnSERVER_GATEWAY_SYNC_BTN_SYNC.TabIndex = 21;
            this.btnSERVER_GATEWAY_SYNC_BTN_SYNC.Text = "同期";
            this.btnSERVER_GATEWAY_SYNC_BTN_SYNC.UseVisualStyleBackColor = false;
            // 
            // lblSERVER_GATEWAY_SYNC_OPERATION_COMMENT
            // 
            this.lblSERVER_GATEWAY_SYNC_OPERATION_COMMENT.AutoSize = true;
            this.lblSERVER_GATEWAY_SYNC_OPERATION_COMMENT.Location = new System.Drawing.Point(16, 20);
            this.lblSERVER_GATEWAY_SYNC_OPERATION_COMMENT.Name = "lblSERVER_GATEWAY_SYNC_OPERATION_COMMENT";
            this.lblSERVER_GATEWAY_SYNC_OPERATION_COMMENT.Size = new System.Drawing.Size(553, 12);
            this.lblSERVER_GATEWAY_SYNC_OPERATION_COMMENT.TabIndex = 8;
            this.lblSERVER_GATEWAY_SYNC_OPERATION_COMMENT.Text = "モバイル連携機能が正常に動作しない場合、ゲートウェイアダプタとモバイル連携サーバーの設定の同期をしてください。";
            // 
            // gdBase
            // 
            this.gdBase.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
            this.gdBase.AllowEditFlagUpdate = false;
            this.gdBase.AllowFiltering = true;
            this.gdBase.AllowMerging = C1.Win.C1FlexGrid.AllowMergingEnum.FixedOnly;
            this.gdBase.AutoClipboard = true;
            this.gdBase.ClipboardCopyWithHide = false;
            this.gdBase.ClipboardCopyWithZeroWidth = true;
            this.gdBase.ColumnInfo = "5,0,0,0,0,90,Columns:0{Style:\"BackColor:AliceBlue;\";}\t1{Style:\"BackColor:AliceBlue;" +
    "\";}\t2{Style:\"BackColor:AliceBlue;\";}\t3{Style:\"BackColor:AliceBlue;\";}\t4{Style:\"" +
    "BackColor:AliceBlue;\";}\t";
            this.gdBase.DrawMode = C1.Win.C1FlexGrid.DrawModeEnum.OwnerDraw;
            this.gdBase.HelpEnabled = true;
            this.gdBase.KeyActionTab = C1.Win.C1FlexGrid.KeyActionEnum.MoveAcrossOut;
            this.gdBase.Location = new System.Drawing.Point(18, 44);
            this.gdBase.Name = "gdBase";
            this.gdBase.NullEmptyString = ";";
            this.gdBase.Rows.Count = 5;
            this.gdBase.Rows.DefaultSize = 18;
            this.gdBase.Rows.Fixed = 5;
            this.gdBase.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.gdBase.ScrollOptions = C1.Win.C1FlexGrid.ScrollFlags.AlwaysVisible;
            this.gdBase.Size = new System.Drawing.Size(417, 290);
            this.gdBase.StyleInfo = resources.GetString("gdBase.StyleInfo");
            this.gdBase.TabIndex = 4;
            // 
            // ListServerGatewaySync
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(795, 427);
            this.Controls.Add(this.btnSERVER_GATEWAY_SYNC_BTN_DELETE);
            this.Controls.Add(this.btnSERVER_GATEWAY_SYNC_BTN_SYNC);
            this.Controls.Add(this.lblSERVER_GATEWAY_SYNC_OPERATION_COMMENT);
            this.Controls.Add(this.gdBase);
            this.Name = "ListServerGatewaySync";
            this.Text = "ListElectricKeySetting";
            ((System.ComponentModel.ISupportInitialize)(this.gdBase)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
