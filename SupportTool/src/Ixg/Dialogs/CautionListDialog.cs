/*
 * Shows a list of warning strings in a read-only rich text box, one warning per line, under a
 * localized title. The constructor builds the controls, styles the box, fills it and wires the
 * close button, which closes the dialog with a No result. Any error during setup is logged and
 * shown in a message box, and the dialog is still returned to the caller.
 */
using DravoDex.Net.Application;
using QuaviLin.Controls;
using SupportTool.Commons;
using SupportTool.Ixg.Controls;
using SupportTool.Ixg.Models;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace SupportTool.Ixg.Dialogs
{
    /// <summary>
    /// 警告一覧ダイアログ
    /// </summary>
    public class CautionListDialog : SupportTool.Forms.SizableDialogDisplay
    {
        /// <summary>
        /// 警告一覧ダイアログ
        /// </summary>
        public CautionListDialog(IEnumerable<string> cautionList)
        {
            // Failures here are logged and shown to the user, but the dialog is still created.
            try
            {
                AppCommon.Logger.Debug("START");

                InitializeComponent();
                // This must run after InitializeComponent because it uses the close button. It
                // handles its own errors, so the constructor carries on.
                InitializeFontAndLabelText();

                /* テキストボックスの設定 */
                rtxtCautionList.BackColor = BackColor;
                // Multiline lets the "\n" separators split the warnings into lines, and ReadOnly
                // stops the user from editing them. ForcedVertical shows the scroll bar even when
                // every warning fits.
                rtxtCautionList.Multiline = true;
                rtxtCautionList.ReadOnly = true;
                rtxtCautionList.ScrollBars = RichTextBoxScrollBars.ForcedVertical;
                // The default arrow replaces the text cursor, which fits a box that cannot be
                // edited.
                rtxtCautionList.Cursor = Cursors.Default;
                // Each warning goes on its own line. An empty list leaves the box blank.
                rtxtCautionList.Text = string.Join("\n", cautionList);
                // The font is applied to the selection, so this must come after Text is set.
                // Otherwise the existing text keeps whatever font the control had before.
                rtxtCautionList.SelectAll();
                rtxtCautionList.SelectionFont = rtxtCautionList.Font;
                // This clears the highlight that SelectAll left, so the dialog opens with no text
                // selected.
                rtxtCautionList.DeselectAll();

                /* ボタンイベント */
                btnDlgCommonBtnClose.Click += btnCancel_Click;

            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex, ex.Message);
                SSCommon.MessageError(ex.Message);
            }
            finally
            {
                AppCommon.Logger.Debug("END");
            }
        }

        /// <summary>
        /// Applies the dialog fonts, sets the title from the language entry "CAUTION_TITLE" and
        /// labels the close button. Errors are reported here and not rethrown, so the rest of the
        /// constructor still runs.
        /// </summary>
        private void InitializeFontAndLabelText()
        {
            try
            {
                this.FontInit();

                this.TitleSet(SSConstLanguage.LanguageData.Get("CAUTION_TITLE"));
                btnDlgCommonBtnClose.InitializeControlLabel();
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex, ex.Message);
                SSCommon.MessageError(ex.Message);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Closing through this button always reports No to the caller.
                DialogResult = DialogResult.No;
                Close();
            }
            catch (Exception ex)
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
                Close();
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex, ex.Message);
                SSCommon.MessageError(ex.Message);
            }
        }

        /// <summary>
        /// Disposes the designer container only when it exists. The base class then releases the
        /// form and its child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        ///  Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CautionListDialog));
            this.btnDlgCommonBtnClose = new QuaviLin.Controls.IxButton();
            this.rtxtCautionList = new SupportTool.Controls.RichTextBoxEx();
            this.SuspendLayout();
            // 
            // btnDlgCommonBtnClose
            // 
            this.btnDlgCommonBtnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDlgCommonBtnClose.BackColor = System.Drawing.Color.Transparent;
            this.btnDlgCommonBtnClose.Location = new System.Drawing.Point(488, 136);
            this.btnDlgCommonBtnClose.Name = "btnDlgCommonBtnClose";
            this.btnDlgCommonBtnClose.Size = new System.Drawing.Size(97, 40);
            this.btnDlgCommonBtnClose.TabIndex = 21;
            this.btnDlgCommonBtnClose.Text = "閉じる";
            this.btnDlgCommonBtnClose.UseVisualStyleBackColor = false;
            // 
            // rtxtCautionList
            // 
            this.rtxtCautionList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.rtxtCautionList.Location = new System.Drawing.Point(16, 16);
            this.rtxtCautionList.Name = "rtxtCautionList";
            this.rtxtCautionList.Size = new System.Drawing.Size(568, 104);
            this.rtxtCautionList.TabIndex = 22;
            this.rtxtCautionList.Text = "";
            // 
            // CautionListDialog
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.LightYellow;
            this.ClientSize = new System.Drawing.Size(600, 186);
            this.Controls.Add(this.rtxtCautionList);
            this.Controls.Add(this.btnDlgCommonBtnClose);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "CautionListDialog";
            this.Text = "CautionListDialog";
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// Stays null because InitializeComponent never assigns it, so Dispose skips it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private QuaviLin.Controls.IxButton btnDlgCommonBtnClose;
        private SupportTool.Controls.RichTextBoxEx rtxtCautionList;
    }
}
