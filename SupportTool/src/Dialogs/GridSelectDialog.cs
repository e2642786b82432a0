/*
 * Base form that builds a list dialog entirely in code: a title, a message, a flow panel of
 * labelled inputs, a FlexGrid with one fixed header row, and OK/Cancel buttons. Derived dialogs
 * call InitCols before AddRow, since AddRow fills cells by column index, then CheckCol and
 * AddInput. They read cells back with IsChecked and GetText and override Apply. OK runs Apply
 * through _Exec and closes with DialogResult.OK only when Apply returns true.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

using C1.Win.C1FlexGrid;
using QuaviLin.Controls;
using SupportTool.Commons;
using SupportTool.Forms;

namespace SupportTool.Dialogs
{
    /// <summary>
    /// 一覧ダイアログの共通部分（タイトル、説明、入力欄、一覧、OK/キャンセル）。画面はコードで組み立てる
    /// </summary>
    public class GridSelectDialog : SizableDialogDisplay
    {
        protected readonly Label lblTitle = new Label { Dock = DockStyle.Top, Height = 46, TextAlign = ContentAlignment.MiddleCenter, BorderStyle = BorderStyle.FixedSingle };
        protected readonly Label lblMsg = new Label { Dock = DockStyle.Top, Height = 32, TextAlign = ContentAlignment.MiddleLeft };
        /// <summary>一覧の上の入力欄</summary>
        protected readonly FlowLayoutPanel pnlInput = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
        protected readonly C1FlexGrid gdList = new C1FlexGrid { Dock = DockStyle.Fill, Name = "gdList" };
        protected readonly IxButton btnExe = new IxButton { Size = new Size(95, 40), Name = "btnExe" };
        protected readonly IxButton btnCancel = new IxButton { Size = new Size(95, 40), Name = "btnCancel" };

        protected GridSelectDialog(string strTitle, string strMessage, int iWidth, int iHeight)
        {
            Font = new Font(SSCommon.g_DefaultFont, 9F);
            Text = SSConstLanguage.LanguageData.CmnMainCaption + strTitle;
            ClientSize = new Size(iWidth, iHeight);
            Padding = new Padding(19, 9, 19, 9);
            lblTitle.Font = new Font(SSCommon.g_DefaultFont, 14.25F, FontStyle.Bold);
            lblTitle.Text = strTitle;
            lblMsg.Text = strMessage;
            btnExe.Text = SSConstLanguage.LanguageData.DlgCommonBtnOK;
            btnCancel.Text = SSConstLanguage.LanguageData.DlgCommonBtnCancel;
            var pnlButton = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 52, FlowDirection = FlowDirection.RightToLeft };
            pnlButton.Controls.AddRange(new Control[] { btnCancel, btnExe });
            // 後から追加したものが先に上へ付く
            Controls.AddRange(new Control[] { gdList, pnlButton, pnlInput, lblMsg, lblTitle });
            // One fixed header row holds the captions written by InitCols. Data rows therefore
            // start at index 1, which is why derived classes iterate from Rows.Fixed.
            gdList.Rows.Count = 1;
            gdList.Rows.Fixed = 1;
            // With no fixed columns, column index 0 is the first named column, which is the check
            // column in the derived dialogs.
            gdList.Cols.Fixed = 0;
            gdList.ScrollBars = ScrollBars.Both;
            gdList.Rows[0].StyleNew.BackColor = SSConst.m_TitleGridColor;
            // Exceptions from Apply are caught by _Exec, so a failed save shows an error and
            // leaves the dialog open.
            btnExe.Click += (s, e) => _Exec(() => { if (Apply()) { DialogResult = DialogResult.OK; Close(); } });
            btnCancel.Click += (s, e) => { DialogResult = DialogResult.Cancel; Close(); };
        }

        /// <summary>OK押下時の処理。falseなら閉じない</summary>
        protected virtual bool Apply() => true;

        /// <summary>例外をメッセージ表示して処理する</summary>
        protected void _Exec(Action action)
        {
            try
            {
                action();
            }
            catch (Exception ex)
            {
                // GetType gives the derived dialog's class name, while GetCurrentMethod here
                // reports _Exec itself, not the action that failed.
                SSCommon.MessageError(GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>列を作る（名前, 見出し, 幅）。編集できない列にする</summary>
        protected void InitCols(params (string name, string caption, int width)[] cols)
        {
            // Setting Count replaces any earlier columns. The names given here are what CheckCol,
            // GetText and GetData look up.
            gdList.Cols.Count = cols.Length;
            for (int i = 0; i < cols.Length; i++)
            {
                gdList.Cols[i].Name = cols[i].name;
                gdList.Cols[i].Width = cols[i].width;
                gdList.Cols[i].AllowEditing = false;
                gdList.SetData(0, i, cols[i].caption);
            }
        }

        /// <summary>チェック列にする</summary>
        protected void CheckCol(string strCol)
        {
            // A bool data type makes the grid draw check boxes. This column becomes editable,
            // while the others stay read-only unless a derived class reopens them.
            gdList.Cols[strCol].DataType = typeof(bool);
            gdList.Cols[strCol].AllowEditing = true;
            gdList.Cols[strCol].StyleNew.BackColor = SSConst.m_ColorEditable;
        }

        /// <summary>行を追加して列の順に値を入れる</summary>
        protected int AddRow(params object[] values)
        {
            // The new row's index equals the old row count, so with only the header row the first
            // added row is 1. Values fill columns left to right, and columns past values.Length
            // stay empty.
            int iRow = gdList.Rows.Count;
            gdList.Rows.Add();
            for (int i = 0; i < values.Length; i++)
            {
                gdList.SetData(iRow, i, values[i]);
            }
            return iRow;
        }

        /// <summary>
        /// True only for a checked box; unchecked and empty cells both count as not checked.
        /// </summary>
        protected bool IsChecked(int iRow, string strCol) => gdList.GetCellCheck(iRow, gdList.Cols[strCol].Index) == CheckEnum.Checked;

        protected string GetText(int iRow, string strCol) => SSCommon.TryParseString(gdList.GetData(iRow, strCol));

        /// <summary>ラベル付きの入力欄を入力欄に追加する</summary>
        protected T AddInput<T>(string strLabel, T control) where T : Control
        {
            pnlInput.Controls.Add(new Label { Text = strLabel, AutoSize = true, Margin = new Padding(3, 8, 3, 3) });
            pnlInput.Controls.Add(control);
            // Returning the control lets callers attach handlers, as the Add buttons in derived
            // dialogs do.
            return control;
        }
    }
}
