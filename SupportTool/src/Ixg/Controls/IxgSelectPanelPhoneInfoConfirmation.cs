/*
 * Builds a selection panel of four action buttons and two labelled text boxes, then places them in
 * code rather than at their designer positions. The constructor creates the designer controls,
 * applies fonts and label texts, and adds the buttons and text boxes to the base class's lists for
 * shared setup. ReArrange puts three buttons in a row with the fourth under the third, puts the
 * labels and text boxes to their right, and sizes the panel to fit. The enums index those lists in
 * the order they are filled here.
 */
namespace SupportTool.Ixg.Controls
{
    using QuaviLin.Controls;
    using SupportTool.Controls;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;

    /// <summary>
    /// 電話機情報確認、追加機能用選択パネル
    /// </summary>
    public partial class IxgSelectPanelPhoneInfoConfirmation : IxgSelectPanelPartsBase
    {
        /// <summary>
        /// Gap between neighbouring controls, and the margin at the panel's right edge.
        /// </summary>
        private const int _MARGIN_X = 10;
        /// <summary>
        /// Top offset of the first row, also used as the margin below the last text box.
        /// </summary>
        private const int _MARGIN_Y = 20;

        /// <summary>
        /// 初期化
        /// </summary>
        public IxgSelectPanelPhoneInfoConfirmation()
        {
            InitializeComponent();

            ControlExtensions.FontInit(this);
            ControlExtensions.InitializeControlsLabel(this);

            this._buttonList = new List<IxButton>() { this.btnPHONE_INFO_BTN_GET_DATA, this.btnPHONE_INFO_BTN_PDF_OUTPUT, this.btnPHONE_INFO_BTN_PHONE_NUM_BACKUP, this.btnPHONE_INFO_BTN_PHONE_NUM_RESTORATION, };

            this._buttonList.ForEach(this._ButtonInit);
            // AutoSize lets each button widen to fit its text, and ReArrange places each button
            // from the previous button's Right, so these widths set the row spacing.
            this._buttonList.ForEach((x) => { x.AutoSize = true; });

            this._textBoxList = new List<BaseTextBoxNoEdit>() { this.txtGWA_TEXTBOX_PHONE_UNLOCK_KEY_CONTACT_OUTPUT1, this.txtGWA_TEXTBOX_PHONE_UNLOCK_KEY_CONTACT_OUTPUT2, };
            this._textBoxList.ForEach(this._TextBoxInit);

            this.txtGWA_TEXTBOX_PHONE_UNLOCK_KEY_CONTACT_OUTPUT1.KeyPress += TxtNumeric_KeyPress;
            this.txtGWA_TEXTBOX_PHONE_UNLOCK_KEY_CONTACT_OUTPUT2.KeyPress += TxtNumeric_KeyPress;
        }

