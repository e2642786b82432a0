/*
 * Shows a title and a licence text in a read-only box and ends with DialogResult.OK when the agree
 * button is clicked or DialogResult.Cancel when the disagree button is clicked. The constructor
 * builds the designer controls, fills in the texts and only then wires the two click handlers. Any
 * exception is logged and shown as a message instead of being rethrown.
 */
using System;
using System.Windows.Forms;

using DravoDex.Net.Application;

using SupportTool.Commons;
using SupportTool.Ixg.Controls;
using SupportTool.Forms;

namespace SupportTool.Ixg.Dialogs
{
    public partial class AgreementDialog : DialogDisplay
    {
        public AgreementDialog(string title, string licence)
        {
            try
            {
                InitializeComponent();
                InitializeFontAndLabelText(title, licence);

                btnLICENSE_AGREEMENT_AGREE.Click += btnExe_Click;
                btnLICENSE_AGREEMENT_DISAGREE.Click += btnCancel_Click;
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex, ex.Message);
                SSCommon.MessageError(ex.Message);
            }
        }

        private void InitializeFontAndLabelText(string title, string licence)
        {
            // <-- LANGUAGE -->
            this.FontInit();
            // The window caption is the common main caption followed by the title in brackets, so
            // a title "Terms" gives "<main caption> - [Terms]".
            this.Text = SSConstLanguage.LanguageData.CmnMainCaption + " - [" + title + "]";
            lblLICENSE_AGREEMENT_TITLE.Text = title;
            txtLicenseAgreement.Text = licence;
            btnLICENSE_AGREEMENT_AGREE.Text = SSConstLanguage.LanguageData.Get("LICENSE_AGREEMENT_AGREE");
            btnLICENSE_AGREEMENT_DISAGREE.Text = SSConstLanguage.LanguageData.Get("LICENSE_AGREEMENT_DISAGREE");
            // ##########
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Processes pending window messages right after the Load handlers have run.
            Application.DoEvents();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                DialogResult = DialogResult.Cancel;
                Close();
            }
            catch(Exception ex)
            {
                AppCommon.Logger.Error(ex, ex.Message);
                SSCommon.MessageError(ex.Message);
            }
        }

        private void btnExe_Click(object sender, EventArgs e)
        {
            try
            {
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex, ex.Message);
                SSCommon.MessageError(ex.Message);
            }
            finally
            {
                // Close runs in finally, so the dialog closes even if assigning DialogResult
                // throws.
                Close();
            }
        }
    }
}
