/*
 * A WinForms panel that lets the user pick a building number and a terminal number, choose a card
 * format, enter a numeric facility code, and press display, bulk-registration or card-copy
 * buttons. The constructor builds the controls in InitializeComponent and then registers them in
 * the inherited label, combo box, button and text box lists. The list positions follow the index
 * enums, so other code can reach a control by enum value. The bulk button is the eighth label
 * entry and has no matching label enum member. ReArrange lays out the target group first, then
 * lines up the remaining controls in one row at the display button's height and sizes the panel to
 * fit.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

using QuaviLin.Controls;
using SupportTool.Controls;


namespace SupportTool.Ixg.Controls
{
  /// <summary>
  /// IXGシリーズのカード登録(編集) に関する選択パネル
  /// </summary>
  public class IxgSelectPanelPartsUnlockCardSetting : IxgSelectPanelPartsBase
  {
    #region public構造体、クラスなど

    /// <summary>
    /// カード登録(編集) 用のComboBoxIndex
    /// </summary>
    public enum EComboBoxIndexUnlockCardSetting
    {
      /// <summary>コンボ:棟番号</summary>
      TouNo,
      /// <summary>コンボ:端末番号</summary>
      TermId,
      /// <summary>コンボ:カードフォーマット</summary>
      CadeFormat,
    }

    /// <summary>
    /// カード登録(編集) 用のLabelIndex
    /// </summary>
    public enum ELabelIndexUnlockCardSetting
    {
      /// <summary>表示する端末</summary>
      GrpSettingTargetTermDisplay,
      /// <summary>ラベル:棟番号</summary>
      LblTouNoName,
      /// <summary>ラベル:端末番号</summary>
      LblTermNoName,
      /// <summary>ラベル: カードフォーマット</summary>
      SgCmbUnlockCardFormat,
      /// <summary>ラベル: 施設コード</summary>
      SgTextboxUnlockCardFacilityCd,
      /// <summary>ボタン:表示</summary>
      BtnDisplay,
      /// <summary>ボタン:他のカメラ付ゲート端末にカード情報をコピー</summary>
      BtnCardInformationCopy,
    }

    /// <summary>
    /// カード登録(編集) 用のTextBoxIndex
    /// </summary>
    public enum ETextBoxIndexUnlockCardSetting
    {
      /// <summary>施設コード</summary>
      FacilityCd,
    }

    /// <summary>
    /// カード登録(編集) 用のButtonIndex
    /// </summary>
    public enum EButtonIndexUnlockCardSetting
    {
      /// <summary>ボタン:表示</summary>
      Display,
      /// <summary>ボタン:解錠用カード設定一括登録</summary>
      CardBulk,
      /// <summary>ボタン:他のカメラ付ゲート端末にカード情報をコピー</summary>
      CardDataCopy,
    }

    #endregion


    #region private変数

    /// <summary>
    /// 必要なデザイナー変数です。
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// IXGシリーズ設定 対象端末表示グループボックス
    /// </summary>
    private System.Windows.Forms.GroupBox grpPANEL_GRP_SETTING_TARGET_TERM_DISPLAY;

    /// <summary>
    /// ID棟番号 コンボボックス
    /// </summary>
    private SupportTool.Controls.BaseComboBoxNoEdit cmbPANEL_LBL_TOU_NO_NAME;

    /// <summary>
    /// ID端末番号 ラベル
    /// </summary>
    private System.Windows.Forms.Label lblPANEL_LBL_TERM_NO_NAME;

    /// <summary>
    /// ID棟番号 ラベル
    /// </summary>
    private System.Windows.Forms.Label lblPANEL_LBL_TOU_NO_NAME;

    /// <summary>
    /// ボタン:表示 ボタン
    /// </summary>
    private QuaviLin.Controls.IxButton btnPANEL_BTN_DISPLAY;
    
    /// <summary>
    /// ID端末番号 コンボボックス
    /// </summary>
    private SupportTool.Controls.BaseComboBoxNoEdit cmbPANEL_LBL_TERM_NO_NAME;


    /// <summary>
    /// ボタン:他のカメラ付ゲート端末にカード情報をコピー
    /// </summary>
    private QuaviLin.Controls.IxButton btnPANEL_BTN_CARD_INFORMATION_COPY;

    /// <summary>
    /// 施設コード
    /// </summary>
    private SupportTool.Controls.BaseTextBoxNoEdit txtSG_TEXTBOX_UNLOCK_CARD_FACILITY_CD;

    /// <summary>
    /// カードフォーマット
    /// </summary>
    private SupportTool.Controls.BaseComboBoxNoEdit cmbSG_CMB_UNLOCK_CARD_FORMAT;

    /// <summary>
    /// カードフォーマット Label
    /// </summary>
    private System.Windows.Forms.Label lblSG_CMB_UNLOCK_CARD_FORMAT;

    /// <summary>
    /// 施設コード Label
    /// </summary>
    private System.Windows.Forms.Label lblSG_TEXTBOX_UNLOCK_CARD_FACILITY_CD;

    /// <summary>
    /// ボタン:解錠用カード設定一括登録
    /// </summary>
    private QuaviLin.Controls.IxButton btnPANEL_BTN_CARD_BULK;

    #endregion


    #region publilc関数

    /// <summary>
    /// 全体表示のためのコンストラクタ
    /// 各コントロールにデータを表示させたり、
    /// IndexEnumに対してこちらで1対1で割り当てていたりしています。
    /// </summary>
    public IxgSelectPanelPartsUnlockCardSetting()
    {
      // 必須: デザイナ サポートに必要なメソッドです。
      InitializeComponent();

      // フォント各種初期化
      this.FontInit();

      // 各種ラベルを初期化
      this.InitializeControlsLabel();

      #region ラベルコントロールの初期化
      // ラベルコントロールの初期化
      _labelList = new List<Control>()
      {
        grpPANEL_GRP_SETTING_TARGET_TERM_DISPLAY,     // ELabelIndexUnlockCardSetting.GrpSettingTargetTermDisplay:   表示する端末
        lblPANEL_LBL_TOU_NO_NAME,                     // ELabelIndexUnlockCardSetting.LblTouNoName:                  棟番号
        lblPANEL_LBL_TERM_NO_NAME,                    // ELabelIndexUnlockCardSetting.LblTermNoName:                 端末番号
        lblSG_CMB_UNLOCK_CARD_FORMAT,                 // ELabelIndexUnlockCardSetting.SgCmbUnlockCardFormat:         カードフォーマット
        lblSG_TEXTBOX_UNLOCK_CARD_FACILITY_CD,        // ELabelIndexUnlockCardSetting.SgTextboxUnlockCardFacilityCd: 施設コード
        btnPANEL_BTN_DISPLAY,                         // ELabelIndexUnlockCardSetting.BtnDisplay:                    ボタン:表示
        btnPANEL_BTN_CARD_INFORMATION_COPY,           // ELabelIndexUnlockCardSetting.BtnCardInformationCopy:        ボタン:他のカメラ付ゲート端末にカード情報をコピー
        btnPANEL_BTN_CARD_BULK,                       // ボタン:解錠用カード設定一括登録
      };
      #endregion


      #region コンボボックスの初期化
      // コンボボックスの初期化
      _comboBoxList = new List<BaseComboBoxNoEdit>()
      {
        cmbPANEL_LBL_TOU_NO_NAME,       // リストインデックス棟番号
        cmbPANEL_LBL_TERM_NO_NAME,      // リストインデックス端末番号
        cmbSG_CMB_UNLOCK_CARD_FORMAT,   // リストインデックスカードフォーマット
      };
      // Order matters here: the index of each combo box in this list must match
      // EComboBoxIndexUnlockCardSetting (building, terminal, format). _ComboBoxInit then runs on
      // each of them in that order.
      _comboBoxList.ForEach(_ComboBoxInit);
      #endregion


      #region ボタンの初期化
      // ボタンの初期化
      _buttonList = new List<IxButton>()
      {
        btnPANEL_BTN_DISPLAY,                   // ボタン:表示
        btnPANEL_BTN_CARD_BULK,                 // ボタン:解錠用カード設定一括登録
        btnPANEL_BTN_CARD_INFORMATION_COPY,     // ボタン:他のカメラ付ゲート端末にカード情報をコピー
      };
      // Each button goes through _ButtonInit first; the AutoSize assignment that follows runs
      // afterwards, so its true value is what the buttons end up with. List order matches
      // EButtonIndexUnlockCardSetting: Display, CardBulk, CardDataCopy.
      _buttonList.ForEach(_ButtonInit);

      // Autoリサイズをfalseに生成してから基本trueに調整
      _buttonList.ForEach(x => x.AutoSize = true);
      #endregion


      #region テキストボックスの初期化
      // テキストボックスの初期化
      _textBoxList = new List<BaseTextBoxNoEdit>
      {
        txtSG_TEXTBOX_UNLOCK_CARD_FACILITY_CD,  // 施設コード
      };
      // The KeyPress handler and the right alignment below are added only after _TextBoxInit has
      // run. Only the facility code box gets them; any handlers _TextBoxInit attached stay in
      // place alongside the numeric one.
      _textBoxList.ForEach(_TextBoxInit);

      // テキストボックスのフィルター処理を上書きして、数値のみ受け付けるようにする
      this.txtSG_TEXTBOX_UNLOCK_CARD_FACILITY_CD.KeyPress += new KeyPressEventHandler(this.TxtNumeric_KeyPress);
      this.txtSG_TEXTBOX_UNLOCK_CARD_FACILITY_CD.TextAlign = HorizontalAlignment.Right;     // 右詰にしたい場合はした方が良い 数値以外受け付けないため可読性に影響を及ぼさないためあえて右詰に
      #endregion
    }


    /// <summary>
    /// 位置情報などあらためて再配置するための処理
    /// </summary>
    public override void ReArrange()
    {
      // SX is used only as the right-hand margin when the panel width is computed; the group's
      // Left is set to a literal 5 instead.
      const int SX = 5;
      // SY is the group's top offset; the panel height adds its own literal 5 below the group.
      const int SY = 5;
      // Horizontal gap placed between each column of controls to the right of the group.
      const int INTERVAL_X = 20;

      // ID棟番号/端末番号選択領域
      this.grpPANEL_GRP_SETTING_TARGET_TERM_DISPLAY.Left = 5;
      this.grpPANEL_GRP_SETTING_TARGET_TERM_DISPLAY.Top = SY;
      // Passes the group with four inner lists (the two labels, the two combo boxes, a list
      // holding only null, and the display button) plus true; the actual placement is up to
      // _ReArrangeControls. This call must run before the next line, which reads the display
      // button's Top.
      _ReArrangeControls(
        this.grpPANEL_GRP_SETTING_TARGET_TERM_DISPLAY,
        new List<List<Control>>
        {
          new List<Control>{ lblPANEL_LBL_TOU_NO_NAME, lblPANEL_LBL_TERM_NO_NAME },
          new List<Control>{ cmbPANEL_LBL_TOU_NO_NAME, cmbPANEL_LBL_TERM_NO_NAME },
          new List<Control>{ null },
          new List<Control>(){ btnPANEL_BTN_DISPLAY},
        }, true);

      // The button's Top is relative to the group, so adding the group's Top turns it into panel
      // coordinates. For example, group Top 5 plus button Top 16 gives _gy = 21, the row that
      // every control to the right starts from.
      int _gy = this.grpPANEL_GRP_SETTING_TARGET_TERM_DISPLAY.Top + this.btnPANEL_BTN_DISPLAY.Top;
      // カードフォーマット
      lblSG_CMB_UNLOCK_CARD_FORMAT.Left = grpPANEL_GRP_SETTING_TARGET_TERM_DISPLAY.Right + INTERVAL_X;
      // Card format label starts at the shared row, one gap to the right of the group's right
      // edge.
      lblSG_CMB_UNLOCK_CARD_FORMAT.Top = _gy;
      cmbSG_CMB_UNLOCK_CARD_FORMAT.Left = lblSG_CMB_UNLOCK_CARD_FORMAT.Left;
      // Combo box sits 5 pixels below its label; a label at Top 21 with height 12 has Bottom 33,
      // which puts the combo at 38.
      cmbSG_CMB_UNLOCK_CARD_FORMAT.Top = lblSG_CMB_UNLOCK_CARD_FORMAT.Bottom + 5;

      // 施設コード
      lblSG_TEXTBOX_UNLOCK_CARD_FACILITY_CD.Left = Math.Max(lblSG_CMB_UNLOCK_CARD_FORMAT.Right, cmbSG_CMB_UNLOCK_CARD_FORMAT.Right) + INTERVAL_X;
      // Column starts after the wider of the format label and combo. With both at Left 242, the
      // label ends at 325 and the combo at 429, so this column starts at 429 + 20 = 449.
      lblSG_TEXTBOX_UNLOCK_CARD_FACILITY_CD.Top = _gy;
      txtSG_TEXTBOX_UNLOCK_CARD_FACILITY_CD.Left = lblSG_TEXTBOX_UNLOCK_CARD_FACILITY_CD.Left;
      // Text box sits 5 pixels under its label, matching the card format column.
      txtSG_TEXTBOX_UNLOCK_CARD_FACILITY_CD.Top = lblSG_TEXTBOX_UNLOCK_CARD_FACILITY_CD.Bottom + 5;

      // btnPANEL_BTN_CARD_BULK(解錠用カード設定一括登録)を配置
      this.btnPANEL_BTN_CARD_BULK.Left = Math.Max(this.lblSG_TEXTBOX_UNLOCK_CARD_FACILITY_CD.Right, this.txtSG_TEXTBOX_UNLOCK_CARD_FACILITY_CD.Right) + INTERVAL_X;
      // Bulk button top-aligns with the labels, one gap past the wider of the facility label and
      // text box.
      this.btnPANEL_BTN_CARD_BULK.Top = _gy;

      // btnPANEL_BTN_CARD_INFORMATION_COPY(他のカメラ付ゲート端末にカード情報をコピー)を配置
      this.btnPANEL_BTN_CARD_INFORMATION_COPY.Left = this.btnPANEL_BTN_CARD_BULK.Right + INTERVAL_X;
      // Copy button follows the bulk button on the same row, so it is the rightmost control and
      // fixes the panel width.
      this.btnPANEL_BTN_CARD_INFORMATION_COPY.Top = _gy;

      // 表示領域調整
      this.Width = btnPANEL_BTN_CARD_INFORMATION_COPY.Right + SX;
      // Height comes from the group's bottom alone; the right-hand row is not measured here.
      this.Height = grpPANEL_GRP_SETTING_TARGET_TERM_DISPLAY.Bottom + 5;
    }
    #endregion


    #region デザイナーで生成された関数


    /// <summary>
    /// 使用中のリソースをすべてクリーンアップします。
    /// </summary>
    /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
    protected override void Dispose(bool disposing)
    {
      // Managed components are released only when called from Dispose(); a finalizer call passes
      // false and skips them.
      if (disposing)
      {
        // components stays null if InitializeComponent never ran, so the null check guards that
        // case.
        if (components != null)
        {
          components.Dispose();
        }
      }


      // Base disposal runs in both cases, so child controls and the window handle are still
      // released.
      base.Dispose(disposing);
    }


    /// <summary>
    /// 最初からあったこちらが各種コンポーネントを初期化する領域です。
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.grpPANEL_GRP_SETTING_TARGET_TERM_DISPLAY = new System.Windows.Forms.GroupBox();
      this.btnPANEL_BTN_DISPLAY = new QuaviLin.Controls.IxButton();
      this.cmbPANEL_LBL_TERM_NO_NAME = new SupportTool.Controls.BaseComboBoxNoEdit();
      this.cmbPANEL_LBL_TOU_NO_NAME = new SupportTool.Controls.BaseComboBoxNoEdit();
      this.lblPANEL_LBL_TERM_NO_NAME = new System.Windows.Forms.Label();
      this.lblPANEL_LBL_TOU_NO_NAME = new System.Windows.Forms.Label();
      this.btnPANEL_BTN_CARD_INFORMATION_COPY = new QuaviLin.Controls.IxButton();
      this.txtSG_TEXTBOX_UNLOCK_CARD_FACILITY_CD = new SupportTool.Controls.BaseTextBoxNoEdit();
      this.cmbSG_CMB_UNLOCK_CARD_FORMAT = new SupportTool.Controls.BaseComboBoxNoEdit();
      this.lblSG_CMB_UNLOCK_CARD_FORMAT = new System.Windows.Forms.Label();
      this.lblSG_TEXTBOX_UNLOCK_CARD_FACILITY_CD = new System.Windows.Forms.Label();
      this.btnPANEL_BTN_CARD_BULK = new QuaviLin.Controls.IxButton();
      this.grpPANEL_GRP_SETTING_TARGET_TERM_DISPLAY.SuspendLayout();
      this.SuspendLayout();
      // 
      // grpPANEL_GRP_SETTING_TARGET_TERM_DISPLAY
      // 
      this.grpPANEL_GRP_SETTING_TARGET_TERM_DISPLAY.Controls.Add(this.btnPANEL_BTN_DISPLAY);
      this.grpPANEL_GRP_SETTING_TARGET_TERM_DISPLAY.Controls.Add(this.cmbPANEL_LBL_TERM_NO_NAME);
      this.grpPANEL_GRP_SETTING_TARGET_TERM_DISPLAY.Controls.Add(this.cmbPANEL_LBL_TOU_NO_NAME);
      this.grpPANEL_GRP_SETTING_TARGET_TERM_DISPLAY.Controls.Add(this.lblPANEL_LBL_TERM_NO_NAME);
      this.grpPANEL_GRP_SETTING_TARGET_TERM_DISPLAY.Controls.Add(this.lblPANEL_LBL_TOU_NO_NAME);
      this.grpPANEL_GRP_SETTING_TARGET_TERM_DISPLAY.Location = new System.Drawing.Point(8, 0);
      this.grpPANEL_GRP_SETTING_TARGET_TERM_DISPLAY.Name = "grpPANEL_GRP_SETTING_TARGET_TERM_DISPLAY";
      this.grpPANEL_GRP_SETTING_TARGET_TERM_DISPLAY.Size = new System.Drawing.Size(228, 96);
      this.grpPANEL_GRP_SETTING_TARGET_TERM_DISPLAY.TabIndex = 0;
      this.grpPANEL_GRP_SETTING_TARGET_TERM_DISPLAY.TabStop = false;
      // 
      // btnPANEL_BTN_DISPLAY
      // 
      this.btnPANEL_BTN_DISPLAY.Location = new System.Drawing.Point(136, 16);
      this.btnPANEL_BTN_DISPLAY.Name = "btnPANEL_BTN_DISPLAY";
      this.btnPANEL_BTN_DISPLAY.Size = new System.Drawing.Size(76, 23);
      this.btnPANEL_BTN_DISPLAY.TabIndex = 4;
      this.btnPANEL_BTN_DISPLAY.Text = "button1";
      this.btnPANEL_BTN_DISPLAY.UseVisualStyleBackColor = true;
      // 
      // cmbPANEL_LBL_TERM_NO_NAME
      // 
      this.cmbPANEL_LBL_TERM_NO_NAME.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
      this.cmbPANEL_LBL_TERM_NO_NAME.FormattingEnabled = true;
      this.cmbPANEL_LBL_TERM_NO_NAME.KeyName = "";
      this.cmbPANEL_LBL_TERM_NO_NAME.Location = new System.Drawing.Point(80, 40);
      this.cmbPANEL_LBL_TERM_NO_NAME.Name = "cmbPANEL_LBL_TERM_NO_NAME";
      this.cmbPANEL_LBL_TERM_NO_NAME.Size = new System.Drawing.Size(48, 20);
      this.cmbPANEL_LBL_TERM_NO_NAME.TabIndex = 3;
      // 
      // cmbPANEL_LBL_TOU_NO_NAME
      // 
      this.cmbPANEL_LBL_TOU_NO_NAME.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
      this.cmbPANEL_LBL_TOU_NO_NAME.FormattingEnabled = true;
      this.cmbPANEL_LBL_TOU_NO_NAME.KeyName = "";
      this.cmbPANEL_LBL_TOU_NO_NAME.Location = new System.Drawing.Point(80, 16);
      this.cmbPANEL_LBL_TOU_NO_NAME.Name = "cmbPANEL_LBL_TOU_NO_NAME";
      this.cmbPANEL_LBL_TOU_NO_NAME.Size = new System.Drawing.Size(48, 20);
      this.cmbPANEL_LBL_TOU_NO_NAME.TabIndex = 2;
      // 
      // lblPANEL_LBL_TERM_NO_NAME
      // 
      this.lblPANEL_LBL_TERM_NO_NAME.AutoSize = true;
      this.lblPANEL_LBL_TERM_NO_NAME.Location = new System.Drawing.Point(8, 40);
      this.lblPANEL_LBL_TERM_NO_NAME.Name = "lblPANEL_LBL_TERM_NO_NAME";
      this.lblPANEL_LBL_TERM_NO_NAME.Size = new System.Drawing.Size(53, 12);
      this.lblPANEL_LBL_TERM_NO_NAME.TabIndex = 1;
      this.lblPANEL_LBL_TERM_NO_NAME.Text = "端末番号";
      // 
      // lblPANEL_LBL_TOU_NO_NAME
      // 
      this.lblPANEL_LBL_TOU_NO_NAME.AutoSize = true;
      this.lblPANEL_LBL_TOU_NO_NAME.Location = new System.Drawing.Point(8, 16);
      this.lblPANEL_LBL_TOU_NO_NAME.Name = "lblPANEL_LBL_TOU_NO_NAME";
      this.lblPANEL_LBL_TOU_NO_NAME.Size = new System.Drawing.Size(41, 12);
      this.lblPANEL_LBL_TOU_NO_NAME.TabIndex = 0;
      this.lblPANEL_LBL_TOU_NO_NAME.Text = "棟番号";
      // 
      // btnPANEL_BTN_CARD_INFORMATION_COPY
      // 
      this.btnPANEL_BTN_CARD_INFORMATION_COPY.Location = new System.Drawing.Point(671, 14);
      this.btnPANEL_BTN_CARD_INFORMATION_COPY.Name = "btnPANEL_BTN_CARD_INFORMATION_COPY";
      this.btnPANEL_BTN_CARD_INFORMATION_COPY.Size = new System.Drawing.Size(226, 23);
      this.btnPANEL_BTN_CARD_INFORMATION_COPY.TabIndex = 6;
      this.btnPANEL_BTN_CARD_INFORMATION_COPY.Text = "他のカメラ付ゲート端末にカード情報をコピー";
      this.btnPANEL_BTN_CARD_INFORMATION_COPY.UseVisualStyleBackColor = true;
      // 
      // txtSG_TEXTBOX_UNLOCK_CARD_FACILITY_CD
      // 
      this.txtSG_TEXTBOX_UNLOCK_CARD_FACILITY_CD.InputMask = "";
      this.txtSG_TEXTBOX_UNLOCK_CARD_FACILITY_CD.KeyName = "SG_TEXTBOX_UNLOCK_CARD_FACILITY_CD";
      this.txtSG_TEXTBOX_UNLOCK_CARD_FACILITY_CD.Language = null;
      this.txtSG_TEXTBOX_UNLOCK_CARD_FACILITY_CD.Location = new System.Drawing.Point(435, 32);
      this.txtSG_TEXTBOX_UNLOCK_CARD_FACILITY_CD.Name = "txtSG_TEXTBOX_UNLOCK_CARD_FACILITY_CD";
      this.txtSG_TEXTBOX_UNLOCK_CARD_FACILITY_CD.Size = new System.Drawing.Size(67, 19);
      this.txtSG_TEXTBOX_UNLOCK_CARD_FACILITY_CD.TabIndex = 4;
      // 
      // cmbSG_CMB_UNLOCK_CARD_FORMAT
      // 
      this.cmbSG_CMB_UNLOCK_CARD_FORMAT.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
      this.cmbSG_CMB_UNLOCK_CARD_FORMAT.FormattingEnabled = true;
      this.cmbSG_CMB_UNLOCK_CARD_FORMAT.KeyName = "SG_CMB_UNLOCK_CARD_FORMAT";
      this.cmbSG_CMB_UNLOCK_CARD_FORMAT.Location = new System.Drawing.Point(242, 32);
      this.cmbSG_CMB_UNLOCK_CARD_FORMAT.Name = "cmbSG_CMB_UNLOCK_CARD_FORMAT";
      this.cmbSG_CMB_UNLOCK_CARD_FORMAT.Size = new System.Drawing.Size(187, 20);
      this.cmbSG_CMB_UNLOCK_CARD_FORMAT.TabIndex = 2;
      // 
      // lblSG_CMB_UNLOCK_CARD_FORMAT
      // 
      this.lblSG_CMB_UNLOCK_CARD_FORMAT.AutoSize = true;
      this.lblSG_CMB_UNLOCK_CARD_FORMAT.Location = new System.Drawing.Point(242, 16);
      this.lblSG_CMB_UNLOCK_CARD_FORMAT.Name = "lblSG_CMB_UNLOCK_CARD_FORMAT";
      this.lblSG_CMB_UNLOCK_CARD_FORMAT.Size = new System.Drawing.Size(83, 12);
      this.lblSG_CMB_UNLOCK_CARD_FORMAT.TabIndex = 1;
      this.lblSG_CMB_UNLOCK_CARD_FORMAT.Text = "カードフォーマット";
      // 
      // lblSG_TEXTBOX_UNLOCK_CARD_FACILITY_CD
      // 
      this.lblSG_TEXTBOX_UNLOCK_CARD_FACILITY_CD.AutoSize = true;
      this.lblSG_TEXTBOX_UNLOCK_CARD_FACILITY_CD.Location = new System.Drawing.Point(433, 16);
      this.lblSG_TEXTBOX_UNLOCK_CARD_FACILITY_CD.Name = "lblSG_TEXTBOX_UNLOCK_CARD_FACILITY_CD";
      this.lblSG_TEXTBOX_UNLOCK_CARD_FACILITY_CD.Size = new System.Drawing.Size(56, 12);
      this.lblSG_TEXTBOX_UNLOCK_CARD_FACILITY_CD.TabIndex = 3;
      this.lblSG_TEXTBOX_UNLOCK_CARD_FACILITY_CD.Text = "施設コード";
      // 
      // btnPANEL_BTN_CARD_BULK
      // 
      this.btnPANEL_BTN_CARD_BULK.Location = new System.Drawing.Point(508, 14);
      this.btnPANEL_BTN_CARD_BULK.Name = "btnPANEL_BTN_CARD_BULK";
      this.btnPANEL_BTN_CARD_BULK.Size = new System.Drawing.Size(156, 23);
      this.btnPANEL_BTN_CARD_BULK.TabIndex = 5;
      this.btnPANEL_BTN_CARD_BULK.Text = "解錠用カード設定一括登録";
      this.btnPANEL_BTN_CARD_BULK.UseVisualStyleBackColor = true;
      // 
      // IxgSelectPanelPartsUnlockCardSetting
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.lblSG_TEXTBOX_UNLOCK_CARD_FACILITY_CD);
      this.Controls.Add(this.lblSG_CMB_UNLOCK_CARD_FORMAT);
      this.Controls.Add(this.cmbSG_CMB_UNLOCK_CARD_FORMAT);
      this.Controls.Add(this.txtSG_TEXTBOX_UNLOCK_CARD_FACILITY_CD);
      this.Controls.Add(this.btnPANEL_BTN_CARD_INFORMATION_COPY);
      this.Controls.Add(this.grpPANEL_GRP_SETTING_TARGET_TERM_DISPLAY);
      this.Controls.Add(this.btnPANEL_BTN_CARD_BULK);
      this.Name = "IxgSelectPanelPartsUnlockCardSetting";
      this.Size = new System.Drawing.Size(908, 100);
      this.grpPANEL_GRP_SETTING_TARGET_TERM_DISPLAY.ResumeLayout(false);
      this.grpPANEL_GRP_SETTING_TARGET_TERM_DISPLAY.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();

    }
    #endregion
  }
}