        /// <summary>
        /// レイアウト調整
        /// </summary>
        public override void ReArrange()
        {
            // At the designer width of 207, the buttons land at Left 10, 227 and 444, each Right
            // plus 10 giving the next Left.
            this.btnPHONE_INFO_BTN_GET_DATA.Left = _MARGIN_X;
            this.btnPHONE_INFO_BTN_GET_DATA.Top = _MARGIN_Y;

            this.btnPHONE_INFO_BTN_PDF_OUTPUT.Left = this.btnPHONE_INFO_BTN_GET_DATA.Right + _MARGIN_X;
            this.btnPHONE_INFO_BTN_PDF_OUTPUT.Top = _MARGIN_Y;

            this.btnPHONE_INFO_BTN_PHONE_NUM_BACKUP.Left = this.btnPHONE_INFO_BTN_PDF_OUTPUT.Right + _MARGIN_X;
            this.btnPHONE_INFO_BTN_PHONE_NUM_BACKUP.Top = _MARGIN_Y;

            this.btnPHONE_INFO_BTN_PHONE_NUM_RESTORATION.Left = this.btnPHONE_INFO_BTN_PHONE_NUM_BACKUP.Left;
            // At the designer height, this is Top 20 + 23 + 5 = 48.
            this.btnPHONE_INFO_BTN_PHONE_NUM_RESTORATION.Top = this.btnPHONE_INFO_BTN_PHONE_NUM_BACKUP.Bottom + 5;

            // Takes the larger Right of the two stacked buttons so the labels clear both; at width
            // 207 that gives 651 + 10 = 661.
            this.lblPHONE_INFO_LBL_PHONE_UNLOCK_KEY.Left = (new List<int>() { this.btnPHONE_INFO_BTN_PHONE_NUM_BACKUP.Right, this.btnPHONE_INFO_BTN_PHONE_NUM_RESTORATION.Right }).Max() + _MARGIN_X;
            this.lblPHONE_INFO_LBL_PHONE_UNLOCK_KEY.Top = _MARGIN_Y;

            this.lblPHONE_INFO_LBL_CONTACT_OUTPUT1.Left = this.lblPHONE_INFO_LBL_PHONE_UNLOCK_KEY.Left;
            this.lblPHONE_INFO_LBL_CONTACT_OUTPUT1.Top = this.lblPHONE_INFO_LBL_PHONE_UNLOCK_KEY.Bottom + 5;

            // Each text box starts from its own label's Right, so a longer label text pushes its
            // box further right.
            this.txtGWA_TEXTBOX_PHONE_UNLOCK_KEY_CONTACT_OUTPUT1.Left = this.lblPHONE_INFO_LBL_CONTACT_OUTPUT1.Right + _MARGIN_X;
            this.txtGWA_TEXTBOX_PHONE_UNLOCK_KEY_CONTACT_OUTPUT1.Top = this.lblPHONE_INFO_LBL_CONTACT_OUTPUT1.Top;

            this.lblPHONE_INFO_LBL_CONTACT_OUTPUT2.Left = this.lblPHONE_INFO_LBL_PHONE_UNLOCK_KEY.Left;
            // Placed below the first text box rather than its label, because the box is taller (19
            // against 12 at design size).
            this.lblPHONE_INFO_LBL_CONTACT_OUTPUT2.Top = this.txtGWA_TEXTBOX_PHONE_UNLOCK_KEY_CONTACT_OUTPUT1.Bottom + 5;

            this.txtGWA_TEXTBOX_PHONE_UNLOCK_KEY_CONTACT_OUTPUT2.Left = this.lblPHONE_INFO_LBL_CONTACT_OUTPUT2.Right + _MARGIN_X;
            this.txtGWA_TEXTBOX_PHONE_UNLOCK_KEY_CONTACT_OUTPUT2.Top = this.lblPHONE_INFO_LBL_CONTACT_OUTPUT2.Top;


            // Width is the larger right edge of the title label and the first text box, plus 10.
            this.Width = (new List<int>() { this.lblPHONE_INFO_LBL_PHONE_UNLOCK_KEY.Right, this.txtGWA_TEXTBOX_PHONE_UNLOCK_KEY_CONTACT_OUTPUT1.Right }).Max() + _MARGIN_X;
            // Bottom margin equals the 20 top offset.
            this.Height = this.txtGWA_TEXTBOX_PHONE_UNLOCK_KEY_CONTACT_OUTPUT2.Bottom + _MARGIN_Y;
        }

        /// <summary>
        /// ボタンインデックス列挙型
        /// </summary>
        public enum EButtonIndexPhoneInfoConfirmation
        {
            /// <summary>
            /// データ取得
            /// </summary>
            GetData = 0,

            /// <summary>
            /// PDF出力
            /// </summary>
            PdfOutput,

            /// <summary>
            /// 電話番号バックアップ
            /// </summary>
            PhoneNumBackup,

            /// <summary>
            /// 電話番号リストア
            /// </summary>
            PhoneNumRestoration,
        }

        /// <summary>
        /// ラベルインデックス
        /// </summary>
        public enum ELabelIndexPhoneInfoConfirmation
        {
            /// <summary>
            /// Members follow the order of _buttonList, starting at 0.
            /// </summary>
            btnPHONE_INFO_BTN_GET_DATA,

            btnPHONE_INFO_BTN_PDF_OUTPUT,

            btnPHONE_INFO_BTN_PHONE_NUM_BACKUP,

            btnPHONE_INFO_BTN_PHONE_NUM_RESTORATION,
        }

        /// <summary>
        /// テキストボックスインデックス
        /// </summary>
        public enum ETextBoxIndexPhoneInfoConfirmation
        {
            /// <summary>
            /// Same order as _textBoxList: OUTPUT1 at 0, OUTPUT2 at 1.
            /// </summary>
            PhoneUnlockKeyContactOutput1,

            PhoneUnlockKeyContactOutput2,
        }
    }
}
