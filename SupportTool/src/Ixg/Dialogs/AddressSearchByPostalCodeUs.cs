/*
 * Lets the user type a US ZIP code and pick a matching state and city, then hands the three values
 * back to the caller. Each postal code edit looks up the exact text in the UsZips map of the
 * injected UsZipsDb. A hit fills the state list and selects its first entry, whose change event
 * then fills the city list for that state. OK runs _HasInputError and only then stores the result
 * in Addresses and closes with DialogResult.OK. Errors in the constructor and in both button
 * handlers are logged and shown in a message box, not thrown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using DravoDex.Net.Application;
using QuaviLin.Controls;
using QuaviLin.SupportTool;
using SupportTool.Commons;
using SupportTool.Forms;
using SupportTool.Ixg.Controls;
using SupportTool.Ixg.Models;

namespace SupportTool.Ixg.Dialogs
{
    /// <summary>
    /// Only _Ok_Onclick sets DialogResult.OK, and only after validation passes, so a caller sees OK
    /// only when Addresses was just rebuilt.
    /// </summary>
    public class AddressSearchByPostalCodeUs : DialogDisplay
    {
        /// <summary>
        /// Starts empty rather than null, so a caller reading it after Cancel gets no entries.
        /// </summary>
        public IReadOnlyDictionary<ECountryAddressField, string> Addresses { get; private set; } = new Dictionary<ECountryAddressField, string>();

        /// <summary>
        /// Holds the ZIP lookup that all three handlers and _HasInputError read. UsZips maps the
        /// exact postal code text to entries with StateId, StateName and CityNames.
        /// </summary>
        private readonly UsZipsDb _usZipsDb;

        public AddressSearchByPostalCodeUs(UsZipsDb usZipsDb)
        {
            // Errors during setup are logged and shown, not rethrown, so the caller still gets a
            // dialog instance.
            try
            {
                _usZipsDb = usZipsDb;
                InitializeComponent();
                _InitializeFontAndLabelText();

                // The resets below run after the handlers are attached, so any change events they
                // raise go through those handlers.
                txtSEARCH_BY_POSTAL_CODE_POSTAL_CODE.TextChanged += _PostalCode_OnTextChanged;
                cmbSEARCH_BY_POSTAL_CODE_STATE.SelectedValueChanged += _State_OnSelectedValueChanged;
                btnSEARCH_BY_POSTCAL_CODE_OK.Click += _Ok_Onclick;
                btnSEARCH_BY_POSTCAL_CODE_CANCEL.Click += _Cancel_OnClick;

                txtSEARCH_BY_POSTAL_CODE_POSTAL_CODE.Text = string.Empty;
                cmbSEARCH_BY_POSTAL_CODE_STATE.DataSource = null;
                cmbSEARCH_BY_POSTAL_CODE_STATE.SelectedIndex = -1;
                cmbSEARCH_BY_POSTAL_CODE_CITY.DataSource = null;
                cmbSEARCH_BY_POSTAL_CODE_CITY.SelectedIndex = -1;
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex, ex.Message);
                SSCommon.MessageError(ex.Message);
            }
        }
        /// <summary>
        /// Must run after InitializeComponent, because it reads the controls and the title label's
        /// Name.
        /// </summary>
        private void _InitializeFontAndLabelText()
        {
            this.FontInit();
            this.InitializeControlsLabel(
                lblSEARCH_BY_POSTAL_CODE_POSTAL_CODE,
                lblSEARCH_BY_POSTAL_CODE_STATE,
                lblSEARCH_BY_POSTAL_CODE_CITY);

            // The title key is the title label's Name without its "lbl" prefix, e.g.
            // "lblSEARCH_BY_POSTALCODE_TITLE" becomes "SEARCH_BY_POSTALCODE_TITLE".
            Text = $"{SSConstLanguage.LanguageData.CmnMainCaption} - [{SSConstLanguage.LanguageData.Get(lblSEARCH_BY_POSTALCODE_TITLE.Name.Substring("lbl".Length))}]";

            // These localized label texts also go into the warnings built by _HasInputError, so
            // changing them changes those messages too.
            lblSEARCH_BY_POSTAL_CODE_POSTAL_CODE.Text = SSConstLanguage.LanguageData.Get("GCM_NEWSYS_THING_ADDRESS_POSTAL_CODE");
            lblSEARCH_BY_POSTAL_CODE_STATE.Text = SSConstLanguage.LanguageData.Get("GCM_NEWSYS_THING_ADDRESS_STATE");
            lblSEARCH_BY_POSTAL_CODE_CITY.Text = SSConstLanguage.LanguageData.Get("GCM_NEWSYS_THING_ADDRESS_CITY");
        }

        /// <summary>
        /// Rebuilds the state list whenever the postal code text changes. The city list is then
        /// filled as a side effect of selecting a state, not by this method.
        /// </summary>
        private void _PostalCode_OnTextChanged(object sender, EventArgs e)
        {
            string postalCode = txtSEARCH_BY_POSTAL_CODE_POSTAL_CODE.Text;
            // The lookup uses the exact text with no trimming, so every keystroke that does not
            // yet form a known ZIP code clears both lists.
            if (!_usZipsDb.UsZips.TryGetValue(postalCode, out var zipStateInfos))
            {
                cmbSEARCH_BY_POSTAL_CODE_STATE.SelectedIndex = -1;
                cmbSEARCH_BY_POSTAL_CODE_STATE.DataSourceSet(null);
                cmbSEARCH_BY_POSTAL_CODE_CITY.SelectedIndex = -1;
                cmbSEARCH_BY_POSTAL_CODE_CITY.DataSourceSet(null);
                return;
            }

            // ToDictionary is keyed by StateId, so a ZIP entry that lists the same StateId twice
            // throws ArgumentException here. Entries are ordered by state name before they are
            // added.
            cmbSEARCH_BY_POSTAL_CODE_STATE
                .DataSourceSet(zipStateInfos
                    .OrderBy(x => x.StateName)
                    .ToDictionary(k => k.StateId, v => v.StateName));
            // Selecting the first state raises SelectedValueChanged, which fills the city list for
            // that state.
            cmbSEARCH_BY_POSTAL_CODE_STATE.SelectedIndex = 0;
        }
        /// <summary>
        /// Called from two places: indirectly by _PostalCode_OnTextChanged when it selects index 0,
        /// and directly when the user picks a state. Every early return clears the city list, so
        /// cities never outlive the ZIP and state they came from.
        /// </summary>
        private void _State_OnSelectedValueChanged(object sender, EventArgs e)
        {
            string postalCode = txtSEARCH_BY_POSTAL_CODE_POSTAL_CODE.Text;
            // The match below compares this value with StateId, the key of the dictionary built in
            // _PostalCode_OnTextChanged.
            string stateCode = (string)cmbSEARCH_BY_POSTAL_CODE_STATE.SelectedValue;

            if (string.IsNullOrEmpty(postalCode))
            {
                cmbSEARCH_BY_POSTAL_CODE_CITY.SelectedIndex = -1;
                cmbSEARCH_BY_POSTAL_CODE_CITY.DataSourceSet(null);
                return;
            }

            // The text is looked up again because this handler also runs on its own when the state
            // changes.
            if (!_usZipsDb.UsZips.TryGetValue(postalCode, out var zipStateInfos))
            {
                cmbSEARCH_BY_POSTAL_CODE_CITY.SelectedIndex = -1;
                cmbSEARCH_BY_POSTAL_CODE_CITY.DataSourceSet(null);
                return;
            }

            // If several entries share this StateId, only the first one's cities are used.
            var stateInf = zipStateInfos.FirstOrDefault(x => x.StateId == stateCode);
            if (stateInf == null)
            {
                cmbSEARCH_BY_POSTAL_CODE_CITY.SelectedIndex = -1;
                cmbSEARCH_BY_POSTAL_CODE_CITY.DataSourceSet(null);
                return;
            }

            // The city list is bound directly with no ValueMember set here, so the city
            // SelectedValue is the list item itself, which _Ok_Onclick reads as a string.
            cmbSEARCH_BY_POSTAL_CODE_CITY.DataSource = stateInf.CityNames;
            cmbSEARCH_BY_POSTAL_CODE_CITY.SelectedIndex = 0;
        }

        /// <summary>
        /// Worked case: the text is a known ZIP, the state list has a selection and the city list
        /// has a selection. The dictionary then holds that text, the selected StateId and the
        /// selected city name. An empty postal code passes validation, so OK then stores the empty
        /// text and whatever SelectedValue the cleared lists report.
        /// </summary>
        private void _Ok_Onclick(object sender, EventArgs e)
        {
            try
            {
                if (_HasInputError(out string errMsg, out var control))
                {
                    control?.Focus();
                    SSCommon.MessageWarning(errMsg);
                    return;
                }
                // Addresses is replaced only after validation passes, so Cancel keeps the previous
                // value.
                Addresses = new Dictionary<ECountryAddressField, string>
                {
                    { ECountryAddressField.PostalCode, txtSEARCH_BY_POSTAL_CODE_POSTAL_CODE.Text },
                    { ECountryAddressField.State, (string)cmbSEARCH_BY_POSTAL_CODE_STATE.SelectedValue },
                    { ECountryAddressField.City, (string)cmbSEARCH_BY_POSTAL_CODE_CITY.SelectedValue },
                };

                // The OK button has no DialogResult of its own in the designer, so the form stays
                // open when validation fails and closes only here.
                DialogResult = System.Windows.Forms.DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex, ex.Message);
                SSCommon.MessageError(ex.Message);
            }
        }

        /// <summary>
        /// Always assigns both out parameters. A true result comes with the warning text and the
        /// control that should take focus.
        /// </summary>
        private bool _HasInputError(out string errMsg, out System.Windows.Forms.Control control)
        {
            string postalCode = txtSEARCH_BY_POSTAL_CODE_POSTAL_CODE.Text;
            // An empty ZIP code is not reported as an error. The checks below apply only once
            // something is typed.
            if (string.IsNullOrEmpty(postalCode))
            {
                errMsg = null;
                control = null;
                return false;
            }

            // Checks run in field order and stop at the first failure, so only that control gets
            // focus and a message.
            if (!_usZipsDb.UsZips.ContainsKey(postalCode))
            {
                // "[ReplaceString]" is replaced with the label's current, localized text.
                errMsg = MessageCommon.MsgComWarInputErr.Replace("[ReplaceString]", lblSEARCH_BY_POSTAL_CODE_POSTAL_CODE.Text);
                control = txtSEARCH_BY_POSTAL_CODE_POSTAL_CODE;
                return true;
            }

            // With DropDownList style, a negative index only occurs when the list was cleared or
            // nothing has been selected yet.
            if (cmbSEARCH_BY_POSTAL_CODE_STATE.SelectedIndex < 0)
            {
                errMsg = MessageCommon.MsgComWarInputErr.Replace("[ReplaceString]", lblSEARCH_BY_POSTAL_CODE_STATE.Text);
                control = cmbSEARCH_BY_POSTAL_CODE_STATE;
                return true;
            }
            if (cmbSEARCH_BY_POSTAL_CODE_CITY.SelectedIndex < 0)
            {
                errMsg = MessageCommon.MsgComWarInputErr.Replace("[ReplaceString]", lblSEARCH_BY_POSTAL_CODE_CITY.Text);
                control = cmbSEARCH_BY_POSTAL_CODE_CITY;
                return true;
            }

            errMsg = null;
            control = null;
            return false;
        }

        /// <summary>
        /// The designer also gives this button DialogResult.Cancel and makes it the form's
        /// CancelButton, so both Esc and a click end with Cancel. Addresses is left as it was.
        /// </summary>
        private void _Cancel_OnClick(object sender, EventArgs e)
        {
            try
            {
                DialogResult = System.Windows.Forms.DialogResult.Cancel;
                Close();
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex, ex.Message);
                SSCommon.MessageError(ex.Message);
            }
        }
        /// <summary>
        /// Disposes the designer's component container before the base form's own cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Tab order runs postal code, state, city, OK, Cancel. AcceptButton is OK, so Enter also
        /// goes through _Ok_Onclick and its validation.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddressSearchByPostalCodeUs));
            this.btnSEARCH_BY_POSTCAL_CODE_CANCEL = new QuaviLin.Controls.IxButton();
            this.btnSEARCH_BY_POSTCAL_CODE_OK = new QuaviLin.Controls.IxButton();
            this.lblSEARCH_BY_POSTALCODE_TITLE = new QuaviLin.Controls.BorderLabel();
            this.lblSEARCH_BY_POSTAL_CODE_POSTAL_CODE = new System.Windows.Forms.Label();
            this.lblSEARCH_BY_POSTAL_CODE_STATE = new System.Windows.Forms.Label();
            this.cmbSEARCH_BY_POSTAL_CODE_STATE = new SupportTool.Controls.BaseComboBoxNoEdit();
            this.txtSEARCH_BY_POSTAL_CODE_POSTAL_CODE = new SupportTool.Controls.BaseTextBoxNoEdit();
            this.cmbSEARCH_BY_POSTAL_CODE_CITY = new SupportTool.Controls.BaseComboBoxNoEdit();
            this.lblSEARCH_BY_POSTAL_CODE_CITY = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btnSEARCH_BY_POSTCAL_CODE_CANCEL
            // 
            this.btnSEARCH_BY_POSTCAL_CODE_CANCEL.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSEARCH_BY_POSTCAL_CODE_CANCEL.BackColor = System.Drawing.Color.Transparent;
            this.btnSEARCH_BY_POSTCAL_CODE_CANCEL.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnSEARCH_BY_POSTCAL_CODE_CANCEL.Location = new System.Drawing.Point(425, 316);
            this.btnSEARCH_BY_POSTCAL_CODE_CANCEL.Name = "btnSEARCH_BY_POSTCAL_CODE_CANCEL";
            this.btnSEARCH_BY_POSTCAL_CODE_CANCEL.Size = new System.Drawing.Size(114, 40);
            this.btnSEARCH_BY_POSTCAL_CODE_CANCEL.TabIndex = 4;
            this.btnSEARCH_BY_POSTCAL_CODE_CANCEL.Text = "btnSEARCH_BY_POSTCAL_CODE_CANCEL";
            this.btnSEARCH_BY_POSTCAL_CODE_CANCEL.UseVisualStyleBackColor = false;
            // 
            // btnSEARCH_BY_POSTCAL_CODE_OK
            // 
            this.btnSEARCH_BY_POSTCAL_CODE_OK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSEARCH_BY_POSTCAL_CODE_OK.BackColor = System.Drawing.Color.Transparent;
            this.btnSEARCH_BY_POSTCAL_CODE_OK.Location = new System.Drawing.Point(26, 316);
            this.btnSEARCH_BY_POSTCAL_CODE_OK.Name = "btnSEARCH_BY_POSTCAL_CODE_OK";
            this.btnSEARCH_BY_POSTCAL_CODE_OK.Size = new System.Drawing.Size(114, 40);
            this.btnSEARCH_BY_POSTCAL_CODE_OK.TabIndex = 3;
            this.btnSEARCH_BY_POSTCAL_CODE_OK.Text = "btnSEARCH_BY_POSTCAL_CODE_OK";
            this.btnSEARCH_BY_POSTCAL_CODE_OK.UseVisualStyleBackColor = false;
            // 
            // lblSEARCH_BY_POSTALCODE_TITLE
            // 
            this.lblSEARCH_BY_POSTALCODE_TITLE.BorderThickness = 2F;
            this.lblSEARCH_BY_POSTALCODE_TITLE.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblSEARCH_BY_POSTALCODE_TITLE.Location = new System.Drawing.Point(26, 20);
            this.lblSEARCH_BY_POSTALCODE_TITLE.Name = "lblSEARCH_BY_POSTALCODE_TITLE";
            this.lblSEARCH_BY_POSTALCODE_TITLE.Size = new System.Drawing.Size(513, 34);
            this.lblSEARCH_BY_POSTALCODE_TITLE.TabIndex = 25;
            this.lblSEARCH_BY_POSTALCODE_TITLE.Text = "SEARCH_BY_POSTAL_CODE_TITLE";
            this.lblSEARCH_BY_POSTALCODE_TITLE.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblSEARCH_BY_POSTAL_CODE_POSTAL_CODE
            // 
            this.lblSEARCH_BY_POSTAL_CODE_POSTAL_CODE.AutoSize = true;
            this.lblSEARCH_BY_POSTAL_CODE_POSTAL_CODE.BackColor = System.Drawing.Color.LightYellow;
            this.lblSEARCH_BY_POSTAL_CODE_POSTAL_CODE.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblSEARCH_BY_POSTAL_CODE_POSTAL_CODE.Location = new System.Drawing.Point(59, 97);
            this.lblSEARCH_BY_POSTAL_CODE_POSTAL_CODE.Name = "lblSEARCH_BY_POSTAL_CODE_POSTAL_CODE";
            this.lblSEARCH_BY_POSTAL_CODE_POSTAL_CODE.Size = new System.Drawing.Size(277, 15);
            this.lblSEARCH_BY_POSTAL_CODE_POSTAL_CODE.TabIndex = 78;
            this.lblSEARCH_BY_POSTAL_CODE_POSTAL_CODE.Text = "lblSEARCH_BY_POSTAL_CODE_POSTAL_CODE";
            this.lblSEARCH_BY_POSTAL_CODE_POSTAL_CODE.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblSEARCH_BY_POSTAL_CODE_STATE
            // 
            this.lblSEARCH_BY_POSTAL_CODE_STATE.AutoSize = true;
            this.lblSEARCH_BY_POSTAL_CODE_STATE.BackColor = System.Drawing.Color.LightYellow;
            this.lblSEARCH_BY_POSTAL_CODE_STATE.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblSEARCH_BY_POSTAL_CODE_STATE.Location = new System.Drawing.Point(59, 164);
            this.lblSEARCH_BY_POSTAL_CODE_STATE.Name = "lblSEARCH_BY_POSTAL_CODE_STATE";
            this.lblSEARCH_BY_POSTAL_CODE_STATE.Size = new System.Drawing.Size(228, 15);
            this.lblSEARCH_BY_POSTAL_CODE_STATE.TabIndex = 79;
            this.lblSEARCH_BY_POSTAL_CODE_STATE.Text = "lblSEARCH_BY_POSTAL_CODE_STATE";
            this.lblSEARCH_BY_POSTAL_CODE_STATE.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cmbSEARCH_BY_POSTAL_CODE_STATE
            // 
            this.cmbSEARCH_BY_POSTAL_CODE_STATE.BackColor = System.Drawing.Color.White;
            this.cmbSEARCH_BY_POSTAL_CODE_STATE.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbSEARCH_BY_POSTAL_CODE_STATE.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSEARCH_BY_POSTAL_CODE_STATE.FormattingEnabled = true;
            this.cmbSEARCH_BY_POSTAL_CODE_STATE.KeyName = "";
            this.cmbSEARCH_BY_POSTAL_CODE_STATE.Location = new System.Drawing.Point(62, 182);
            this.cmbSEARCH_BY_POSTAL_CODE_STATE.Name = "cmbSEARCH_BY_POSTAL_CODE_STATE";
            this.cmbSEARCH_BY_POSTAL_CODE_STATE.Size = new System.Drawing.Size(448, 24);
            this.cmbSEARCH_BY_POSTAL_CODE_STATE.TabIndex = 1;
            // 
            // txtSEARCH_BY_POSTAL_CODE_POSTAL_CODE
            // 
            this.txtSEARCH_BY_POSTAL_CODE_POSTAL_CODE.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txtSEARCH_BY_POSTAL_CODE_POSTAL_CODE.InputMask = "";
            this.txtSEARCH_BY_POSTAL_CODE_POSTAL_CODE.KeyName = "";
            this.txtSEARCH_BY_POSTAL_CODE_POSTAL_CODE.Location = new System.Drawing.Point(62, 115);
            this.txtSEARCH_BY_POSTAL_CODE_POSTAL_CODE.Name = "txtSEARCH_BY_POSTAL_CODE_POSTAL_CODE";
            this.txtSEARCH_BY_POSTAL_CODE_POSTAL_CODE.Size = new System.Drawing.Size(113, 19);
            this.txtSEARCH_BY_POSTAL_CODE_POSTAL_CODE.TabIndex = 0;
            // 
            // cmbSEARCH_BY_POSTAL_CODE_CITY
            // 
            this.cmbSEARCH_BY_POSTAL_CODE_CITY.BackColor = System.Drawing.Color.White;
            this.cmbSEARCH_BY_POSTAL_CODE_CITY.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbSEARCH_BY_POSTAL_CODE_CITY.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSEARCH_BY_POSTAL_CODE_CITY.FormattingEnabled = true;
            this.cmbSEARCH_BY_POSTAL_CODE_CITY.KeyName = "";
            this.cmbSEARCH_BY_POSTAL_CODE_CITY.Location = new System.Drawing.Point(62, 238);
            this.cmbSEARCH_BY_POSTAL_CODE_CITY.Name = "cmbSEARCH_BY_POSTAL_CODE_CITY";
            this.cmbSEARCH_BY_POSTAL_CODE_CITY.Size = new System.Drawing.Size(448, 24);
            this.cmbSEARCH_BY_POSTAL_CODE_CITY.TabIndex = 2;
            // 
            // lblSEARCH_BY_POSTAL_CODE_CITY
            // 
            this.lblSEARCH_BY_POSTAL_CODE_CITY.AutoSize = true;
            this.lblSEARCH_BY_POSTAL_CODE_CITY.BackColor = System.Drawing.Color.LightYellow;
            this.lblSEARCH_BY_POSTAL_CODE_CITY.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblSEARCH_BY_POSTAL_CODE_CITY.Location = new System.Drawing.Point(59, 220);
            this.lblSEARCH_BY_POSTAL_CODE_CITY.Name = "lblSEARCH_BY_POSTAL_CODE_CITY";
            this.lblSEARCH_BY_POSTAL_CODE_CITY.Size = new System.Drawing.Size(220, 15);
            this.lblSEARCH_BY_POSTAL_CODE_CITY.TabIndex = 82;
            this.lblSEARCH_BY_POSTAL_CODE_CITY.Text = "lblSEARCH_BY_POSTAL_CODE_CITY";
            this.lblSEARCH_BY_POSTAL_CODE_CITY.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // AddressSearchByPostalCodeUs
            // 
            this.AcceptButton = this.btnSEARCH_BY_POSTCAL_CODE_OK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.LightYellow;
            this.CancelButton = this.btnSEARCH_BY_POSTCAL_CODE_CANCEL;
            this.ClientSize = new System.Drawing.Size(568, 368);
            this.Controls.Add(this.cmbSEARCH_BY_POSTAL_CODE_CITY);
            this.Controls.Add(this.lblSEARCH_BY_POSTAL_CODE_CITY);
            this.Controls.Add(this.txtSEARCH_BY_POSTAL_CODE_POSTAL_CODE);
            this.Controls.Add(this.cmbSEARCH_BY_POSTAL_CODE_STATE);
            this.Controls.Add(this.lblSEARCH_BY_POSTAL_CODE_STATE);
            this.Controls.Add(this.lblSEARCH_BY_POSTAL_CODE_POSTAL_CODE);
            this.Controls.Add(this.lblSEARCH_BY_POSTALCODE_TITLE);
            this.Controls.Add(this.btnSEARCH_BY_POSTCAL_CODE_CANCEL);
            this.Controls.Add(this.btnSEARCH_BY_POSTCAL_CODE_OK);
            this.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "AddressSearchByPostalCodeUs";
            this.Text = "AddressSearchByPostalCode";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// Created in InitializeComponent and released in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private QuaviLin.Controls.IxButton btnSEARCH_BY_POSTCAL_CODE_CANCEL;
        private QuaviLin.Controls.IxButton btnSEARCH_BY_POSTCAL_CODE_OK;
        private QuaviLin.Controls.BorderLabel lblSEARCH_BY_POSTALCODE_TITLE;
        /// <summary>
        /// Both lists use DropDownList style, so only values from their data sources can be
        /// selected, never typed text.
        /// </summary>
        private SupportTool.Controls.BaseComboBoxNoEdit cmbSEARCH_BY_POSTAL_CODE_STATE;
        private SupportTool.Controls.BaseComboBoxNoEdit cmbSEARCH_BY_POSTAL_CODE_CITY;
        private SupportTool.Controls.BaseTextBoxNoEdit txtSEARCH_BY_POSTAL_CODE_POSTAL_CODE;
        private System.Windows.Forms.Label lblSEARCH_BY_POSTAL_CODE_POSTAL_CODE;
        private System.Windows.Forms.Label lblSEARCH_BY_POSTAL_CODE_STATE;
        private System.Windows.Forms.Label lblSEARCH_BY_POSTAL_CODE_CITY;
    }
}
