/*
 * Provides a fixed-size modal message box whose body sits in a scrolling panel, with OK or Yes/No
 * buttons built by Show. The LinkLabel subclass swaps in a body with clickable web links. A
 * derived class changes the body by overriding CreateTextControl, which Show calls.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using SupportTool.Commons;

namespace SupportTool.Dialogs
{
    /// <summary>メッセージボックスのボタン</summary>
    public enum MessageBoxDialogButton { OK, YesNo }

    /// <summary>
    /// 長いメッセージをスクロールして表示できるメッセージボックス
    /// </summary>
    public class MessageBoxDialog : Form
    {
        protected readonly Panel m_TextPanel = new Panel { Dock = DockStyle.Fill, AutoScroll = true, Padding = new Padding(8) };

        public MessageBoxDialog()
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            Font = SSCommon.FontCreate();
            ClientSize = new Size(460, 240);
        }

        /// <summary>本文のコントロール(ここではラベル)</summary>
        protected virtual Control CreateTextControl(string strText)
        {
            // A MaximumSize height of 0 leaves the height unlimited, so long text wraps at 380
            // pixels and grows downward inside the AutoScroll panel.
            return new Label { Text = strText, AutoSize = true, MaximumSize = new Size(380, 0) };
        }

        /// <summary>メッセージを表示し、押したボタンの結果を返す</summary>
        public DialogResult Show(string strText, string strCaption, Icon icon, MessageBoxDialogButton button, IWin32Window owner = null)
        {
            Text = strCaption;
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 40, Padding = new Padding(4) };
            // In the right-to-left flow the first button added is rightmost, so Yes appears left
            // of No. Each button's text is the enum name.
            foreach (var result in button == MessageBoxDialogButton.YesNo ? new[] { DialogResult.No, DialogResult.Yes } : new[] { DialogResult.OK })
            {
                var btn = new Button { Text = result.ToString(), DialogResult = result, Size = new Size(80, 26) };
                buttons.Controls.Add(btn);
                // Yes or OK becomes the Enter button.
                if (result != DialogResult.No) AcceptButton = btn;
            }
            // Controls[0] is the first button added, so Esc returns No for Yes/No and OK for OK.
            CancelButton = (IButtonControl)buttons.Controls[0];
            var picture = new PictureBox { Image = icon?.ToBitmap(), Dock = DockStyle.Left, Width = 56, SizeMode = PictureBoxSizeMode.CenterImage };
            m_TextPanel.Controls.Add(CreateTextControl(strText));
            // The Fill panel is added before the left picture and the bottom buttons, so those
            // dock first and the text takes the rest.
            Controls.Add(m_TextPanel);
            Controls.Add(picture);
            Controls.Add(buttons);
            return ShowDialog(owner);
        }
    }

    /// <summary>
    /// 本文中のURLをリンクとして開けるメッセージボックス
    /// </summary>
    public class MessageLinkBoxDialog : MessageBoxDialog
    {
        protected override Control CreateTextControl(string strText)
        {
            var label = new LinkLabel { Text = strText, AutoSize = true, MaximumSize = new Size(380, 0) };
            // Clearing removes the link LinkLabel puts over the whole text by default, so only
            // matched URLs are clickable.
            label.Links.Clear();
            foreach (Match m in Regex.Matches(strText ?? string.Empty, @"https?://\S+"))
            {
                // Each http or https match runs to the next whitespace. Its text is stored as
                // LinkData, which the click handler opens through the shell.
                label.Links.Add(m.Index, m.Length, m.Value);
            }
            label.LinkClicked += (s, e) => Process.Start(new ProcessStartInfo((string)e.Link.LinkData) { UseShellExecute = true });
            return label;
        }
    }
}
