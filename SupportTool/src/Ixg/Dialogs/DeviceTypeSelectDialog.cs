/*
 * Builds a modal picker with one button per device-type entry, then returns the chosen key through
 * SelectKey with DialogResult OK, or closes with DialogResult No from the cancel button. The
 * constructor runs the designer setup, applies font and label text, stores the current key in
 * SelectedKey and only then lays out the generated controls. Entries flagged as emergency-button
 * devices get no button of their own; they become checkboxes beside their main device's button,
 * and a click returns the checkbox's key instead when it is ticked. Choosing a type that differs
 * from a nonzero current key asks for confirmation first.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using DravoDex;
using DravoDex.Net.Application;
using DravoDex.Net.System;

using QuaviLin.Controls;
using QuaviLin;
using QuaviLin.Commons;

using static SupportTool.Commons.SSConstLanguage;
using static SupportTool.Commons.SSCommon;
using SupportTool.Forms;
using SupportTool.Ixg.Controls;

namespace SupportTool.Ixg.Dialogs {
    /// <summary>
    /// 内線設定番号選択
    /// </summary>
    public class DeviceTypeSelectDialog : SizableDialogDisplay {
        /// <summary>
        /// Layout origin of the first generated button; each later button starts below the previous
        /// one's bottom plus _BUTTONS_LOCATION_INTERVAL_Y.
        /// </summary>
        private const int _BUTTONS_LOCATION_X = 16;
        private const int _BUTTONS_LOCATION_Y = 65 ;
        private const int _BUTTONS_WIDTH_MIN  = 300; //選択ボタンサイズ
        private const int _BUTTONS_HEIGHT_MIN = 30; //選択ボタンサイズ
        private const int _BUTTONS_LOCATION_INTERVAL_Y = 10;
        private const int _CHECKBOXS_WIDTH_MIN = 150; //チェックボックスサイズ
        private const int _CHECKBOXS_LOCATION_INTERVAL_X = 10;
        /// <summary>
        /// A checkbox is named with this prefix plus its main button's type name, so the layout
        /// code and _Button_OnClick can find a button's checkbox in Controls by name.
        /// </summary>
        private const string _checkBoxNamePrefix = "chk";
        private const string DEVICE_TYPE_SELECT_DIALOG_EMERGENCY_BUTTON   = "DEVICE_TYPE_SELECT_DIALOG_EMERGENCY_BUTTON";
        private const string MSG_CONF_TERM_CHANGE                         = "MSG_CONF_TERM_CHANGE";
        private const string DEVICE_TYPE_SELECT_DIALOG_TERM_CHANGE        = "DEVICE_TYPE_SELECT_DIALOG_TERM_CHANGE";

        private System.ComponentModel.IContainer components;
        private IxButton btnDlgCommonBtnCancel;
        private Microsoft.VisualBasic.PowerPacks.RectangleShape rctTitle;
        private Microsoft.VisualBasic.PowerPacks.ShapeContainer shapeContainer1;
        private System.Windows.Forms.Label lblBTN_TERM_SELECT;

        /// <summary>
        /// 選択した設定番号
        /// </summary>
        public object SelectedKey { get; private set; }
        /// <summary>
        /// 選択した設定番号
        /// </summary>
        public object SelectKey { get; private set; }

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="dialogTitles"></param>
        /// <param name="keyValues"></param>
        /// <param name="selectedKey"></param>
        public DeviceTypeSelectDialog(string[] dialogTitles, IDictionary<object, string> keyValues, object selectedKey) {
            // An exception in any step is logged and shown, and the steps after the failing one
            // are skipped.
            try {
                InitializeComponent();

                this._InitializeFontAndLabelText();

                this.TitleSet(dialogTitles);

                // Kept for _Button_OnClick, where a value of 0 skips the change confirmation.
                this.SelectedKey = selectedKey;

                this._CreateControl(keyValues);

                // Enter triggers the cancel button, so pressing Enter closes with DialogResult.No
                // rather than picking a type.
                this.AcceptButton = this.btnDlgCommonBtnCancel; //enter押下
                this.btnDlgCommonBtnCancel.Click += this._btnCancel_Click;

            } catch (Exception exception) {
                AppCommon.Logger.Error(exception, exception.Message);
                MessageError(exception.Message);
            }
        }

        #endregion

        #region 非パブリック

        /// <summary>
        /// Every key is unboxed as int. An emergency entry looks up its main device type's
        /// SettingData and finds the already created button whose Tag.ToString() equals it, so that
        /// main type's entry must come earlier in keyValues.
        /// </summary>
        void _CreateControl(IDictionary<object, string> keyValues) {
            var addLocation = new Point(_BUTTONS_LOCATION_X, _BUTTONS_LOCATION_Y);

            var buttonList = new List<IxButton>();
            var checkBoxList = new List<CheckBox>();
            foreach (var value in keyValues) {
                //非常ボタンは呼出ボタンの機能と非常ボタンの機能どちらかを選択できるのでチェックで対応

                if (Device.IsEmergencyButtonDevice((int)value.Key)) {
                    var mainTermKeyName = SupportTool.ConfigFiles.MainDataList.DeviceSubTypes[((int)value.Key).ToString()].MainTermKeyName;
                    var mainTermDeviceKbn = SupportTool.ConfigFiles.MainDataList.DeviceTypes.Values.FirstOrDefault(x => x.KeyName == mainTermKeyName).SettingData;
                    var mainButton = buttonList.FirstOrDefault(x => x.Tag.ToString() == mainTermDeviceKbn);
                    // The copied Location puts the checkbox on its main button's row; Left is
                    // replaced once the button widths are final.
                    var checkBox = new CheckBox {
                        Location = mainButton.Location.DeepClone()
                        ,Name = _checkBoxNamePrefix + Device.EnumToTypeName((IxgConsts.EDeviceKbn)mainButton.Tag)
                        ,Tag = value.Key
                        ,Text = LanguageData.Get(DEVICE_TYPE_SELECT_DIALOG_EMERGENCY_BUTTON)
                    };
                    checkBox.FontInit();
                    checkBox.Width = Math.Max(_CHECKBOXS_WIDTH_MIN , checkBox.Width);
                    checkBox.Height = mainButton.Height;
                    checkBoxList.Add(checkBox);
                    // Emergency entries do not advance addLocation, so they take no row of their
                    // own.
                    continue;
                }

                var iBtn = new IxButton {
                    AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink
                    ,BackColor = Color.Transparent
                    ,Location = addLocation.DeepClone()
                    ,Tag = value.Key
                    ,Text = value.Value
                    ,UseVisualStyleBackColor = false
                };
                iBtn.FontInit();
                // FontInit has already sized the button for its text; width and height are then
                // floored at 300 and 30.
                iBtn.Width = Math.Max(_BUTTONS_WIDTH_MIN , iBtn.Width);
                iBtn.Height = Math.Max(_BUTTONS_HEIGHT_MIN , iBtn.Height);
                iBtn.Click += this._Button_OnClick;
                buttonList.Add(iBtn);

                // With 30-high buttons the rows start at Y 65, 105 and 145.
                addLocation.Y += iBtn.Height + _BUTTONS_LOCATION_INTERVAL_Y;
            }
            this.Controls.AddRange(buttonList.ToArray());
            this.Controls.AddRange(checkBoxList.ToArray());

            {
                //ボタン最大を全ボタンに適用
                var buttonsWidthMax = buttonList.Max(x => x.Width);
                var buttonsHeightMax = buttonList.Max(x => x.Height);
                buttonList.ForEach(x => {
                    var chkName = _checkBoxNamePrefix + Device.EnumToTypeName((IxgConsts.EDeviceKbn)x.Tag);
                    // A button whose checkbox exists gets half the widest width, e.g. 300 gives
                    // 150, leaving room for the checkbox; ContainsKey finds it only because the
                    // checkboxes were added to Controls just above. Checkboxes then go at X 16
                    // plus the narrowest button width plus 10, e.g. 176.
                    x.Width = this.Controls.ContainsKey(chkName) ? buttonsWidthMax / 2 : buttonsWidthMax;
                    x.Height = buttonsHeightMax;
                });
            }

            //非常ボタンチェック位置設定
            checkBoxList.ForEach(x => x.Left = _BUTTONS_LOCATION_X + buttonList.Min(y => y.Width) + _CHECKBOXS_LOCATION_INTERVAL_X);

            //ダイアログサイズ設定
            var controlWidth = buttonList.Last().Right - buttonList.First().Left;
            // The extent runs from the first button's top to the last one's bottom, e.g. rows at
            // 65, 105 and 145 give 175 − 65 = 110 added to the height; the width is measured on
            // the last button, and only the part wider than the cancel button is added.
            var controlHeight = buttonList.Last().Bottom - buttonList.First().Top;
            if (this.btnDlgCommonBtnCancel.Width < controlWidth) {
                this.Width += (controlWidth - this.btnDlgCommonBtnCancel.Width);
            }
            // The cancel button is anchored bottom-right in the designer, so it moves with the
            // added height and width and stays below the generated rows.
            this.Height += controlHeight;
        }


        /// <summary>
        /// フォント・言語設定
        /// </summary>
        private void _InitializeFontAndLabelText() {
            // Runs before _CreateControl, so it reaches only the designer controls; generated
            // buttons and checkboxes call FontInit themselves.
            this.FontInit();
            ControlExtensions.InitializeControlsLabel(this);
        }

        /// <summary>
        /// 「×」ボタンのクリック処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void _btnCancel_Click(object sender, EventArgs e) {
            try {
                // No distinguishes a cancel from a confirmed choice, which sets OK.
                this.DialogResult = DialogResult.No;
                this.Close();

            } catch (Exception exception) {
                AppCommon.Logger.Error(exception, exception.Message);
                MessageError(exception.Message);
            }
        }

        /// <summary>
        /// 端末種別ボタンのクリック処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void _Button_OnClick(Object sender, EventArgs e) {
            // retKey becomes the emergency checkbox's key when this button has a ticked checkbox,
            // otherwise the button's own key.
            var tag = ((IxButton)sender).Tag;
            var chkName = _checkBoxNamePrefix + Device.EnumToTypeName((IxgConsts.EDeviceKbn)tag);
            var retKey = (Controls.ContainsKey(chkName) && ((CheckBox)Controls[chkName]).Checked) ?
                            ((CheckBox)Controls[chkName]).Tag : tag;

            //端末設定番号確認
            if ((int)SelectedKey != 0 &&
                (int)SelectedKey != Convert.ToInt32(retKey)) {
                // No prompt is shown when the current key converted by DeviceTypeConvertAKM
                // already equals the new key; any answer other than OK returns and leaves the
                // dialog open with SelectKey unchanged.
                if (!Device.DeviceTypeConvertAKM((IxgConsts.EDeviceKbn)SelectedKey).Equals((IxgConsts.EDeviceKbn)retKey)) {
                    if (MessageBox.Show(this, LanguageData.Get(MSG_CONF_TERM_CHANGE), LanguageData.Get(DEVICE_TYPE_SELECT_DIALOG_TERM_CHANGE), MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK) {
                        return;
                    }
                }
            }

            // SelectKey, not SelectedKey, carries the new choice back to the caller.
            this.DialogResult = DialogResult.OK;

            //端末種別選択値
            this.SelectKey = retKey;

            this.Close();
        }

        #endregion

        #region デザイナー

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing) {
            // components is disposed only on an explicit dispose and only when the designer
            // created it.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DeviceTypeSelectDialog));
            this.btnDlgCommonBtnCancel = new IxButton();
            this.rctTitle = new Microsoft.VisualBasic.PowerPacks.RectangleShape();
            this.shapeContainer1 = new Microsoft.VisualBasic.PowerPacks.ShapeContainer();
            this.lblBTN_TERM_SELECT = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btnDlgCommonBtnCancel
            // 
            this.btnDlgCommonBtnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDlgCommonBtnCancel.BackColor = System.Drawing.Color.Transparent;
            this.btnDlgCommonBtnCancel.Location = new System.Drawing.Point(12, 89);
            this.btnDlgCommonBtnCancel.Name = "btnDlgCommonBtnCancel";
            this.btnDlgCommonBtnCancel.Size = new System.Drawing.Size(97, 40);
            this.btnDlgCommonBtnCancel.TabIndex = 21;
            this.btnDlgCommonBtnCancel.Text = "btnDlgCommonBtnCancel";
            this.btnDlgCommonBtnCancel.UseVisualStyleBackColor = false;
            // 
            // rctTitle
            // 
            this.rctTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.rctTitle.BorderColor = System.Drawing.Color.DarkOrange;
            this.rctTitle.BorderWidth = 2;
            this.rctTitle.Location = new System.Drawing.Point(16, 16);
            this.rctTitle.Name = "rctTitle";
            this.rctTitle.Size = new System.Drawing.Size(93, 35);
            // 
            // shapeContainer1
            // 
            this.shapeContainer1.Location = new System.Drawing.Point(0, 0);
            this.shapeContainer1.Margin = new System.Windows.Forms.Padding(0);
            this.shapeContainer1.Name = "shapeContainer1";
            this.shapeContainer1.Shapes.AddRange(new Microsoft.VisualBasic.PowerPacks.Shape[] {
            this.rctTitle});
            this.shapeContainer1.Size = new System.Drawing.Size(122, 138);
            this.shapeContainer1.TabIndex = 22;
            this.shapeContainer1.TabStop = false;
            // 
            // lblBTN_TERM_SELECT
            // 
            this.lblBTN_TERM_SELECT.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblBTN_TERM_SELECT.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblBTN_TERM_SELECT.Location = new System.Drawing.Point(17, 17);
            this.lblBTN_TERM_SELECT.Name = "lblBTN_TERM_SELECT";
            this.lblBTN_TERM_SELECT.Size = new System.Drawing.Size(91, 30);
            this.lblBTN_TERM_SELECT.TabIndex = 23;
            this.lblBTN_TERM_SELECT.Text = "lblBTN_TERM_SELECT";
            this.lblBTN_TERM_SELECT.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // DeviceTypeSelectDialog
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.LightYellow;
            this.ClientSize = new System.Drawing.Size(122, 138);
            this.Controls.Add(this.lblBTN_TERM_SELECT);
            this.Controls.Add(this.btnDlgCommonBtnCancel);
            this.Controls.Add(this.shapeContainer1);
            this.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "DeviceTypeSelectDialog";
            this.Text = "DeviceTypeSelectDialog";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
