using QuaviLin.Controls;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SupportTool.Displays
{
    partial class ListCertificateUpload
    {
        /// <summary> 
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Microsoft.VisualBasic.PowerPacks.RectangleShape rctTitle;
        private Microsoft.VisualBasic.PowerPacks.ShapeContainer shcTitle;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Label lblSelect;
        private IxButton btnCertificateUpload;
        private System.Windows.Forms.Label lblTerList;
        private SupportTool.Controls.BaseComboBoxNoEdit cmbDeviceType;
        private System.Windows.Forms.Label lblSelectKind;
        private IxButton btnAllSelect;
        private IxButton btnAllRelease;
        private SupportTool.Controls.BaseGrid gdBase;
        private System.Windows.Forms.RadioButton rbHTTPSCertificate;
        private System.Windows.Forms.Label lblCaFile;
        private SupportTool.Controls.BaseTextBoxNoEdit txtCaFile;
        private IxButton btnCaRefer;
        private System.Windows.Forms.RadioButton rbIEEE802Certificate;
        private IxButton btnCertificateDelete;
        private System.Windows.Forms.Label lblSelectCertificate;
        private System.Windows.Forms.Label lblUploadCertificate;
        private static List<string> m_ThreadCntList = new List<string>();
        private static object m_lockThreadCntObject = new object();

        private static List<string> eThreadCntList
        {
            get
            {
                lock (m_lockThreadCntObject)
                {
                    return m_ThreadCntList;
                }
            }
        }

        private System.Windows.Forms.Label lblClientFile;
        private IxButton btnClientRefer;
        private SupportTool.Controls.BaseTextBoxNoEdit txtClientFile;
        private IxButton btnClientPrivateKeyRefer;
        private SupportTool.Controls.BaseTextBoxNoEdit txtClientPrivateKeyFile;
        private System.Windows.Forms.Label lblClientPrivateKeyFile;
        private CertificateSelectMode m_SelectMode;
        public CertificateSelectMode Mode { get { return m_SelectMode; } }

        private int RIGHT_END  = 926;

        //------------------------------------------------------------------------------
        // デザイナーサポートに必要なメソッドです。
        // メソッドの内容を変更しないでください。
        //------------------------------------------------------------------------------
        #region デザイナーサポートに必要なメソッドです。
        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true、破棄しない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ListCertificateUpload));
            this.btnClientPrivateKeyRefer = new QuaviLin.Controls.IxButton();
            this.txtClientPrivateKeyFile = new SupportTool.Controls.BaseTextBoxNoEdit();
            this.lblClientPrivateKeyFile = new System.Windows.Forms.Label();
            this.btnClientRefer = new QuaviLin.Controls.IxButton();
            this.txtClientFile = new SupportTool.Controls.BaseTextBoxNoEdit();
            this.lblClientFile = new System.Windows.Forms.Label();
            this.lblUploadCertificate = new System.Windows.Forms.Label();
            this.lblSelectCertificate = new System.Windows.Forms.Label();
            this.btnCertificateDelete = new QuaviLin.Controls.IxButton();
            this.rbIEEE802Certificate = new System.Windows.Forms.RadioButton();
            this.btnCaRefer = new QuaviLin.Controls.IxButton();
            this.txtCaFile = new SupportTool.Controls.BaseTextBoxNoEdit();
            this.lblCaFile = new System.Windows.Forms.Label();
            this.rbHTTPSCertificate = new System.Windows.Forms.RadioButton();
            this.btnAllRelease = new QuaviLin.Controls.IxButton();
            this.btnAllSelect = new QuaviLin.Controls.IxButton();
            this.lblSelectKind = new System.Windows.Forms.Label();
            this.cmbDeviceType = new SupportTool.Controls.BaseComboBoxNoEdit();
            this.btnCertificateUpload = new QuaviLin.Controls.IxButton();
            this.lblSelect = new System.Windows.Forms.Label();
            this.lblTitle = new System.Windows.Forms.Label();
            this.lblTerList = new System.Windows.Forms.Label();
            this.gdBase = new SupportTool.Controls.BaseGrid();
            this.shcTitle = new Microsoft.VisualBasic.PowerPacks.ShapeContainer();
            this.rctTitle = new Microsoft.VisualBasic.PowerPacks.RectangleShape();
            ((System.ComponentModel.ISupportInitialize)(this.gdBase)).BeginInit();
            this.SuspendLayout();
            // 
            // btnClientPrivateKeyRefer
            // 
            this.btnClientPrivateKeyRefer.BackColor = System.Drawing.Color.Transparent;
            this.btnClientPrivateKeyRefer.Location = new System.Drawing.Point(720, 318);
            this.btnClientPrivateKeyRefer.Name = "btnClientPrivateKeyRefer";
            this.btnClientPrivateKeyRefer.Size = new System.Drawing.Size(52, 23);
            this.btnClientPrivateKeyRefer.TabIndex = 15;
            this.btnClientPrivateKeyRefer.Text = "参照";
            this.btnClientPrivateKeyRefer.UseVisualStyleBackColor = false;
            // 
            // txtClientPrivateKeyFile
            // 
            this.txtClientPrivateKeyFile.InputMask = "";
            this.txtClientPrivateKeyFile.KeyName = "";
            this.txtClientPrivateKeyFile.Location = new System.Drawing.Point(79, 319);
            this.txtClientPrivateKeyFile.Name = "txtClientPrivateKeyFile";
            this.txtClientPrivateKeyFile.ReadOnly = true;
            this.txtClientPrivateKeyFile.Size = new System.Drawing.Size(635, 19);
            this.txtClientPrivateKeyFile.TabIndex = 14;
            // 
            // lblClientPrivateKeyFile
            // 
            this.lblClientPrivateKeyFile.AutoSize = true;
            this.lblClientPrivateKeyFile.Location = new System.Drawing.Point(54, 298);
            this.lblClientPrivateKeyFile.Name = "lblClientPrivateKeyFile";
            this.lblClientPrivateKeyFile.Size = new System.Drawing.Size(229, 12);
            this.lblClientPrivateKeyFile.TabIndex = 13;
            this.lblClientPrivateKeyFile.Text = "ｸﾗｲｱﾝﾄﾌﾟﾗｲﾍﾞｰﾄｷｰﾌｧｲﾙを指定してください。";
            // 
            // btnClientRefer
            // 
            this.btnClientRefer.BackColor = System.Drawing.Color.Transparent;
            this.btnClientRefer.Location = new System.Drawing.Point(720, 266);
            this.btnClientRefer.Name = "btnClientRefer";
            this.btnClientRefer.Size = new System.Drawing.Size(52, 23);
            this.btnClientRefer.TabIndex = 12;
            this.btnClientRefer.Text = "参照";
            this.btnClientRefer.UseVisualStyleBackColor = false;
            // 
            // txtClientFile
            // 
            this.txtClientFile.InputMask = "";
            this.txtClientFile.KeyName = "";
            this.txtClientFile.Location = new System.Drawing.Point(79, 267);
            this.txtClientFile.Name = "txtClientFile";
            this.txtClientFile.ReadOnly = true;
            this.txtClientFile.Size = new System.Drawing.Size(635, 19);
            this.txtClientFile.TabIndex = 11;
            // 
            // lblClientFile
            // 
            this.lblClientFile.AutoSize = true;
            this.lblClientFile.Location = new System.Drawing.Point(54, 246);
            this.lblClientFile.Name = "lblClientFile";
            this.lblClientFile.Size = new System.Drawing.Size(189, 12);
            this.lblClientFile.TabIndex = 10;
            this.lblClientFile.Text = "ｸﾗｲｱﾝﾄ認証ﾌｧｲﾙを指定してください。";
            // 
            // lblUploadCertificate
            // 
            this.lblUploadCertificate.AutoSize = true;
            this.lblUploadCertificate.Location = new System.Drawing.Point(54, 142);
            this.lblUploadCertificate.Name = "lblUploadCertificate";
            this.lblUploadCertificate.Size = new System.Drawing.Size(244, 12);
            this.lblUploadCertificate.TabIndex = 5;
            this.lblUploadCertificate.Text = "端末ごとに設定してある証明書をｱｯﾌﾟﾛｰﾄﾞします。";
            // 
            // lblSelectCertificate
            // 
            this.lblSelectCertificate.AutoSize = true;
            this.lblSelectCertificate.Location = new System.Drawing.Point(12, 82);
            this.lblSelectCertificate.Name = "lblSelectCertificate";
            this.lblSelectCertificate.Size = new System.Drawing.Size(233, 12);
            this.lblSelectCertificate.TabIndex = 2;
            this.lblSelectCertificate.Text = "証明書を更新する認証規格を選択してください。";
            // 
            // btnCertificateDelete
            // 
            this.btnCertificateDelete.BackColor = System.Drawing.Color.Transparent;
            this.btnCertificateDelete.Location = new System.Drawing.Point(683, 716);
            this.btnCertificateDelete.Name = "btnCertificateDelete";
            this.btnCertificateDelete.Size = new System.Drawing.Size(117, 40);
            this.btnCertificateDelete.TabIndex = 24;
            this.btnCertificateDelete.Text = "削除";
            this.btnCertificateDelete.UseVisualStyleBackColor = false;
            // 
            // rbIEEE802Certificate
            // 
            this.rbIEEE802Certificate.AutoSize = true;
            this.rbIEEE802Certificate.BackColor = System.Drawing.Color.Transparent;
            this.rbIEEE802Certificate.Location = new System.Drawing.Point(38, 172);
            this.rbIEEE802Certificate.Name = "rbIEEE802Certificate";
            this.rbIEEE802Certificate.Size = new System.Drawing.Size(116, 16);
            this.rbIEEE802Certificate.TabIndex = 6;
            this.rbIEEE802Certificate.Text = "IEEE802.1X証明書";
            this.rbIEEE802Certificate.UseVisualStyleBackColor = false;
            // 
            // btnCaRefer
            // 
            this.btnCaRefer.BackColor = System.Drawing.Color.Transparent;
            this.btnCaRefer.Location = new System.Drawing.Point(720, 214);
            this.btnCaRefer.Name = "btnCaRefer";
            this.btnCaRefer.Size = new System.Drawing.Size(52, 23);
            this.btnCaRefer.TabIndex = 9;
            this.btnCaRefer.Text = "参照";
            this.btnCaRefer.UseVisualStyleBackColor = false;
            // 
            // txtCaFile
            // 
            this.txtCaFile.InputMask = "";
            this.txtCaFile.KeyName = "";
            this.txtCaFile.Location = new System.Drawing.Point(79, 215);
            this.txtCaFile.Name = "txtCaFile";
            this.txtCaFile.ReadOnly = true;
            this.txtCaFile.Size = new System.Drawing.Size(635, 19);
            this.txtCaFile.TabIndex = 8;
            // 
            // lblCaFile
            // 
            this.lblCaFile.AutoSize = true;
            this.lblCaFile.Location = new System.Drawing.Point(54, 194);
            this.lblCaFile.Name = "lblCaFile";
            this.lblCaFile.Size = new System.Drawing.Size(165, 12);
            this.lblCaFile.TabIndex = 7;
            this.lblCaFile.Text = "CA認証ﾌｧｲﾙを指定してください。";
            // 
            // rbHTTPSCertificate
            // 
            this.rbHTTPSCertificate.AutoSize = true;
            this.rbHTTPSCertificate.BackColor = System.Drawing.Color.Transparent;
            this.rbHTTPSCertificate.Checked = true;
            this.rbHTTPSCertificate.Location = new System.Drawing.Point(38, 118);
            this.rbHTTPSCertificate.Name = "rbHTTPSCertificate";
            this.rbHTTPSCertificate.Size = new System.Drawing.Size(95, 16);
            this.rbHTTPSCertificate.TabIndex = 3;
            this.rbHTTPSCertificate.TabStop = true;
            this.rbHTTPSCertificate.Text = "HTTPS証明書";
            this.rbHTTPSCertificate.UseVisualStyleBackColor = false;
            // 
            // btnAllRelease
            // 
            this.btnAllRelease.BackColor = System.Drawing.Color.Transparent;
            this.btnAllRelease.Location = new System.Drawing.Point(397, 683);
            this.btnAllRelease.Name = "btnAllRelease";
            this.btnAllRelease.Size = new System.Drawing.Size(165, 25);
            this.btnAllRelease.TabIndex = 23;
            this.btnAllRelease.Text = "一括解除";
            this.btnAllRelease.UseVisualStyleBackColor = false;
            // 
            // btnAllSelect
            // 
            this.btnAllSelect.BackColor = System.Drawing.Color.Transparent;
            this.btnAllSelect.Location = new System.Drawing.Point(233, 683);
            this.btnAllSelect.Name = "btnAllSelect";
            this.btnAllSelect.Size = new System.Drawing.Size(163, 25);
            this.btnAllSelect.TabIndex = 21;
            this.btnAllSelect.Text = "一括選択";
            this.btnAllSelect.UseVisualStyleBackColor = false;
            // 
            // lblSelectKind
            // 
            this.lblSelectKind.AutoSize = true;
            this.lblSelectKind.Location = new System.Drawing.Point(12, 667);
            this.lblSelectKind.Name = "lblSelectKind";
            this.lblSelectKind.Size = new System.Drawing.Size(180, 12);
            this.lblSelectKind.TabIndex = 19;
            this.lblSelectKind.Text = "一括選択する機種を選択してください";
            // 
            // cmbDeviceType
            // 
            this.cmbDeviceType.BackColor = System.Drawing.Color.White;
            this.cmbDeviceType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbDeviceType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDeviceType.FormattingEnabled = true;
            this.cmbDeviceType.KeyName = "";
            this.cmbDeviceType.Location = new System.Drawing.Point(14, 684);
            this.cmbDeviceType.Name = "cmbDeviceType";
            this.cmbDeviceType.Size = new System.Drawing.Size(216, 20);
            this.cmbDeviceType.TabIndex = 20;
            // 
            // btnCertificateUpload
            // 
            this.btnCertificateUpload.BackColor = System.Drawing.Color.Transparent;
            this.btnCertificateUpload.Location = new System.Drawing.Point(815, 716);
            this.btnCertificateUpload.Name = "btnCertificateUpload";
            this.btnCertificateUpload.Size = new System.Drawing.Size(117, 40);
            this.btnCertificateUpload.TabIndex = 25;
            this.btnCertificateUpload.Text = "更新";
            this.btnCertificateUpload.UseVisualStyleBackColor = false;
            // 
            // lblSelect
            // 
            this.lblSelect.AutoSize = true;
            this.lblSelect.Location = new System.Drawing.Point(12, 359);
            this.lblSelect.Name = "lblSelect";
            this.lblSelect.Size = new System.Drawing.Size(124, 12);
            this.lblSelect.TabIndex = 16;
            this.lblSelect.Text = "ｱｯﾌﾟﾛｰﾄﾞ対象機器選択";
            // 
            // lblTitle
            // 
            this.lblTitle.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblTitle.Location = new System.Drawing.Point(15, 17);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(917, 43);
            this.lblTitle.TabIndex = 1;
            this.lblTitle.Text = "証明書ｱｯﾌﾟﾛｰﾄﾞ/削除";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblTerList
            // 
            this.lblTerList.BackColor = System.Drawing.Color.AliceBlue;
            this.lblTerList.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblTerList.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblTerList.Location = new System.Drawing.Point(14, 377);
            this.lblTerList.Name = "lblTerList";
            this.lblTerList.Size = new System.Drawing.Size(892, 20);
            this.lblTerList.TabIndex = 17;
            this.lblTerList.Text = "端末List";
            this.lblTerList.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // gdBase
            // 
            this.gdBase.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
            this.gdBase.AllowFiltering = true;
            this.gdBase.AllowMerging = C1.Win.C1FlexGrid.AllowMergingEnum.Spill;
            this.gdBase.AutoClipboard = true;
            this.gdBase.ClipboardCopyWithHide = false;
            this.gdBase.ClipboardCopyWithZeroWidth = true;
            this.gdBase.ColumnInfo = "0,0,0,0,0,90,Columns:";
            this.gdBase.DrawMode = C1.Win.C1FlexGrid.DrawModeEnum.OwnerDraw;
            this.gdBase.Font = new System.Drawing.Font("MS UI Gothic", 9F);
            this.gdBase.KeyActionTab = C1.Win.C1FlexGrid.KeyActionEnum.MoveAcross;
            this.gdBase.Location = new System.Drawing.Point(14, 396);
            this.gdBase.Name = "gdBase";
            this.gdBase.NullEmptyString = ";";
            this.gdBase.Rows.Count = 2;
            this.gdBase.Rows.DefaultSize = 18;
            this.gdBase.Rows.Fixed = 2;
            this.gdBase.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.gdBase.ScrollOptions = C1.Win.C1FlexGrid.ScrollFlags.ShowScrollBars;
            this.gdBase.Size = new System.Drawing.Size(912, 251);
            this.gdBase.StyleInfo = resources.GetString("gdBase.StyleInfo");
            this.gdBase.TabIndex = 18;
            // 
            // shcTitle
            // 
            this.shcTitle.Location = new System.Drawing.Point(0, 0);
            this.shcTitle.Margin = new System.Windows.Forms.Padding(0);
            this.shcTitle.Name = "shcTitle";
            this.shcTitle.Shapes.AddRange(new Microsoft.VisualBasic.PowerPacks.Shape[] {
            this.rctTitle});
            this.shcTitle.Size = new System.Drawing.Size(950, 769);
            this.shcTitle.TabIndex = 0;
            this.shcTitle.TabStop = false;
            // 
            // rctTitle
            // 
            this.rctTitle.BorderColor = System.Drawing.Color.DarkOrange;
            this.rctTitle.BorderWidth = 2;
            this.rctTitle.Location = new System.Drawing.Point(14, 16);
            this.rctTitle.Name = "Rect2";
            this.rctTitle.Size = new System.Drawing.Size(921, 45);
            // 
            // ListCertificateUpload
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(950, 769);
            this.Controls.Add(this.lblSelect);
            this.Controls.Add(this.lblTerList);
            this.Controls.Add(this.gdBase);
            this.Controls.Add(this.btnClientPrivateKeyRefer);
            this.Controls.Add(this.txtClientPrivateKeyFile);
            this.Controls.Add(this.lblClientPrivateKeyFile);
            this.Controls.Add(this.btnClientRefer);
            this.Controls.Add(this.txtClientFile);
            this.Controls.Add(this.lblClientFile);
            this.Controls.Add(this.lblUploadCertificate);
            this.Controls.Add(this.lblSelectCertificate);
            this.Controls.Add(this.btnCertificateDelete);
            this.Controls.Add(this.rbIEEE802Certificate);
            this.Controls.Add(this.btnCaRefer);
            this.Controls.Add(this.txtCaFile);
            this.Controls.Add(this.lblCaFile);
            this.Controls.Add(this.rbHTTPSCertificate);
            this.Controls.Add(this.btnAllRelease);
            this.Controls.Add(this.btnAllSelect);
            this.Controls.Add(this.lblSelectKind);
            this.Controls.Add(this.cmbDeviceType);
            this.Controls.Add(this.btnCertificateUpload);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.shcTitle);
            this.Name = "ListCertificateUpload";
            this.Text = "ListCertificateUpload";
            ((System.ComponentModel.ISupportInitialize)(this.gdBase)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

    }
}
