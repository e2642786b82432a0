/*
 * Lays out a settings-association screen with a setting-file grid, a terminal grid whose entries
 * come either from a typed MAC address or from a network search, and a grid of existing
 * associations with release and re-execute buttons. The admin ID and password labels and
 * checkboxes start disabled. Private delegate types carry a row or MAC address plus a status
 * string for grid refreshes after searching or associating.
 */
using SupportTool.Forms;
using System.Data.SQLite;

namespace SupportTool.Displays
{
    public partial class ListSettingAssociation : ChildDisplay
    {
        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ListSettingAssociation));
			this.lblTitle = new System.Windows.Forms.Label();
			this.rctTitle = new Microsoft.VisualBasic.PowerPacks.RectangleShape();
			this.shapeContainer1 = new Microsoft.VisualBasic.PowerPacks.ShapeContainer();
			this.label2 = new System.Windows.Forms.Label();
			this.grbTerList = new System.Windows.Forms.GroupBox();
			this.lblTERM_SEARCH_NIC_SELECT_GUIDE = new System.Windows.Forms.Label();
			this.chkIdPassword = new System.Windows.Forms.CheckBox();
			this.lblTerList = new System.Windows.Forms.Label();
			this.chkAnotherNet = new System.Windows.Forms.CheckBox();
			this.txtMacAddress = new SupportTool.Controls.BaseTextBoxNoEdit();
			this.plTerList = new System.Windows.Forms.Panel();
			this.gdTerList = new SupportTool.Controls.BaseGrid();
			this.rbTerNet = new System.Windows.Forms.RadioButton();
			this.rbTerMac = new System.Windows.Forms.RadioButton();
			this.lblDummy = new System.Windows.Forms.Label();
			this.plSettingList = new System.Windows.Forms.Panel();
			this.lblSettingList = new System.Windows.Forms.Label();
			this.gdSettingList = new SupportTool.Controls.BaseGrid();
			this.plRelease = new System.Windows.Forms.Panel();
			this.lblRelease = new System.Windows.Forms.Label();
			this.gdAssociationList = new SupportTool.Controls.BaseGrid();
			this.btnReExec = new QuaviLin.Controls.IxButton();
			this.btnExec = new QuaviLin.Controls.IxButton();
			this.btnRelease = new QuaviLin.Controls.IxButton();
			this.btnSearch = new QuaviLin.Controls.IxButton();
			this.label4 = new System.Windows.Forms.Label();
			this.txtAdminPW = new SupportTool.Controls.BaseTextBoxNoEdit();
			this.lblAdminPW = new System.Windows.Forms.Label();
			this.txtAdminID = new SupportTool.Controls.BaseTextBoxNoEdit();
			this.lblAdminID = new System.Windows.Forms.Label();
			this.grbTerList.SuspendLayout();
			this.plTerList.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gdTerList)).BeginInit();
			this.plSettingList.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gdSettingList)).BeginInit();
			this.plRelease.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gdAssociationList)).BeginInit();
			this.SuspendLayout();
			// 
			// lblTitle
			// 
			this.lblTitle.BackColor = System.Drawing.Color.LightYellow;
			this.lblTitle.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.lblTitle.Location = new System.Drawing.Point(19, 15);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(903, 43);
			this.lblTitle.TabIndex = 8;
			this.lblTitle.Text = "設定の関連付け";
			this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// rctTitle
			// 
			this.rctTitle.BorderColor = System.Drawing.Color.DarkOrange;
			this.rctTitle.BorderWidth = 2;
			this.rctTitle.Location = new System.Drawing.Point(17, 14);
			this.rctTitle.Name = "rctTitle";
			this.rctTitle.Size = new System.Drawing.Size(906, 45);
			// 
			// shapeContainer1
			// 
			this.shapeContainer1.Location = new System.Drawing.Point(0, 0);
			this.shapeContainer1.Margin = new System.Windows.Forms.Padding(0);
			this.shapeContainer1.Name = "shapeContainer1";
			this.shapeContainer1.Shapes.AddRange(new Microsoft.VisualBasic.PowerPacks.Shape[] {
            this.rctTitle});
			this.shapeContainer1.Size = new System.Drawing.Size(1116, 1045);
			this.shapeContainer1.TabIndex = 9;
			this.shapeContainer1.TabStop = false;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(12, 69);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(215, 12);
			this.label2.TabIndex = 2;
			this.label2.Text = "関連付けをする設定ﾌｧｲﾙを選択してください";
			// 
			// grbTerList
			// 
			this.grbTerList.Controls.Add(this.lblTERM_SEARCH_NIC_SELECT_GUIDE);
			this.grbTerList.Controls.Add(this.chkIdPassword);
			this.grbTerList.Controls.Add(this.lblTerList);
			this.grbTerList.Controls.Add(this.chkAnotherNet);
			this.grbTerList.Controls.Add(this.txtMacAddress);
			this.grbTerList.Controls.Add(this.plTerList);
			this.grbTerList.Controls.Add(this.rbTerNet);
			this.grbTerList.Controls.Add(this.rbTerMac);
			this.grbTerList.Location = new System.Drawing.Point(14, 313);
			this.grbTerList.Name = "grbTerList";
			this.grbTerList.Size = new System.Drawing.Size(930, 395);
			this.grbTerList.TabIndex = 1;
			this.grbTerList.TabStop = false;
			this.grbTerList.Text = "関連付けをする端末を選択してください";
			// 
			// lblTERM_SEARCH_NIC_SELECT_GUIDE
			// 
			this.lblTERM_SEARCH_NIC_SELECT_GUIDE.Location = new System.Drawing.Point(1, 358);
			this.lblTERM_SEARCH_NIC_SELECT_GUIDE.Name = "lblTERM_SEARCH_NIC_SELECT_GUIDE";
			this.lblTERM_SEARCH_NIC_SELECT_GUIDE.Size = new System.Drawing.Size(902, 34);
			this.lblTERM_SEARCH_NIC_SELECT_GUIDE.TabIndex = COLS_TER_COUNT;
			this.lblTERM_SEARCH_NIC_SELECT_GUIDE.Text = "このPCで起動しているIX-SOFTを検索する場合は、IX-SOFTと同じNICを選択してください";
			// 
			// chkIdPassword
			// 
			this.chkIdPassword.AutoSize = true;
			this.chkIdPassword.BackColor = System.Drawing.Color.Transparent;
			this.chkIdPassword.Enabled = false;
			this.chkIdPassword.Location = new System.Drawing.Point(496, 18);
			this.chkIdPassword.Name = "chkIdPassword";
			this.chkIdPassword.Size = new System.Drawing.Size(178, 16);
			this.chkIdPassword.TabIndex = 12;
			this.chkIdPassword.Text = "管理者ID、パスワードを指定する";
			this.chkIdPassword.UseVisualStyleBackColor = false;
			// 
			// lblTerList
			// 
			this.lblTerList.BackColor = System.Drawing.Color.AliceBlue;
			this.lblTerList.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblTerList.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Bold);
			this.lblTerList.Location = new System.Drawing.Point(0, 134);
			this.lblTerList.Name = "lblTerList";
			this.lblTerList.Size = new System.Drawing.Size(908, 20);
			this.lblTerList.TabIndex = 11;
			this.lblTerList.Text = "端末検索List";
			this.lblTerList.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// chkAnotherNet
			// 
			this.chkAnotherNet.AutoSize = true;
			this.chkAnotherNet.BackColor = System.Drawing.Color.Transparent;
			this.chkAnotherNet.Enabled = false;
			this.chkAnotherNet.Location = new System.Drawing.Point(59, 61);
			this.chkAnotherNet.Name = "chkAnotherNet";
			this.chkAnotherNet.Size = new System.Drawing.Size(111, 16);
			this.chkAnotherNet.TabIndex = 5;
			this.chkAnotherNet.Text = "別ﾈｯﾄﾜｰｸの端末";
			this.chkAnotherNet.UseVisualStyleBackColor = false;
			// 
			// txtMacAddress
			// 
			this.txtMacAddress.InputMask = "";
			this.txtMacAddress.KeyName = "";
			this.txtMacAddress.Language = null;
			this.txtMacAddress.Location = new System.Drawing.Point(277, 24);
			this.txtMacAddress.MaxLength = 17;
			this.txtMacAddress.Name = "txtMacAddress";
			this.txtMacAddress.Size = new System.Drawing.Size(186, 19);
			this.txtMacAddress.TabIndex = 1;
			// 
			// plTerList
			// 
			this.plTerList.Controls.Add(this.gdTerList);
			this.plTerList.Location = new System.Drawing.Point(0, 134);
			this.plTerList.Name = "plTerList";
			this.plTerList.Size = new System.Drawing.Size(928, 223);
			this.plTerList.TabIndex = 3;
			// 
			// gdTerList
			// 
			this.gdTerList.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
			this.gdTerList.AllowFiltering = true;
			this.gdTerList.AllowMerging = C1.Win.C1FlexGrid.AllowMergingEnum.Custom;
			this.gdTerList.AutoClipboard = true;
			this.gdTerList.ClipboardCopyWithHide = false;
			this.gdTerList.ClipboardCopyWithZeroWidth = true;
			this.gdTerList.ColumnInfo = "5,0,0,0,0,90,Columns:0{Style:\"BackColor:AliceBlue;\";}\t1{Style:\"BackColor:AliceBlue;" +
    "\";}\t2{Style:\"BackColor:AliceBlue;\";}\t3{Style:\"BackColor:AliceBlue;\";}\t4{Styl" +
    "e:\"BackColor:AliceBlue;\";}\t";
			this.gdTerList.DrawMode = C1.Win.C1FlexGrid.DrawModeEnum.OwnerDraw;
			this.gdTerList.ExcelLikeCursorJump = true;
			this.gdTerList.Font = new System.Drawing.Font("MS UI Gothic", 9F);
			this.gdTerList.KeyActionTab = C1.Win.C1FlexGrid.KeyActionEnum.MoveAcrossOut;
			this.gdTerList.Location = new System.Drawing.Point(0, 20);
			this.gdTerList.Name = "gdTerList";
			this.gdTerList.NullEmptyString = ";";
			this.gdTerList.Rows.Count = 2;
			this.gdTerList.Rows.DefaultSize = 18;
			this.gdTerList.Rows.Fixed = 2;
			this.gdTerList.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.gdTerList.ScrollOptions = C1.Win.C1FlexGrid.ScrollFlags.AlwaysVisible;
			this.gdTerList.Size = new System.Drawing.Size(925, 198);
			this.gdTerList.StyleInfo = resources.GetString("gdTerList.StyleInfo");
			this.gdTerList.TabIndex = 0;
			// 
			// rbTerNet
			// 
			this.rbTerNet.AutoSize = true;
			this.rbTerNet.BackColor = System.Drawing.Color.Transparent;
			this.rbTerNet.Location = new System.Drawing.Point(6, 96);
			this.rbTerNet.Name = "rbTerNet";
			this.rbTerNet.Size = new System.Drawing.Size(170, 16);
			this.rbTerNet.TabIndex = 2;
			this.rbTerNet.TabStop = true;
			this.rbTerNet.Text = "ﾈｯﾄﾜｰｸ上から端末を検索する";
			this.rbTerNet.UseVisualStyleBackColor = false;
			// 
			// rbTerMac
			// 
			this.rbTerMac.AutoSize = true;
			this.rbTerMac.BackColor = System.Drawing.Color.Transparent;
			this.rbTerMac.Location = new System.Drawing.Point(6, 27);
			this.rbTerMac.Name = "rbTerMac";
			this.rbTerMac.Size = new System.Drawing.Size(155, 16);
			this.rbTerMac.TabIndex = 0;
			this.rbTerMac.TabStop = true;
			this.rbTerMac.Text = "MACｱﾄﾞﾚｽを直接指定する";
			this.rbTerMac.UseVisualStyleBackColor = false;
			// 
			// lblDummy
			// 
			this.lblDummy.Location = new System.Drawing.Point(675, 1014);
			this.lblDummy.Name = "lblDummy";
			this.lblDummy.Size = new System.Drawing.Size(100, 30);
			this.lblDummy.TabIndex = 19;
			// 
			// plSettingList
			// 
			this.plSettingList.Controls.Add(this.lblSettingList);
			this.plSettingList.Controls.Add(this.gdSettingList);
			this.plSettingList.Location = new System.Drawing.Point(12, 84);
			this.plSettingList.Name = "plSettingList";
			this.plSettingList.Size = new System.Drawing.Size(932, 223);
			this.plSettingList.TabIndex = 0;
			// 
			// lblSettingList
			// 
			this.lblSettingList.BackColor = System.Drawing.Color.AliceBlue;
			this.lblSettingList.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblSettingList.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Bold);
			this.lblSettingList.Location = new System.Drawing.Point(0, 0);
			this.lblSettingList.Name = "lblSettingList";
			this.lblSettingList.Size = new System.Drawing.Size(910, 20);
			this.lblSettingList.TabIndex = 11;
			this.lblSettingList.Text = "設定ﾌｧｲﾙList";
			this.lblSettingList.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// gdSettingList
			// 
			this.gdSettingList.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
			this.gdSettingList.AllowFiltering = true;
			this.gdSettingList.AllowMerging = C1.Win.C1FlexGrid.AllowMergingEnum.Custom;
			this.gdSettingList.AutoClipboard = true;
			this.gdSettingList.ClipboardCopyWithHide = false;
			this.gdSettingList.ClipboardCopyWithZeroWidth = true;
			this.gdSettingList.ColumnInfo = "5,0,0,0,0,90,Columns:0{Style:\"BackColor:AliceBlue;\";}\t1{Style:\"BackColor:AliceBlue;" +
    "\";}\t2{Style:\"BackColor:AliceBlue;\";}\t3{Style:\"BackColor:AliceBlue;\";}\t4{Styl" +
    "e:\"BackColor:AliceBlue;\";}\t";
			this.gdSettingList.DrawMode = C1.Win.C1FlexGrid.DrawModeEnum.OwnerDraw;
			this.gdSettingList.ExcelLikeCursorJump = true;
			this.gdSettingList.Font = new System.Drawing.Font("MS UI Gothic", 9F);
			this.gdSettingList.KeyActionTab = C1.Win.C1FlexGrid.KeyActionEnum.MoveAcrossOut;
			this.gdSettingList.Location = new System.Drawing.Point(0, 20);
			this.gdSettingList.Name = "gdSettingList";
			this.gdSettingList.NullEmptyString = ";";
			this.gdSettingList.Rows.Count = 2;
			this.gdSettingList.Rows.DefaultSize = 18;
			this.gdSettingList.Rows.Fixed = 2;
			this.gdSettingList.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.gdSettingList.ScrollOptions = C1.Win.C1FlexGrid.ScrollFlags.AlwaysVisible;
			this.gdSettingList.Size = new System.Drawing.Size(930, 203);
			this.gdSettingList.StyleInfo = resources.GetString("gdSettingList.StyleInfo");
			this.gdSettingList.TabIndex = 0;
			// 
			// plRelease
			// 
			this.plRelease.Controls.Add(this.lblRelease);
			this.plRelease.Controls.Add(this.gdAssociationList);
			this.plRelease.Location = new System.Drawing.Point(14, 776);
			this.plRelease.Name = "plRelease";
			this.plRelease.Size = new System.Drawing.Size(930, 201);
			this.plRelease.TabIndex = 4;
			// 
			// lblRelease
			// 
			this.lblRelease.BackColor = System.Drawing.Color.AliceBlue;
			this.lblRelease.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblRelease.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Bold);
			this.lblRelease.Location = new System.Drawing.Point(0, 0);
			this.lblRelease.Name = "lblRelease";
			this.lblRelease.Size = new System.Drawing.Size(908, 20);
			this.lblRelease.TabIndex = 11;
			this.lblRelease.Text = "関連付け管理ﾘｽﾄ";
			this.lblRelease.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// gdAssociationList
			// 
			this.gdAssociationList.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
			this.gdAssociationList.AllowFiltering = true;
			this.gdAssociationList.AllowMerging = C1.Win.C1FlexGrid.AllowMergingEnum.Custom;
			this.gdAssociationList.AutoClipboard = true;
			this.gdAssociationList.ClipboardCopyWithHide = false;
			this.gdAssociationList.ClipboardCopyWithZeroWidth = true;
			this.gdAssociationList.ColumnInfo = "5,0,0,0,0,90,Columns:0{Style:\"BackColor:AliceBlue;\";}\t1{Style:\"BackColor:AliceBlue;" +
    "\";}\t2{Style:\"BackColor:AliceBlue;\";}\t3{Style:\"BackColor:AliceBlue;\";}\t4{Styl" +
    "e:\"BackColor:AliceBlue;\";}\t";
			this.gdAssociationList.DrawMode = C1.Win.C1FlexGrid.DrawModeEnum.OwnerDraw;
			this.gdAssociationList.ExcelLikeCursorJump = true;
			this.gdAssociationList.Font = new System.Drawing.Font("MS UI Gothic", 9F);
			this.gdAssociationList.KeyActionTab = C1.Win.C1FlexGrid.KeyActionEnum.MoveAcrossOut;
			this.gdAssociationList.Location = new System.Drawing.Point(0, 20);
			this.gdAssociationList.Name = "gdAssociationList";
			this.gdAssociationList.NullEmptyString = ";";
			this.gdAssociationList.Rows.Count = 2;
			this.gdAssociationList.Rows.DefaultSize = 18;
			this.gdAssociationList.Rows.Fixed = 2;
			this.gdAssociationList.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.gdAssociationList.ScrollOptions = C1.Win.C1FlexGrid.ScrollFlags.AlwaysVisible;
			this.gdAssociationList.Size = new System.Drawing.Size(925, 181);
			this.gdAssociationList.StyleInfo = resources.GetString("gdAssociationList.StyleInfo");
			this.gdAssociationList.TabIndex = 0;
			// 
			// btnReExec
			// 
			this.btnReExec.BackColor = System.Drawing.Color.Transparent;
			this.btnReExec.Location = new System.Drawing.Point(768, 993);
			this.btnReExec.Name = "btnReExec";
			this.btnReExec.Size = new System.Drawing.Size(154, 40);
			this.btnReExec.TabIndex = 17;
			this.btnReExec.Text = "関連付け再実行";
			this.btnReExec.UseVisualStyleBackColor = true;
			// 
			// btnExec
			// 
			this.btnExec.BackColor = System.Drawing.Color.Transparent;
			this.btnExec.Location = new System.Drawing.Point(14, 711);
			this.btnExec.Name = "btnExec";
			this.btnExec.Size = new System.Drawing.Size(110, 40);
			this.btnExec.TabIndex = 2;
			this.btnExec.Text = "関連付け実行";
			this.btnExec.UseVisualStyleBackColor = true;
			// 
			// btnRelease
			// 
			this.btnRelease.BackColor = System.Drawing.Color.Transparent;
			this.btnRelease.Location = new System.Drawing.Point(14, 993);
			this.btnRelease.Name = "btnRelease";
			this.btnRelease.Size = new System.Drawing.Size(110, 40);
			this.btnRelease.TabIndex = 12;
			this.btnRelease.Text = "関連付け解除";
			this.btnRelease.UseVisualStyleBackColor = true;
			// 
			// btnSearch
			// 
			this.btnSearch.BackColor = System.Drawing.Color.Transparent;
			this.btnSearch.Location = new System.Drawing.Point(812, 711);
			this.btnSearch.Name = "btnSearch";
			this.btnSearch.Size = new System.Drawing.Size(110, 40);
			this.btnSearch.TabIndex = 3;
			this.btnSearch.Text = "端末検索";
			this.btnSearch.UseVisualStyleBackColor = true;
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(12, 761);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(166, 12);
			this.label4.TabIndex = 18;
			this.label4.Text = "以下のように関連付けをしています";
			// 
			// txtAdminPW
			// 
			this.txtAdminPW.InputMask = "";
			this.txtAdminPW.KeyName = "";
			this.txtAdminPW.Language = null;
			this.txtAdminPW.Location = new System.Drawing.Point(526, 415);
			this.txtAdminPW.Name = "txtAdminPW";
			this.txtAdminPW.Size = new System.Drawing.Size(186, 19);
			this.txtAdminPW.TabIndex = GRID_SCROLL_WIDTH;
			// 
			// lblAdminPW
			// 
			this.lblAdminPW.AutoSize = true;
			this.lblAdminPW.BackColor = System.Drawing.Color.Transparent;
			this.lblAdminPW.Enabled = false;
			this.lblAdminPW.Location = new System.Drawing.Point(526, 398);
			this.lblAdminPW.Name = "lblAdminPW";
			this.lblAdminPW.Size = new System.Drawing.Size(84, 12);
			this.lblAdminPW.TabIndex = 22;
			this.lblAdminPW.Text = "管理者ﾊﾟｽﾜｰﾄﾞ";
			// 
			// txtAdminID
			// 
			this.txtAdminID.InputMask = "";
			this.txtAdminID.KeyName = "";
			this.txtAdminID.Language = null;
			this.txtAdminID.Location = new System.Drawing.Point(526, 371);
			this.txtAdminID.Name = "txtAdminID";
			this.txtAdminID.Size = new System.Drawing.Size(186, 19);
			this.txtAdminID.TabIndex = 21;
			// 
			// lblAdminID
			// 
			this.lblAdminID.AutoSize = true;
			this.lblAdminID.BackColor = System.Drawing.Color.Transparent;
			this.lblAdminID.Enabled = false;
			this.lblAdminID.Location = new System.Drawing.Point(526, 354);
			this.lblAdminID.Name = "lblAdminID";
			this.lblAdminID.Size = new System.Drawing.Size(52, 12);
			this.lblAdminID.TabIndex = 20;
			this.lblAdminID.Text = "管理者ID";
			// 
			// ListSettingAssociation
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.AutoSize = true;
			this.ClientSize = new System.Drawing.Size(1116, 1045);
			this.Controls.Add(this.txtAdminPW);
			this.Controls.Add(this.lblAdminPW);
			this.Controls.Add(this.txtAdminID);
			this.Controls.Add(this.lblAdminID);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.btnExec);
			this.Controls.Add(this.btnSearch);
			this.Controls.Add(this.plRelease);
			this.Controls.Add(this.btnRelease);
			this.Controls.Add(this.btnReExec);
			this.Controls.Add(this.plSettingList);
			this.Controls.Add(this.grbTerList);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.lblTitle);
			this.Controls.Add(this.lblDummy);
			this.Controls.Add(this.shapeContainer1);
			this.Name = "ListSettingAssociation";
			this.Text = "ListSettingAssociation";
			this.grbTerList.ResumeLayout(false);
			this.grbTerList.PerformLayout();
			this.plTerList.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gdTerList)).EndInit();
			this.plSettingList.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gdSettingList)).EndInit();
			this.plRelease.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gdAssociationList)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

        }

        #endregion

        #region "thred関数"

        /// <summary>
        /// 端末検索後の端末リスト更新thred
        /// </summary>
        /// <param name="tstrMsg"></param>
        private delegate void UPSearChTerList(string[] tstrMsg);

        /// <summary>
        /// 関連付け後の設定一覧状況表示更新thred
        /// </summary>
        /// <param name="macAddress"></param>
        /// <param name="status"></param>
        /// <param name="subnetMask"></param>
        private delegate void UpdateAssociationDelegate(string macAddress, string status, string subnetMask);

        /// <summary>
        /// 関連付け後の端末一覧状況表示更新thred
        /// </summary>
        /// <param name="row"></param>
        /// <param name="status"></param>
        private delegate void UPTerList(int row, string status);

        /// <summary>
        /// 関連付け後の設定一覧状況表示更新thred
        /// </summary>
        /// <param name="row"></param>
        /// <param name="status"></param>
        private delegate void UPSettingList(int row, string status);

        /// <summary>
        /// 関連付け管理一覧表示更新thred
        /// </summary>
        /// <param name="Row"></param>
        private delegate void CLAssList(int Row);

        #endregion

        /// <summary>
        /// Bundles what an association thread receives; only the SQLite connection is carried,
        /// through a get-only property set once here.
        /// </summary>
        private class _AssociationThreadArgs
        {
            /// <summary>
            /// SQLite接続
            /// </summary>
            public SQLiteConnection SqLiteConnection { get; }

            /// <summary>
            /// コンストラクタ
            /// </summary>
            /// <param name="sqLiteConnection"></param>
            public _AssociationThreadArgs(SQLiteConnection sqLiteConnection)
            {
                // The reference is kept as given, with no null check, so a null argument is stored
                // unchanged.
                this.SqLiteConnection = sqLiteConnection;
            }
        }
    }
}
