namespace SupportTool.Ixg.Dialogs;

partial class QuickSelectionCopy
{
  /// <summary>必要なデザイナー変数です。</summary>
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

  /// <summary>
  /// デザイナー サポートに必要なメソッドです。
  /// </summary>
  private void InitializeComponent()
  {
    this.components = new System.ComponentModel.Container();
    System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(QuickSelectionCopy));
    this.lblQUICK_SELECTION_COPY_LBL_DISPLAY_TITLE = new QuaviLin.Controls.BorderLabel();
    this.btnDlgCommonBtnCancel = new QuaviLin.Controls.IxButton();
    this.btnDLG_CMN_BTN_EXE = new QuaviLin.Controls.IxButton();
    this.grpQUICK_SELECTION_COPY_LBL_FORMER_TERM = new System.Windows.Forms.GroupBox();
    this.cmbQUICK_SELECTION_COPY_LBL_FORMER_TERM_NO_NAME = new SupportTool.Controls.BaseComboBoxNoEdit();
    this.cmbQUICK_SELECTION_COPY_LBL_FORMER_TOU_NO_NAME = new SupportTool.Controls.BaseComboBoxNoEdit();
    this.lblQUICK_SELECTION_COPY_LBL_FORMER_TERM_NO_NAME = new System.Windows.Forms.Label();
    this.lblQUICK_SELECTION_COPY_LBL_FORMER_TOU_NO_NAME = new System.Windows.Forms.Label();
    this.lblQUICK_SELECTION_COPY_LBL_THUMBNAIL_ANNOTATION = new System.Windows.Forms.Label();
    this.grpQUICK_SELECTION_COPY_LBL_COPY_ITEM = new System.Windows.Forms.GroupBox();
    this.chkQUICK_SELECTION_COPY_LBL_THUMBNAIL = new System.Windows.Forms.CheckBox();
    this.chkQUICK_SELECTION_COPY_LBL_CALLEE_ROOM = new System.Windows.Forms.CheckBox();
    this.grpQUICK_SELECTION_COPY_LBL_DESTINATION_TERM = new System.Windows.Forms.GroupBox();
    this.txtQUICK_SELECTION_COPY_LBL_DESTINATION_TERM_SELECT = new SupportTool.Controls.BaseTextBoxNoEdit();
    this.btnDlgCommonBtnSelect = new QuaviLin.Controls.IxButton();
    this.grpQUICK_SELECTION_COPY_LBL_FORMER_TERM.SuspendLayout();
    this.grpQUICK_SELECTION_COPY_LBL_COPY_ITEM.SuspendLayout();
    this.grpQUICK_SELECTION_COPY_LBL_DESTINATION_TERM.SuspendLayout();
    this.SuspendLayout();
    //
    // lblQUICK_SELECTION_COPY_LBL_DISPLAY_TITLE
    //
    this.lblQUICK_SELECTION_COPY_LBL_DISPLAY_TITLE.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
    this.lblQUICK_SELECTION_COPY_LBL_DISPLAY_TITLE.BorderThickness = 2F;
    this.lblQUICK_SELECTION_COPY_LBL_DISPLAY_TITLE.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
    this.lblQUICK_SELECTION_COPY_LBL_DISPLAY_TITLE.Location = new System.Drawing.Point(17, 17);
    this.lblQUICK_SELECTION_COPY_LBL_DISPLAY_TITLE.Name = "lblQUICK_SELECTION_COPY_LBL_DISPLAY_TITLE";
    this.lblQUICK_SELECTION_COPY_LBL_DISPLAY_TITLE.Size = new System.Drawing.Size(442, 44);
    this.lblQUICK_SELECTION_COPY_LBL_DISPLAY_TITLE.TabIndex = 0;
    this.lblQUICK_SELECTION_COPY_LBL_DISPLAY_TITLE.Text = "階層選局のコピー";
    this.lblQUICK_SELECTION_COPY_LBL_DISPLAY_TITLE.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
    //
    // btnDlgCommonBtnCancel
    //
    this.btnDlgCommonBtnCancel.BackColor = System.Drawing.Color.Transparent;
    this.btnDlgCommonBtnCancel.Location = new System.Drawing.Point(361, 447);
    this.btnDlgCommonBtnCancel.Name = "btnDlgCommonBtnCancel";
    this.btnDlgCommonBtnCancel.Size = new System.Drawing.Size(98, 35);
    this.btnDlgCommonBtnCancel.TabIndex = 6;
    this.btnDlgCommonBtnCancel.Text = "キャンセル";
    this.btnDlgCommonBtnCancel.UseVisualStyleBackColor = true;
    //
    // btnDLG_CMN_BTN_EXE
    //
    this.btnDLG_CMN_BTN_EXE.BackColor = System.Drawing.Color.Transparent;
    this.btnDLG_CMN_BTN_EXE.Location = new System.Drawing.Point(240, 447);
    this.btnDLG_CMN_BTN_EXE.Name = "btnDLG_CMN_BTN_EXE";
    this.btnDLG_CMN_BTN_EXE.Size = new System.Drawing.Size(115, 35);
    this.btnDLG_CMN_BTN_EXE.TabIndex = 5;
    this.btnDLG_CMN_BTN_EXE.Text = "実行";
    this.btnDLG_CMN_BTN_EXE.UseVisualStyleBackColor = true;
    //
    // grpQUICK_SELECTION_COPY_LBL_FORMER_TERM
    //
    this.grpQUICK_SELECTION_COPY_LBL_FORMER_TERM.Controls.Add(this.cmbQUICK_SELECTION_COPY_LBL_FORMER_TERM_NO_NAME);
    this.grpQUICK_SELECTION_COPY_LBL_FORMER_TERM.Controls.Add(this.cmbQUICK_SELECTION_COPY_LBL_FORMER_TOU_NO_NAME);
    this.grpQUICK_SELECTION_COPY_LBL_FORMER_TERM.Controls.Add(this.lblQUICK_SELECTION_COPY_LBL_FORMER_TERM_NO_NAME);
    this.grpQUICK_SELECTION_COPY_LBL_FORMER_TERM.Controls.Add(this.lblQUICK_SELECTION_COPY_LBL_FORMER_TOU_NO_NAME);
    this.grpQUICK_SELECTION_COPY_LBL_FORMER_TERM.Location = new System.Drawing.Point(21, 116);
    this.grpQUICK_SELECTION_COPY_LBL_FORMER_TERM.Name = "grpQUICK_SELECTION_COPY_LBL_FORMER_TERM";
    this.grpQUICK_SELECTION_COPY_LBL_FORMER_TERM.Size = new System.Drawing.Size(438, 130);
    this.grpQUICK_SELECTION_COPY_LBL_FORMER_TERM.TabIndex = 2;
    this.grpQUICK_SELECTION_COPY_LBL_FORMER_TERM.TabStop = false;
    this.grpQUICK_SELECTION_COPY_LBL_FORMER_TERM.Text = "コピー元の端末";
    //
    // cmbQUICK_SELECTION_COPY_LBL_FORMER_TERM_NO_NAME
    //
    this.cmbQUICK_SELECTION_COPY_LBL_FORMER_TERM_NO_NAME.BackColor = System.Drawing.Color.White;
    this.cmbQUICK_SELECTION_COPY_LBL_FORMER_TERM_NO_NAME.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
    this.cmbQUICK_SELECTION_COPY_LBL_FORMER_TERM_NO_NAME.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
    this.cmbQUICK_SELECTION_COPY_LBL_FORMER_TERM_NO_NAME.FormattingEnabled = true;
    this.cmbQUICK_SELECTION_COPY_LBL_FORMER_TERM_NO_NAME.KeyName = "";
    this.cmbQUICK_SELECTION_COPY_LBL_FORMER_TERM_NO_NAME.Location = new System.Drawing.Point(19, 98);
    this.cmbQUICK_SELECTION_COPY_LBL_FORMER_TERM_NO_NAME.Name = "cmbQUICK_SELECTION_COPY_LBL_FORMER_TERM_NO_NAME";
    this.cmbQUICK_SELECTION_COPY_LBL_FORMER_TERM_NO_NAME.Size = new System.Drawing.Size(315, 24);
    this.cmbQUICK_SELECTION_COPY_LBL_FORMER_TERM_NO_NAME.TabIndex = 3;
    //
    // cmbQUICK_SELECTION_COPY_LBL_FORMER_TOU_NO_NAME
    //
    this.cmbQUICK_SELECTION_COPY_LBL_FORMER_TOU_NO_NAME.BackColor = System.Drawing.Color.White;
    this.cmbQUICK_SELECTION_COPY_LBL_FORMER_TOU_NO_NAME.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
    this.cmbQUICK_SELECTION_COPY_LBL_FORMER_TOU_NO_NAME.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
    this.cmbQUICK_SELECTION_COPY_LBL_FORMER_TOU_NO_NAME.FormattingEnabled = true;
    this.cmbQUICK_SELECTION_COPY_LBL_FORMER_TOU_NO_NAME.KeyName = "";
    this.cmbQUICK_SELECTION_COPY_LBL_FORMER_TOU_NO_NAME.Location = new System.Drawing.Point(19, 47);
    this.cmbQUICK_SELECTION_COPY_LBL_FORMER_TOU_NO_NAME.Name = "cmbQUICK_SELECTION_COPY_LBL_FORMER_TOU_NO_NAME";
    this.cmbQUICK_SELECTION_COPY_LBL_FORMER_TOU_NO_NAME.Size = new System.Drawing.Size(315, 24);
    this.cmbQUICK_SELECTION_COPY_LBL_FORMER_TOU_NO_NAME.TabIndex = 1;
    //
    // lblQUICK_SELECTION_COPY_LBL_FORMER_TERM_NO_NAME
    //
    this.lblQUICK_SELECTION_COPY_LBL_FORMER_TERM_NO_NAME.AutoSize = true;
    this.lblQUICK_SELECTION_COPY_LBL_FORMER_TERM_NO_NAME.Location = new System.Drawing.Point(17, 80);
    this.lblQUICK_SELECTION_COPY_LBL_FORMER_TERM_NO_NAME.Name = "lblQUICK_SELECTION_COPY_LBL_FORMER_TERM_NO_NAME";
    this.lblQUICK_SELECTION_COPY_LBL_FORMER_TERM_NO_NAME.Size = new System.Drawing.Size(108, 15);
    this.lblQUICK_SELECTION_COPY_LBL_FORMER_TERM_NO_NAME.TabIndex = 2;
    this.lblQUICK_SELECTION_COPY_LBL_FORMER_TERM_NO_NAME.Text = "端末番号/端末名称";
    //
    // lblQUICK_SELECTION_COPY_LBL_FORMER_TOU_NO_NAME
    //
    this.lblQUICK_SELECTION_COPY_LBL_FORMER_TOU_NO_NAME.AutoSize = true;
    this.lblQUICK_SELECTION_COPY_LBL_FORMER_TOU_NO_NAME.Location = new System.Drawing.Point(16, 27);
    this.lblQUICK_SELECTION_COPY_LBL_FORMER_TOU_NO_NAME.Name = "lblQUICK_SELECTION_COPY_LBL_FORMER_TOU_NO_NAME";
    this.lblQUICK_SELECTION_COPY_LBL_FORMER_TOU_NO_NAME.Size = new System.Drawing.Size(84, 15);
    this.lblQUICK_SELECTION_COPY_LBL_FORMER_TOU_NO_NAME.TabIndex = 0;
    this.lblQUICK_SELECTION_COPY_LBL_FORMER_TOU_NO_NAME.Text = "棟番号/棟名称";
    //
    // lblQUICK_SELECTION_COPY_LBL_THUMBNAIL_ANNOTATION
    //
    this.lblQUICK_SELECTION_COPY_LBL_THUMBNAIL_ANNOTATION.Location = new System.Drawing.Point(18, 77);
    this.lblQUICK_SELECTION_COPY_LBL_THUMBNAIL_ANNOTATION.Name = "lblQUICK_SELECTION_COPY_LBL_THUMBNAIL_ANNOTATION";
    this.lblQUICK_SELECTION_COPY_LBL_THUMBNAIL_ANNOTATION.Size = new System.Drawing.Size(441, 34);
    this.lblQUICK_SELECTION_COPY_LBL_THUMBNAIL_ANNOTATION.TabIndex = 1;
    this.lblQUICK_SELECTION_COPY_LBL_THUMBNAIL_ANNOTATION.Text = "サムネイル画像をコピーする場合は、[サムネイル画像設定]-[画像]もコピーされます。";
    //
    // grpQUICK_SELECTION_COPY_LBL_COPY_ITEM
    //
    this.grpQUICK_SELECTION_COPY_LBL_COPY_ITEM.Controls.Add(this.chkQUICK_SELECTION_COPY_LBL_THUMBNAIL);
    this.grpQUICK_SELECTION_COPY_LBL_COPY_ITEM.Controls.Add(this.chkQUICK_SELECTION_COPY_LBL_CALLEE_ROOM);
    this.grpQUICK_SELECTION_COPY_LBL_COPY_ITEM.Location = new System.Drawing.Point(21, 262);
    this.grpQUICK_SELECTION_COPY_LBL_COPY_ITEM.Name = "grpQUICK_SELECTION_COPY_LBL_COPY_ITEM";
    this.grpQUICK_SELECTION_COPY_LBL_COPY_ITEM.Size = new System.Drawing.Size(438, 93);
    this.grpQUICK_SELECTION_COPY_LBL_COPY_ITEM.TabIndex = 3;
    this.grpQUICK_SELECTION_COPY_LBL_COPY_ITEM.TabStop = false;
    this.grpQUICK_SELECTION_COPY_LBL_COPY_ITEM.Text = "コピーする項目を選択してください。";
    //
    // chkQUICK_SELECTION_COPY_LBL_THUMBNAIL
    //
    this.chkQUICK_SELECTION_COPY_LBL_THUMBNAIL.AutoSize = true;
    this.chkQUICK_SELECTION_COPY_LBL_THUMBNAIL.BackColor = System.Drawing.Color.Transparent;
    this.chkQUICK_SELECTION_COPY_LBL_THUMBNAIL.Location = new System.Drawing.Point(19, 61);
    this.chkQUICK_SELECTION_COPY_LBL_THUMBNAIL.Name = "chkQUICK_SELECTION_COPY_LBL_THUMBNAIL";
    this.chkQUICK_SELECTION_COPY_LBL_THUMBNAIL.Size = new System.Drawing.Size(99, 19);
    this.chkQUICK_SELECTION_COPY_LBL_THUMBNAIL.TabIndex = 1;
    this.chkQUICK_SELECTION_COPY_LBL_THUMBNAIL.Text = "サムネイル画像";
    this.chkQUICK_SELECTION_COPY_LBL_THUMBNAIL.UseVisualStyleBackColor = false;
    //
    // chkQUICK_SELECTION_COPY_LBL_CALLEE_ROOM
    //
    this.chkQUICK_SELECTION_COPY_LBL_CALLEE_ROOM.AutoSize = true;
    this.chkQUICK_SELECTION_COPY_LBL_CALLEE_ROOM.BackColor = System.Drawing.Color.Transparent;
    this.chkQUICK_SELECTION_COPY_LBL_CALLEE_ROOM.Location = new System.Drawing.Point(19, 28);
    this.chkQUICK_SELECTION_COPY_LBL_CALLEE_ROOM.Name = "chkQUICK_SELECTION_COPY_LBL_CALLEE_ROOM";
    this.chkQUICK_SELECTION_COPY_LBL_CALLEE_ROOM.Size = new System.Drawing.Size(133, 19);
    this.chkQUICK_SELECTION_COPY_LBL_CALLEE_ROOM.TabIndex = 0;
    this.chkQUICK_SELECTION_COPY_LBL_CALLEE_ROOM.Text = "呼出先の部屋／エリア";
    this.chkQUICK_SELECTION_COPY_LBL_CALLEE_ROOM.UseVisualStyleBackColor = false;
    //
    // grpQUICK_SELECTION_COPY_LBL_DESTINATION_TERM
    //
    this.grpQUICK_SELECTION_COPY_LBL_DESTINATION_TERM.Controls.Add(this.txtQUICK_SELECTION_COPY_LBL_DESTINATION_TERM_SELECT);
    this.grpQUICK_SELECTION_COPY_LBL_DESTINATION_TERM.Controls.Add(this.btnDlgCommonBtnSelect);
    this.grpQUICK_SELECTION_COPY_LBL_DESTINATION_TERM.Location = new System.Drawing.Point(21, 370);
    this.grpQUICK_SELECTION_COPY_LBL_DESTINATION_TERM.Name = "grpQUICK_SELECTION_COPY_LBL_DESTINATION_TERM";
    this.grpQUICK_SELECTION_COPY_LBL_DESTINATION_TERM.Size = new System.Drawing.Size(438, 69);
    this.grpQUICK_SELECTION_COPY_LBL_DESTINATION_TERM.TabIndex = 4;
    this.grpQUICK_SELECTION_COPY_LBL_DESTINATION_TERM.TabStop = false;
    this.grpQUICK_SELECTION_COPY_LBL_DESTINATION_TERM.Text = "コピー先の端末";
    //
    // txtQUICK_SELECTION_COPY_LBL_DESTINATION_TERM_SELECT
    //
    this.txtQUICK_SELECTION_COPY_LBL_DESTINATION_TERM_SELECT.InputMask = "";
    this.txtQUICK_SELECTION_COPY_LBL_DESTINATION_TERM_SELECT.KeyName = "QUICK_SELECTION_COPY_LBL_DESTINATION_TERM_SELECT";
    this.txtQUICK_SELECTION_COPY_LBL_DESTINATION_TERM_SELECT.Language = null;
    this.txtQUICK_SELECTION_COPY_LBL_DESTINATION_TERM_SELECT.Location = new System.Drawing.Point(125, 30);
    this.txtQUICK_SELECTION_COPY_LBL_DESTINATION_TERM_SELECT.Name = "txtQUICK_SELECTION_COPY_LBL_DESTINATION_TERM_SELECT";
    this.txtQUICK_SELECTION_COPY_LBL_DESTINATION_TERM_SELECT.ReadOnly = true;
    this.txtQUICK_SELECTION_COPY_LBL_DESTINATION_TERM_SELECT.Size = new System.Drawing.Size(125, 23);
    this.txtQUICK_SELECTION_COPY_LBL_DESTINATION_TERM_SELECT.TabIndex = 1;
    //
    // btnDlgCommonBtnSelect
    //
    this.btnDlgCommonBtnSelect.BackColor = System.Drawing.Color.Transparent;
    this.btnDlgCommonBtnSelect.Location = new System.Drawing.Point(11, 29);
    this.btnDlgCommonBtnSelect.Name = "btnDlgCommonBtnSelect";
    this.btnDlgCommonBtnSelect.Size = new System.Drawing.Size(114, 25);
    this.btnDlgCommonBtnSelect.TabIndex = 0;
    this.btnDlgCommonBtnSelect.Text = "選択";
    this.btnDlgCommonBtnSelect.UseVisualStyleBackColor = true;
    //
    // QuickSelectionCopy
    //
    this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
    this.BackColor = System.Drawing.Color.LightYellow;
    this.ClientSize = new System.Drawing.Size(475, 494);
    this.Controls.Add(this.grpQUICK_SELECTION_COPY_LBL_DESTINATION_TERM);
    this.Controls.Add(this.grpQUICK_SELECTION_COPY_LBL_COPY_ITEM);
    this.Controls.Add(this.lblQUICK_SELECTION_COPY_LBL_THUMBNAIL_ANNOTATION);
    this.Controls.Add(this.grpQUICK_SELECTION_COPY_LBL_FORMER_TERM);
    this.Controls.Add(this.btnDLG_CMN_BTN_EXE);
    this.Controls.Add(this.btnDlgCommonBtnCancel);
    this.Controls.Add(this.lblQUICK_SELECTION_COPY_LBL_DISPLAY_TITLE);
    this.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
    this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
    this.Name = "QuickSelectionCopy";
    this.Text = "QuickSelectionCopy";
    this.grpQUICK_SELECTION_COPY_LBL_FORMER_TERM.ResumeLayout(false);
    this.grpQUICK_SELECTION_COPY_LBL_FORMER_TERM.PerformLayout();
    this.grpQUICK_SELECTION_COPY_LBL_COPY_ITEM.ResumeLayout(false);
    this.grpQUICK_SELECTION_COPY_LBL_COPY_ITEM.PerformLayout();
    this.grpQUICK_SELECTION_COPY_LBL_DESTINATION_TERM.ResumeLayout(false);
    this.grpQUICK_SELECTION_COPY_LBL_DESTINATION_TERM.PerformLayout();
    this.ResumeLayout(false);
  }

  private QuaviLin.Controls.BorderLabel lblQUICK_SELECTION_COPY_LBL_DISPLAY_TITLE;
  private QuaviLin.Controls.IxButton btnDlgCommonBtnCancel;
  private QuaviLin.Controls.IxButton btnDLG_CMN_BTN_EXE;
  private System.Windows.Forms.GroupBox grpQUICK_SELECTION_COPY_LBL_FORMER_TERM;
  private System.Windows.Forms.Label lblQUICK_SELECTION_COPY_LBL_THUMBNAIL_ANNOTATION;
  private SupportTool.Controls.BaseComboBoxNoEdit cmbQUICK_SELECTION_COPY_LBL_FORMER_TERM_NO_NAME;
  private SupportTool.Controls.BaseComboBoxNoEdit cmbQUICK_SELECTION_COPY_LBL_FORMER_TOU_NO_NAME;
  private System.Windows.Forms.Label lblQUICK_SELECTION_COPY_LBL_FORMER_TERM_NO_NAME;
  private System.Windows.Forms.Label lblQUICK_SELECTION_COPY_LBL_FORMER_TOU_NO_NAME;
  private System.Windows.Forms.GroupBox grpQUICK_SELECTION_COPY_LBL_COPY_ITEM;
  private System.Windows.Forms.GroupBox grpQUICK_SELECTION_COPY_LBL_DESTINATION_TERM;
  private System.Windows.Forms.CheckBox chkQUICK_SELECTION_COPY_LBL_CALLEE_ROOM;
  private System.Windows.Forms.CheckBox chkQUICK_SELECTION_COPY_LBL_THUMBNAIL;
  private SupportTool.Controls.BaseTextBoxNoEdit txtQUICK_SELECTION_COPY_LBL_DESTINATION_TERM_SELECT;
  private QuaviLin.Controls.IxButton btnDlgCommonBtnSelect;
}
