/*
 * Builds a selection dialog at run time: one button per entry of keyValues, stacked vertically,
 * with the entry's value as text and its key in Tag, then a note label below them. Layout runs in
 * the constructor in three steps: place buttons and label, equalise sizes and wrap the note, then
 * grow the form by the space used. A button click may be vetoed by the confirm delegate; otherwise
 * the dialog closes with OK and SelectKey holds the clicked key. The cancel button closes with No,
 * and SelectedKey always keeps the key passed in.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using DravoDex.Net.Application;
using DravoDex.Net.System;

using QuaviLin.Controls;

using SupportTool.Commons;
using SupportTool.Ixg.Controls;
using SupportTool.Forms;

namespace SupportTool.Ixg.Dialogs
{
    public partial class GenericSelectorButtonDialog : SizableDialogDisplay
    {
        /// <summary>
        /// Receives the current key and the clicked key; returning false keeps the dialog open.
        /// </summary>
        public delegate bool SelectConfirmDelegate(object selectedKey, object newKey);

        private readonly SelectConfirmDelegate _selectConfirmHandler;
        private readonly int _BUTTONS_LOCATION_X = 16;
        private readonly int _BUTTONS_LOCATION_Y = 65;
        private readonly int _BUTTONS_WIDTH_MIN = 300;
        private readonly int _BUTTONS_HEIGHT_MIN = 30;
        private readonly int _BUTTONS_LOCATION_INTERVAL_Y = 10;

        public object SelectedKey { get; private set; } = null;
        public object SelectKey { get; private set; } = null;

        public GenericSelectorButtonDialog(string[] dialogTitles,
            IDictionary<object, string> keyValues, object selectedKey,
            SelectConfirmDelegate selectConfirmHandler = null)
        {
            try
            {
                InitializeComponent();
                _InitializeFontAndLabelText();

                this.TitleSet(dialogTitles);

                SelectedKey = selectedKey;

                _selectConfirmHandler = selectConfirmHandler;

                // buttonLocation is advanced after each button, so two 30-px buttons sit at Y 65
                // and 105 and the note starts at 145.
                var buttonLocation = new Point(_BUTTONS_LOCATION_X, _BUTTONS_LOCATION_Y);
                var buttons = new List<IxButton>();
                foreach (KeyValuePair<object, string> kv in keyValues)
                {
                    var button = new IxButton {
                        AutoSizeMode = AutoSizeMode.GrowAndShrink,
                        BackColor = Color.Transparent,
                        Location = buttonLocation.DeepClone(),
                        Tag = kv.Key,
                        Text = kv.Value,
                        UseVisualStyleBackColor = false
                    };
                    button.FontInit();
                    // Buttons never end up smaller than 300 by 30.
                    button.Width = Math.Max(_BUTTONS_WIDTH_MIN, button.Width);
                    button.Height = Math.Max(_BUTTONS_HEIGHT_MIN, button.Height);
                    button.Click += _Button_OnClick;
                    buttons.Add(button);
                    buttonLocation.Y += button.Height + _BUTTONS_LOCATION_INTERVAL_Y;
                }
                var lblNotes = new Label {
                    AutoSize = true,
                    Location = buttonLocation.DeepClone(),
                    Text = SSConstLanguage.LanguageData.Get("GENERIC_SELECTOR_BUTTON_DIALOG_NOTES"),
                    TextAlign = ContentAlignment.MiddleLeft
                };
                lblNotes.FontInit();

                Controls.AddRange(buttons.ToArray());
                Controls.Add(lblNotes);
                {
                    // Max throws on an empty sequence, so an empty keyValues ends in the catch
                    // block and the cancel handler is never wired.
                    var buttonsWidthMax = buttons.Max(x => x.Width);
                    var buttonsHeightMax = buttons.Max(x => x.Height);
                    buttons.ForEach(x => {
                        x.Width = buttonsWidthMax;
                        x.Height = buttonsHeightMax;
                    });

                    var w = lblNotes.Width;
                    // Estimates wrapped lines as the single-line width divided by the button
                    // width, rounded up: a 650-px note over 300-px buttons becomes 3 lines tall.
                    var h = lblNotes.Height * Convert.ToInt32(Math.Ceiling(w / (double)buttonsWidthMax));
                    lblNotes.AutoSize = false;
                    lblNotes.Width = buttonsWidthMax;
                    lblNotes.Height = h;
                }
                {
                    // All buttons share the same left X and width, so this span equals the common
                    // button width.
                    var w = buttons.Last().Right - buttons.First().Left;
                    var h = (lblNotes.Bottom - buttons.First().Top);
                    // The form widens only by what the button column exceeds the cancel button:
                    // 300 against 97 adds 203.
                    if (btnDlgCommonBtnCancel.Width < w) {
                        Width += w - btnDlgCommonBtnCancel.Width;
                    }
                    // The cancel button is anchored to the bottom, so it moves down below the
                    // added buttons and note.
                    Height += h;
                    // Pressing Enter therefore cancels rather than choosing a button.
                    AcceptButton = btnDlgCommonBtnCancel;
                    btnDlgCommonBtnCancel.Click += _btnCancel_Click;
                }
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex, ex.Message);
                SSCommon.MessageError(ex.Message);
            }
        }
        
        private void _InitializeFontAndLabelText()
        {
            // <-- LANGUAGE -->
            this.FontInit();
            this.InitializeControlsLabel();
            // ##########
        }

        private void _btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // No, not Cancel, marks that nothing was chosen.
                DialogResult = DialogResult.No;
                Close();
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex, ex.Message);
                SSCommon.MessageError(ex.Message);
            }
        }

        private void _Button_OnClick(object sender, EventArgs e)
        {
            // Tag holds the key taken from keyValues.
            var newKey = (sender as IxButton).Tag;
            // With no handler the comparison is null == false, which is false, so only an explicit
            // false vetoes the choice.
            if (_selectConfirmHandler?.Invoke(SelectedKey, newKey) == false) return;
            DialogResult = DialogResult.OK;
            SelectKey = newKey;
            Close();
        }
    }
}
