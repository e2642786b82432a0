namespace SupportTool.Displays
{
    partial class TerminalSearch
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TerminalSearch));
            this.rctTitle = new Microsoft.VisualBasic.PowerPacks.RectangleShape();
            this.shcTitle = new Microsoft.VisualBasic.PowerPacks.ShapeContainer();
            this.lblTitle = new System.Windows.Forms.Label();
            this.lblNetwork = new System.Windows.Forms.Label();
            this.btnSearch = new QuaviLin.Controls.IxButton();
            this.lblTerList = new System.Windows.Forms.Label();
            this.gdSearchTerminal = new SupportTool.Controls.BaseGrid();
            this.lblTERM_SEARCH_NIC_SELECT_GUIDE = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.gdSearchTerminal)).BeginInit();
            this.SuspendLayout();
            // 
            // rctTitle
            // 
            this.rctTitle.BorderColor = System.Drawing.Color.DarkOrange;
            this.rctTitle.BorderWidth = 2;
            this.rctTitle.Location = new System.Drawing.Point(18, 22);
            this.rctTitle.Name = "Rect2";
            this.rctTitle.Size = new System.Drawing.Size(695, 45);
            // 
            // shcTitle
            // 
            this.shcTitle.Location = new System.Drawing.Point(0, 0);
            this.shcTitle.Margin = new System.Windows.Forms.Padding(0);
            this.shcTitle.Name = "shcTitle";
            this.shcTitle.Shapes.AddRange(new Microsoft.VisualBasic.PowerPacks.Shape[] {
            this.rctTitle});
            this.shcTitle.Size = new System.Drawing.Size(797, 491);
            this.shcTitle.TabIndex = 9;
            this.shcTitle.TabStop = false;
            // 
            // lblTitle
            // 
            this.lblTitle.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblTitle.Location = new System.Drawing.Point(19, 23);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(651, 43);
            this.lblTitle.TabIndex = 8;
            this.lblTitle.Text = "端末検索";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblNetwork
            // 
            this.lblNetwork.AutoSize = true;
            this.lblNetwork.Location = new System.Drawing.Point(16, 107);
            this.lblNetwork.Name = "lblNetwork";
            this.lblNetwork.Size = new System.Drawing.Size(195, 12);
            this.lblNetwork.TabIndex = 10;
            this.lblNetwork.Text = "ﾈｯﾄﾜｰｸ上に存在する端末を表示します";
            // 
            // btnSearch
            // 
            this.btnSearch.BackColor = System.Drawing.Color.Transparent;
            this.btnSearch.Location = new System.Drawing.Point(625, 440);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(89, 40);
            this.btnSearch.TabIndex = 11;
            this.btnSearch.Text = "検索開始";
            this.btnSearch.UseVisualStyleBackColor = true;
            // 
            // lblTerList
            // 
            this.lblTerList.BackColor = System.Drawing.Color.AliceBlue;
            this.lblTerList.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblTerList.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblTerList.Location = new System.Drawing.Point(18, 134);
            this.lblTerList.Name = "lblTerList";
            this.lblTerList.Size = new System.Drawing.Size(636, 20);
            this.lblTerList.TabIndex = 13;
            this.lblTerList.Text = "端末List";
            this.lblTerList.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // gdSearchTerminal
            // 
            this.gdSearchTerminal.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
            this.gdSearchTerminal.AllowFiltering = true;
            this.gdSearchTerminal.AllowMerging = C1.Win.C1FlexGrid.AllowMergingEnum.Custom;
            this.gdSearchTerminal.AutoClipboard = true;
            this.gdSearchTerminal.ClipboardCopyWithHide = false;
            this.gdSearchTerminal.ClipboardCopyWithZeroWidth = true;
            this.gdSearchTerminal.ColumnInfo = "0,0,0,0,0,90,Columns:";
            this.gdSearchTerminal.DrawMode = C1.Win.C1FlexGrid.DrawModeEnum.OwnerDraw;
            this.gdSearchTerminal.ExcelLikeCursorJump = true;
            this.gdSearchTerminal.Font = new System.Drawing.Font("MS UI Gothic", 9F);
            this.gdSearchTerminal.KeyActionTab = C1.Win.C1FlexGrid.KeyActionEnum.MoveAcrossOut;
            this.gdSearchTerminal.Location = new System.Drawing.Point(17, 153);
            this.gdSearchTerminal.Name = "gdSearchTerminal";
            this.gdSearchTerminal.NullEmptyString = ";";
            this.gdSearchTerminal.Rows.Count = 2;
            this.gdSearchTerminal.Rows.DefaultSize = 18;
            this.gdSearchTerminal.Rows.Fixed = 2;
            this.gdSearchTerminal.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.gdSearchTerminal.ScrollOptions = C1.Win.C1FlexGrid.ScrollFlags.DelayedScroll;
            this.gdSearchTerminal.Size = new System.Drawing.Size(654, 244);
            this.gdSearchTerminal.StyleInfo = resources.GetString("gdSearchTerminal.StyleInfo");
            this.gdSearchTerminal.TabIndex = 4;
            // 
            // lblTERM_SEARCH_NIC_SELECT_GUIDE
            // 
            this.lblTERM_SEARCH_NIC_SELECT_GUIDE.AutoSize = true;
            this.lblTERM_SEARCH_NIC_SELECT_GUIDE.Location = new System.Drawing.Point(18, 407);
            this.lblTERM_SEARCH_NIC_SELECT_GUIDE.Name = "lblTERM_SEARCH_NIC_SELECT_GUIDE";
            this.lblTERM_SEARCH_NIC_SELECT_GUIDE.Size = new System.Drawing.Size(425, 12);
            this.lblTERM_SEARCH_NIC_SELECT_GUIDE.TabIndex = 7;
            this.lblTERM_SEARCH_NIC_SELECT_GUIDE.Text = "このPCで起動しているIX-SOFTを検索する場合は、IX-SOFTと同じNICを選択してください";
            // 
            // TerminalSearch
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(797, 491);
            this.Controls.Add(this.lblTERM_SEARCH_NIC_SELECT_GUIDE);
            this.Controls.Add(this.lblTerList);
            this.Controls.Add(this.btnSearch);
            this.Controls.Add(this.lblNetwork);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.gdSearchTerminal);
            this.Controls.Add(this.shcTitle);
            this.Name = "TerminalSearch";
            this.Text = "TerminalSearch";
            ((System.ComponentModel.ISupportInitialize)(this.gdSearchTerminal)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private Microsoft.VisualBasic.PowerPacks.RectangleShape rctTitle;
        private Microsoft.VisualBasic.PowerPacks.ShapeContainer shcTitle;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Label lblNetwork;
        private QuaviLin.Controls.IxButton btnSearch;
        private System.Windows.Forms.Label lblTerList;
        private SupportTool.Controls.BaseGrid gdSearchTerminal;
        private System.Windows.Forms.Label lblTERM_SEARCH_NIC_SELECT_GUIDE;
    }
}
