namespace SupportTool.Dialogs
{
    public partial class SystemRestore
    {
        /// <summary> ステータスを更新する </summary>
        /// <param name="row">行インデックス</param>
        /// <param name="status">ステータス</param>
        private delegate void ChangeStatusDelegate(int row, string status);

        /// <summary> ステータスを更新する </summary>
        /// <param name="strTNo">端末番号6桁</param>
        /// <param name="status">ステータス</param>
        private delegate void ChangeStatusDelegate2(string strTNo, string status);

        /// <summary>
        /// 端末リスト更新デリゲート
        /// </summary>
        /// <param name="tstrMsg">端末リスト</param>
        private delegate void UPSearchTerList(string[] tstrMsg);

        #region デザイナで生成されたコード

        /// <summary> 
        /// デザイナ サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SystemRestore));
            this.btnSearch = new QuaviLin.Controls.IxButton();
            this.cmbTransmission = new SupportTool.Controls.BaseComboBoxNoEdit();
            this.label1 = new System.Windows.Forms.Label();
            this.lblKindSelect = new System.Windows.Forms.Label();
            this.btnCancel = new QuaviLin.Controls.IxButton();
            this.btnSystemRestore = new QuaviLin.Controls.IxButton();
            this.cmbDeviceType = new SupportTool.Controls.BaseComboBoxNoEdit();
            this.btnAllRelease = new QuaviLin.Controls.IxButton();
            this.txtSysName = new SupportTool.Controls.BaseTextBoxNoEdit();
            this.lblTerList = new System.Windows.Forms.Label();
            this.lblSelect = new System.Windows.Forms.Label();
            this.btnAllSelect = new QuaviLin.Controls.IxButton();
            this.lblStartAddress = new System.Windows.Forms.Label();
            this.lblVersion = new System.Windows.Forms.Label();
            this.shcTitle = new Microsoft.VisualBasic.PowerPacks.ShapeContainer();
            this.rctTitle = new Microsoft.VisualBasic.PowerPacks.RectangleShape();
            this.gdSystemRestore = new SupportTool.Controls.BaseGrid();
            this.lblComment2 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lblInputRequired = new System.Windows.Forms.Label();
            this.lblNotes = new System.Windows.Forms.Label();
            this.lblTERM_SEARCH_NIC_SELECT_GUIDE = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.gdSystemRestore)).BeginInit();
            this.SuspendLayout();
            // 
            // btnSearch
            // 
            this.btnSearch.BackColor = System.Drawing.Color.Transparent;
            this.btnSearch.Location = new System.Drawing.Point(15, 169);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(105, 40);
            this.btnSearch.TabIndex = 8;
            this.btnSearch.Text = "端末検索";
            this.btnSearch.UseVisualStyleBackColor = true;
            // 
            // cmbTransmission
            // 
            this.cmbTransmission.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbTransmission.FormattingEnabled = true;
            this.cmbTransmission.KeyName = "";
            this.cmbTransmission.Location = new System.Drawing.Point(172, 114);
            this.cmbTransmission.Name = "cmbTransmission";
            this.cmbTransmission.Size = new System.Drawing.Size(80, 20);
            this.cmbTransmission.TabIndex = 5;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(13, 117);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 4;
            this.label1.Text = "通信方式";
            // 
            // lblKindSelect
            // 
            this.lblKindSelect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblKindSelect.AutoSize = true;
            this.lblKindSelect.Location = new System.Drawing.Point(13, 484);
            this.lblKindSelect.Name = "lblKindSelect";
            this.lblKindSelect.Size = new System.Drawing.Size(188, 12);
            this.lblKindSelect.TabIndex = 11;
            this.lblKindSelect.Text = "一括選択する機種を選択してください。";
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.BackColor = System.Drawing.Color.Transparent;
            this.btnCancel.Location = new System.Drawing.Point(885, 567);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(105, 40);
            this.btnCancel.TabIndex = 16;
            this.btnCancel.Text = "ｷｬﾝｾﾙ";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnSystemRestore
            // 
            this.btnSystemRestore.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSystemRestore.BackColor = System.Drawing.Color.Transparent;
            this.btnSystemRestore.Location = new System.Drawing.Point(744, 567);
            this.btnSystemRestore.Name = "btnSystemRestore";
            this.btnSystemRestore.Size = new System.Drawing.Size(135, 40);
            this.btnSystemRestore.TabIndex = 15;
            this.btnSystemRestore.Text = "設定ﾌｧｲﾙを復元する";
            this.btnSystemRestore.UseVisualStyleBackColor = true;
            // 
            // cmbDeviceType
            // 
            this.cmbDeviceType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmbDeviceType.BackColor = System.Drawing.Color.White;
            this.cmbDeviceType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbDeviceType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDeviceType.FormattingEnabled = true;
            this.cmbDeviceType.KeyName = "";
            this.cmbDeviceType.Location = new System.Drawing.Point(12, 501);
            this.cmbDeviceType.Name = "cmbDeviceType";
            this.cmbDeviceType.Size = new System.Drawing.Size(211, 20);
            this.cmbDeviceType.TabIndex = 12;
            // 
            // btnAllRelease
            // 
            this.btnAllRelease.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnAllRelease.BackColor = System.Drawing.Color.Transparent;
            this.btnAllRelease.Location = new System.Drawing.Point(392, 499);
            this.btnAllRelease.Name = "btnAllRelease";
            this.btnAllRelease.Size = new System.Drawing.Size(165, 26);
            this.btnAllRelease.TabIndex = 14;
            this.btnAllRelease.Text = "一括解除";
            this.btnAllRelease.UseVisualStyleBackColor = true;
            // 
            // txtSysName
            // 
            this.txtSysName.InputMask = "";
            this.txtSysName.KeyName = "";
            this.txtSysName.Language = default(QuaviLin.IxgConsts.ELanguage?);
            this.txtSysName.Location = new System.Drawing.Point(15, 89);
            this.txtSysName.Name = "txtSysName";
            this.txtSysName.Size = new System.Drawing.Size(237, 19);
            this.txtSysName.TabIndex = 3;
            // 
            // lblTerList
            // 
            this.lblTerList.BackColor = System.Drawing.Color.AliceBlue;
            this.lblTerList.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblTerList.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblTerList.Location = new System.Drawing.Point(12, 213);
            this.lblTerList.Name = "lblTerList";
            this.lblTerList.Size = new System.Drawing.Size(967, 20);
            this.lblTerList.TabIndex = 9;
            this.lblTerList.Text = "端末検索List";
            this.lblTerList.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblSelect
            // 
            this.lblSelect.AutoSize = true;
            this.lblSelect.Location = new System.Drawing.Point(13, 145);
            this.lblSelect.Name = "lblSelect";
            this.lblSelect.Size = new System.Drawing.Size(380, 12);
            this.lblSelect.TabIndex = 7;
            this.lblSelect.Text = "設定ﾌｧｲﾙを復元するｼｽﾃﾑに含める端末を端末検索Listから選択してください。";
            // 
            // btnAllSelect
            // 
            this.btnAllSelect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnAllSelect.BackColor = System.Drawing.Color.Transparent;
            this.btnAllSelect.Location = new System.Drawing.Point(229, 499);
            this.btnAllSelect.Name = "btnAllSelect";
            this.btnAllSelect.Size = new System.Drawing.Size(163, 26);
            this.btnAllSelect.TabIndex = 13;
            this.btnAllSelect.Text = "一括選択";
            this.btnAllSelect.UseVisualStyleBackColor = true;
            // 
            // lblStartAddress
            // 
            this.lblStartAddress.AutoSize = true;
            this.lblStartAddress.Location = new System.Drawing.Point(13, 68);
            this.lblStartAddress.Name = "lblStartAddress";
            this.lblStartAddress.Size = new System.Drawing.Size(265, 12);
            this.lblStartAddress.TabIndex = 2;
            this.lblStartAddress.Text = "設定ﾌｧｲﾙを復元するｼｽﾃﾑの名称を入力してください。";
            // 
            // lblVersion
            // 
            this.lblVersion.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblVersion.Location = new System.Drawing.Point(16, 10);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(979, 43);
            this.lblVersion.TabIndex = 1;
            this.lblVersion.Text = "設定ﾌｧｲﾙの復元";
            this.lblVersion.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // shcTitle
            // 
            this.shcTitle.Location = new System.Drawing.Point(0, 0);
            this.shcTitle.Margin = new System.Windows.Forms.Padding(0);
            this.shcTitle.Name = "shcTitle";
            this.shcTitle.Shapes.AddRange(new Microsoft.VisualBasic.PowerPacks.Shape[] {
            this.rctTitle});
            this.shcTitle.Size = new System.Drawing.Size(1014, 621);
            this.shcTitle.TabIndex = 0;
            this.shcTitle.TabStop = false;
            // 
            // rctTitle
            // 
            this.rctTitle.BorderColor = System.Drawing.Color.DarkOrange;
            this.rctTitle.BorderWidth = 2;
            this.rctTitle.Location = new System.Drawing.Point(15, 9);
            this.rctTitle.Name = "rctTitle";
            this.rctTitle.Size = new System.Drawing.Size(981, 45);
            // 
            // gdSystemRestore
            // 
            this.gdSystemRestore.AllowFiltering = true;
            this.gdSystemRestore.AllowMerging = C1.Win.C1FlexGrid.AllowMergingEnum.Custom;
            this.gdSystemRestore.DrawMode = C1.Win.C1FlexGrid.DrawModeEnum.OwnerDraw;
            this.gdSystemRestore.Font = new System.Drawing.Font("MS UI Gothic", 9F);
            this.gdSystemRestore.KeyActionTab = C1.Win.C1FlexGrid.KeyActionEnum.MoveAcrossOut;
            this.gdSystemRestore.Location = new System.Drawing.Point(12, 232);
            this.gdSystemRestore.Name = "gdSystemRestore";
            this.gdSystemRestore.NullEmptyString = ";";
            this.gdSystemRestore.Rows.Count = 2;
            this.gdSystemRestore.Rows.DefaultSize = 18;
            this.gdSystemRestore.Rows.Fixed = 2;
            this.gdSystemRestore.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.gdSystemRestore.ScrollOptions = C1.Win.C1FlexGrid.ScrollFlags.DelayedScroll;
            this.gdSystemRestore.Size = new System.Drawing.Size(985, 240);
            this.gdSystemRestore.StyleInfo = resources.GetString("gdSystemRestore.StyleInfo");
            this.gdSystemRestore.TabIndex = 10;
            this.gdSystemRestore.UseCompatibleTextRendering = true;
            this.gdSystemRestore.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
            this.gdSystemRestore.ColumnInfo = "0,0,0,0,0,90,Columns:";
            this.gdSystemRestore.AutoClipboard = true;
            this.gdSystemRestore.ExcelLikeCursorJump = true;
            this.gdSystemRestore.ClipboardCopyWithZeroWidth = true;
            this.gdSystemRestore.ClipboardCopyWithHide = false;
            // 
            // lblComment2
            // 
            this.lblComment2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblComment2.AutoSize = true;
            this.lblComment2.ForeColor = System.Drawing.Color.Red;
            this.lblComment2.Location = new System.Drawing.Point(843, 68);
            this.lblComment2.Name = "lblComment2";
            this.lblComment2.Size = new System.Drawing.Size(89, 12);
            this.lblComment2.TabIndex = 74;
            this.lblComment2.Text = "※入力必須項目";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.ForeColor = System.Drawing.Color.Red;
            this.label4.Location = new System.Drawing.Point(357, 68);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(17, 12);
            this.label4.TabIndex = 76;
            this.label4.Text = "※";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(139, 117);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(0, 12);
            this.label3.TabIndex = 75;
            // 
            // lblInputRequired
            // 
            this.lblInputRequired.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblInputRequired.AutoSize = true;
            this.lblInputRequired.BackColor = System.Drawing.Color.Transparent;
            this.lblInputRequired.ForeColor = System.Drawing.Color.Red;
            this.lblInputRequired.Location = new System.Drawing.Point(908, 218);
            this.lblInputRequired.Name = "lblInputRequired";
            this.lblInputRequired.Size = new System.Drawing.Size(35, 12);
            this.lblInputRequired.TabIndex = 77;
            this.lblInputRequired.Text = "label1";
            // 
            // lblNotes
            // 
            this.lblNotes.AutoSize = true;
            this.lblNotes.Location = new System.Drawing.Point(139, 183);
            this.lblNotes.Name = "lblNotes";
            this.lblNotes.Size = new System.Drawing.Size(714, 12);
            this.lblNotes.TabIndex = 78;
            this.lblNotes.Text = "設定ﾌｧｲﾙを復元する端末に、「ｼｽﾃﾑ拡張設定」が「有効」の端末が存在する場合は、IX-MV,IX-DA(-*),IX-BAの端末の復元をすることはできません。";
            // 
            // lblTERM_SEARCH_NIC_SELECT_GUIDE
            // 
            this.lblTERM_SEARCH_NIC_SELECT_GUIDE.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblTERM_SEARCH_NIC_SELECT_GUIDE.Location = new System.Drawing.Point(10, 532);
            this.lblTERM_SEARCH_NIC_SELECT_GUIDE.Name = "lblTERM_SEARCH_NIC_SELECT_GUIDE";
            this.lblTERM_SEARCH_NIC_SELECT_GUIDE.Size = new System.Drawing.Size(832, 30);
            this.lblTERM_SEARCH_NIC_SELECT_GUIDE.TabIndex = 21;
            this.lblTERM_SEARCH_NIC_SELECT_GUIDE.Text = "このPCで起動しているIX-SOFTを検索する場合は、IX-SOFTと同じNICを選択してください";
            // 
            // SystemRestore
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(1014, 621);
            this.Controls.Add(this.lblTERM_SEARCH_NIC_SELECT_GUIDE);
            this.Controls.Add(this.lblNotes);
            this.Controls.Add(this.lblInputRequired);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.lblComment2);
            this.Controls.Add(this.btnSearch);
            this.Controls.Add(this.cmbTransmission);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblKindSelect);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSystemRestore);
            this.Controls.Add(this.cmbDeviceType);
            this.Controls.Add(this.btnAllRelease);
            this.Controls.Add(this.txtSysName);
            this.Controls.Add(this.lblTerList);
            this.Controls.Add(this.lblSelect);
            this.Controls.Add(this.btnAllSelect);
            this.Controls.Add(this.lblStartAddress);
            this.Controls.Add(this.lblVersion);
            this.Controls.Add(this.gdSystemRestore);
            this.Controls.Add(this.shcTitle);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "SystemRestore";
            this.Text = "SystemRestore";
            ((System.ComponentModel.ISupportInitialize)(this.gdSystemRestore)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private enum _EField
        {
            COL_SELECT,
            COL_NUMBER,
            COL_NAME,
            COL_LOCATION,
            COL_KIND,
            COL_IP,
            COL_MAC,
            COL_ID,
            COL_PW,
            COL_STATUS,
            //付番用
            COL_IP_SORT,
            COL_FIRMWAREVERSION,
            COL_NUM             //!<列数
        };
    }
}
