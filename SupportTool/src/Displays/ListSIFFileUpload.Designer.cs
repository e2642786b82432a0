using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;
using System.Collections.Concurrent;
using System.Data.SQLite;
using C1.Win.C1FlexGrid;
using NLog;

using DravoDex.Net.Application;
using QuaviLin.Commons;
using static QuaviLin.IxgConsts;

using SupportTool.Commons;
using SupportTool.ConfigFiles;
using SupportTool.Controls;
using SupportTool.Displays;
using SupportTool.Forms;
using SupportTool.Sql;
using SupportTool.Transmissions;
using QuaviLin.Controls;
using System.ComponentModel;
using System.Drawing;

namespace SupportTool.Displays
{
    public partial class ListSIFFileUpload
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ListSIFFileUpload));
            this.lblSelect = new System.Windows.Forms.Label();
            this.lblTerList = new System.Windows.Forms.Label();
            this.btnSIFFileUpload = new QuaviLin.Controls.IxButton();
            this.cmbDeviceType = new SupportTool.Controls.BaseComboBoxNoEdit();
            this.lblSelectKind = new System.Windows.Forms.Label();
            this.btnAllSelect = new QuaviLin.Controls.IxButton();
            this.btnAllRelease = new QuaviLin.Controls.IxButton();
            this.gdBase = new SupportTool.Controls.BaseGrid();
            this.rbSif = new System.Windows.Forms.RadioButton();
            this.rbSifConf = new System.Windows.Forms.RadioButton();
            this.lblFileSelect = new System.Windows.Forms.Label();
            this.txtFile = new SupportTool.Controls.BaseTextBoxNoEdit();
            this.btnSelect = new QuaviLin.Controls.IxButton();
            this.lblTitle = new QuaviLin.Controls.BorderLabel();
            ((System.ComponentModel.ISupportInitialize)(this.gdBase)).BeginInit();
            this.SuspendLayout();
            // 
            // lblSelect
            // 
            this.lblSelect.AutoSize = true;
            this.lblSelect.Location = new System.Drawing.Point(12, 85);
            this.lblSelect.Name = "lblSelect";
            this.lblSelect.Size = new System.Drawing.Size(195, 12);
            this.lblSelect.TabIndex = 9;
            this.lblSelect.Text = "アップロードするファイルを選択してください";
            // 
            // lblTerList
            // 
            this.lblTerList.BackColor = System.Drawing.Color.AliceBlue;
            this.lblTerList.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblTerList.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblTerList.Location = new System.Drawing.Point(14, 215);
            this.lblTerList.Name = "lblTerList";
            this.lblTerList.Size = new System.Drawing.Size(892, 20);
            this.lblTerList.TabIndex = 12;
            this.lblTerList.Text = "端末List";
            this.lblTerList.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnSIFFileUpload
            // 
            this.btnSIFFileUpload.BackColor = System.Drawing.Color.Transparent;
            this.btnSIFFileUpload.Location = new System.Drawing.Point(780, 569);
            this.btnSIFFileUpload.Name = "btnSIFFileUpload";
            this.btnSIFFileUpload.Size = new System.Drawing.Size(156, 40);
            this.btnSIFFileUpload.TabIndex = 17;
            this.btnSIFFileUpload.Text = "SIF設定ﾌｧｲﾙ\nｱｯﾌﾟﾛｰﾄﾞ開始";
            this.btnSIFFileUpload.UseVisualStyleBackColor = false;
            // 
            // cmbDeviceType
            // 
            this.cmbDeviceType.BackColor = System.Drawing.Color.White;
            this.cmbDeviceType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbDeviceType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDeviceType.FormattingEnabled = true;
            this.cmbDeviceType.KeyName = "";
            this.cmbDeviceType.Location = new System.Drawing.Point(14, 522);
            this.cmbDeviceType.Name = "cmbDeviceType";
            this.cmbDeviceType.Size = new System.Drawing.Size(216, 20);
            this.cmbDeviceType.TabIndex = 13;
            // 
            // lblSelectKind
            // 
            this.lblSelectKind.AutoSize = true;
            this.lblSelectKind.Location = new System.Drawing.Point(12, 505);
            this.lblSelectKind.Name = "lblSelectKind";
            this.lblSelectKind.Size = new System.Drawing.Size(180, 12);
            this.lblSelectKind.TabIndex = 14;
            this.lblSelectKind.Text = "一括選択する機種を選択してください";
            // 
            // btnAllSelect
            // 
            this.btnAllSelect.BackColor = System.Drawing.Color.Transparent;
            this.btnAllSelect.Location = new System.Drawing.Point(233, 520);
            this.btnAllSelect.Name = "btnAllSelect";
            this.btnAllSelect.Size = new System.Drawing.Size(162, 23);
            this.btnAllSelect.TabIndex = 15;
            this.btnAllSelect.Text = "一括選択";
            this.btnAllSelect.UseVisualStyleBackColor = false;
            // 
            // btnAllRelease
            // 
            this.btnAllRelease.BackColor = System.Drawing.Color.Transparent;
            this.btnAllRelease.Location = new System.Drawing.Point(397, 520);
            this.btnAllRelease.Name = "btnAllRelease";
            this.btnAllRelease.Size = new System.Drawing.Size(165, 23);
            this.btnAllRelease.TabIndex = 16;
            this.btnAllRelease.Text = "一括解除";
            this.btnAllRelease.UseVisualStyleBackColor = false;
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
            this.gdBase.ExcelLikeCursorJump = true;
            this.gdBase.Font = new System.Drawing.Font("MS UI Gothic", 9F);
            this.gdBase.KeyActionTab = C1.Win.C1FlexGrid.KeyActionEnum.Ender;
            this.gdBase.Location = new System.Drawing.Point(14, 234);
            this.gdBase.Name = "gdBase";
            this.gdBase.NullEmptyString = ";";
            this.gdBase.Rows.Count = 2;
            this.gdBase.Rows.DefaultSize = 18;
            this.gdBase.Rows.Fixed = 2;
            this.gdBase.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.gdBase.ScrollOptions = C1.Win.C1FlexGrid.ScrollFlags.ShowScrollBars;
            this.gdBase.Size = new System.Drawing.Size(912, 256);
            this.gdBase.StyleInfo = resources.GetString("gdBase.StyleInfo");
            this.gdBase.TabIndex = 4;
            // 
            // rbSif
            // 
            this.rbSif.AutoSize = true;
            this.rbSif.BackColor = System.Drawing.Color.Transparent;
            this.rbSif.Checked = true;
            this.rbSif.Location = new System.Drawing.Point(38, 109);
            this.rbSif.Name = "rbSif";
            this.rbSif.Size = new System.Drawing.Size(123, 16);
            this.rbSif.TabIndex = 18;
            this.rbSif.TabStop = true;
            this.rbSif.Text = "SIF通信設定(sif.ini)";
            this.rbSif.UseVisualStyleBackColor = false;
            // 
            // rbSifConf
            // 
            this.rbSifConf.AutoSize = true;
            this.rbSifConf.BackColor = System.Drawing.Color.Transparent;
            this.rbSifConf.Location = new System.Drawing.Point(37, 131);
            this.rbSifConf.Name = "rbSifConf";
            this.rbSifConf.Size = new System.Drawing.Size(171, 16);
            this.rbSifConf.TabIndex = 19;
            this.rbSifConf.Text = "SIFﾊﾟﾗﾒｰﾀｰ設定(sif_conf.ini)";
            this.rbSifConf.UseVisualStyleBackColor = false;
            // 
            // lblFileSelect
            // 
            this.lblFileSelect.AutoSize = true;
            this.lblFileSelect.Location = new System.Drawing.Point(12, 165);
            this.lblFileSelect.Name = "lblFileSelect";
            this.lblFileSelect.Size = new System.Drawing.Size(128, 12);
            this.lblFileSelect.TabIndex = 20;
            this.lblFileSelect.Text = "ｱｯﾌﾟﾛｰﾄﾞ対象ﾌｧｲﾙ選択";
            // 
            // txtFile
            // 
            this.txtFile.InputMask = "";
            this.txtFile.KeyName = "";
            this.txtFile.Location = new System.Drawing.Point(37, 186);
            this.txtFile.Name = "txtFile";
            this.txtFile.ReadOnly = true;
            this.txtFile.Size = new System.Drawing.Size(417, 19);
            this.txtFile.TabIndex = 21;
            // 
            // btnSelect
            // 
            this.btnSelect.BackColor = System.Drawing.Color.Transparent;
            this.btnSelect.Location = new System.Drawing.Point(460, 184);
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.Size = new System.Drawing.Size(52, 23);
            this.btnSelect.TabIndex = 22;
            this.btnSelect.Text = "参照";
            this.btnSelect.UseVisualStyleBackColor = false;
            // 
            // lblTitle
            // 
            this.lblTitle.BorderThickness = 2F;
            this.lblTitle.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblTitle.Location = new System.Drawing.Point(13, 16);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(923, 45);
            this.lblTitle.TabIndex = 8;
            this.lblTitle.Text = "SIF設定ﾌｧｲﾙのｱｯﾌﾟﾛｰﾄﾞ";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ListSIFFileUpload
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(950, 616);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.btnSelect);
            this.Controls.Add(this.txtFile);
            this.Controls.Add(this.lblFileSelect);
            this.Controls.Add(this.rbSifConf);
            this.Controls.Add(this.rbSif);
            this.Controls.Add(this.btnAllRelease);
            this.Controls.Add(this.btnAllSelect);
            this.Controls.Add(this.lblSelectKind);
            this.Controls.Add(this.cmbDeviceType);
            this.Controls.Add(this.btnSIFFileUpload);
            this.Controls.Add(this.lblSelect);
            this.Controls.Add(this.lblTerList);
            this.Controls.Add(this.gdBase);
            this.Name = "ListSIFFileUpload";
            this.Text = "ListSIFFileUpload";
            ((System.ComponentModel.ISupportInitialize)(this.gdBase)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblSelect;
        private QuaviLin.Controls.IxButton btnSIFFileUpload;
        private System.Windows.Forms.Label lblTerList;
        private SupportTool.Controls.BaseComboBoxNoEdit cmbDeviceType;
        private System.Windows.Forms.Label lblSelectKind;
        private QuaviLin.Controls.IxButton btnAllSelect;
        private QuaviLin.Controls.IxButton btnAllRelease;
        private SupportTool.Controls.BaseGrid gdBase;
        private System.Windows.Forms.RadioButton rbSif;
        private System.Windows.Forms.RadioButton rbSifConf;
        private System.Windows.Forms.Label lblFileSelect;
        private SupportTool.Controls.BaseTextBoxNoEdit txtFile;
        private QuaviLin.Controls.IxButton btnSelect;
        private QuaviLin.Controls.BorderLabel lblTitle;
    }
}
