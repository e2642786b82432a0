using QuaviLin.Controls;
using SupportTool.Commons;
using static SupportTool.Commons.SSConstLanguage;
using SupportTool.Controls;
using SupportTool.Forms;
using SupportTool.Ixg.ConfigFiles;
using SupportTool.Ixg.Controls;
using System;
using System.Linq;
using System.Windows.Forms;

namespace SupportTool.Dialogs
{
    public partial class AppVersion : DialogDisplay
    {
        #region 　コンストラクタ

        public AppVersion()
        {
            // A failure anywhere in building or filling the dialog is logged and shown as an error
            // message, so it does not propagate out of the constructor.
            try
            {
                InitializeComponent();
                InitializeFontAndLabelText();
                Text = LanguageData.CmnMessageCaption + LanguageData.DlgTitleVersion;
                // Both boxes are made read-only, skipped by Tab and painted light yellow before
                // SetData fills them, so they only display text.
                BaseTextBoxNoEdit[] ctl = new BaseTextBoxNoEdit[] { txtConstructionInfo, txtManagementInfo };
                foreach (BaseTextBoxNoEdit c in ctl)
                {
                    c.TabStop = false;
                    c.ReadOnly = true;
                    c.BackColor = System.Drawing.Color.LightYellow;
                }
                SetData();

                // イベント登録
                btnClose.Click += new EventHandler(btnClose_Click);
            }
            catch (Exception e)
            {
                DravoDex.Net.Application.AppCommon.Logger.Error(e);
                SSCommon.MessageError(e.Message);
            }
        }

        private void InitializeFontAndLabelText()
        {
            this.FontInit();
            lblTitle.Text = LanguageData.VerLblDisplayTitle;
            // The version line is the localized label, four spaces, then the product version of
            // the running application.
            lblVersionTitle.Text = LanguageData.VerLblVersion + "    " + Application.ProductVersion;
            lblCopyright.Text = LanguageData.VerLblCopy;

            lblVER_CONSTRUCTION_COMPANY_INFO.InitializeControlLabel();
            lblVER_MANAGEMENT_COMPANY_INFO.InitializeControlLabel();
            lblVER_QR_CODE_COMPANY_INFO.InitializeControlLabel();

            btnClose.Text = LanguageData.DlgCommonBtnClose;
        }

        #endregion

        #region 　イベントハンドラ

        private void btnClose_Click(System.Object sender, System.EventArgs e)
        {
            try
            {
                this.Close(); //画面を閉じる
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        #endregion

        #region 　内部メソッド

        private void SetData()
        {
            var entity = SystemDataList.Thing;
            txtConstructionInfo.Multiline = true;
            txtConstructionInfo.Text = _JoinCompanyInfo(entity.CONT_CORP_NM, entity.CONT_PIC_NM, entity.CONT_EMAIL_TEXT, entity.CONT_TEL_CD);
            txtManagementInfo.Multiline = true;
            txtManagementInfo.Text = _JoinCompanyInfo(entity.MNG_CORP_NM, entity.MNG_PIC_NM, entity.MNG_EMAIL_TEXT, entity.MNG_TEL_CD);
        }

        private static string _JoinCompanyInfo(params string[] companyInfo)
        {
            string blank = "-";
            // Each field becomes one line and an empty field is shown as "-"; e.g. name "A",
            // person "", mail "m", phone "" gives A, -, m, - on four lines.
            return string.Join(Environment.NewLine, companyInfo.Select(x => (x.Any() ? x : blank)));
        }

        #endregion
    }
} // End of namespace
