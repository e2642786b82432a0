/*
 * Shows a topmost help window whose text comes from the ListHelpData.HelpDataList entry for the
 * column selected in a C1FlexGrid, and lets the user jump to related settings named inside that
 * text. SetHelpText clears the previous links, finds the entry, and calls MakeLinkData once per
 * section (description, value, initial, remark). MakeLinkData turns ###label$$$key### markers into
 * plain labels and fills three stores in the same order: link offsets in aryIntLinkPos, keys in
 * aryJumpKey and labels in cmbJump. SetHelpText then bolds the headings and colours the links
 * using those offsets. btnJump_Click reads aryJumpKey at the combo's selected index and navigates
 * through m_Parent, so m_Parent must be set before the jump button is used.
 */
using System;
using System.ComponentModel;
using System.Data.SQLite;
using System.Drawing;
using System.Linq;
using DravoDex.Net.Application;
using System.Reflection;
using System.Windows.Forms;
using SupportTool.Commons;
using SupportTool.ConfigFiles;

namespace SupportTool.Dialogs
{
    /// <summary>
    /// Layout is computed from the form size in the constructor and again on every Resize, using
    /// the offsets below; the text box's width follows the form through its anchor.
    /// </summary>
    public class HelpDisplay : DravoDex.WinForms.Controls.FormBase
    {
        #region 変数
        ///<summary>
        /// 親フォームのコントロール
        /// </summary>
        public Control m_Parent { get; set; }
        /// <summary>
        /// 関連部ジャンプ変数
        /// </summary>
        private string[] aryJumpKey;
        /// <summary>
        /// リンクの色
        /// </summary>
        private Color Link_Color = Color.Blue;
        /// <summary>
        /// リンク分割抽出文字列
        /// </summary>
        private string[] aryLinkSeparator = { "###" };
        /// <summary>
        /// リンクデータ分割抽出文字列
        /// </summary>
        private string[] aryDataSeparator = { "$$$" };
        /// <summary>
        /// ヘルプデータの改行分割文字列
        /// </summary>
        private string[] aryLineSeparator = { "%%%" };

        /// <summary>
        /// 階層設定項目のLISTBOXのグループのLIST名
        /// </summary>
        private const string GROUP_LIST_NAME = "ListGroupCreate";

        //ヘルプテキスト幅、高さ;	60=下に綺麗な空きを作る
        private const int TEXT_WIDTH = 21;
        private const int TEXT_HEIGHT = 60;
        /// <summary>
        /// Extra width taken off the combo after both button widths are subtracted, leaving room
        /// for the jump button to its right.
        /// </summary>
        private const int COMBO_WIDTH = 60;

        //パーツ表示位置
        private const int CLOSE_XPOS = 30;
        /// <summary>
        /// Vertical offsets are subtracted from the form height minus the close button height.
        /// CLOSE_XPOS is measured from the right edge, while JUMP_XPOS is the gap after the combo's
        /// right edge.
        /// </summary>
        private const int CLOSE_YPOS = 50;
        private const int COMBO_YPOS = 42;
        private const int JUMP_XPOS = 10;
        private const int JUMP_YPOS = 50;
        #endregion

        #region 初期化
        #region  コンポーネント デザイナで生成されたコード 
        /// <summary>
        /// InitializeComponent never assigns this container, so it stays null and Dispose skips it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private QuaviLin.Controls.IxButton btnClose;
        private QuaviLin.Controls.IxButton btnJump;
        private SupportTool.Controls.BaseComboBoxNoEdit cmbJump;
        private SupportTool.Controls.RichTextBoxEx txtHelpText;

        /// <summary>
        /// 使用中のリソースを解放する
        /// </summary>
        /// <param name="disposing">マネージリソースを解放する場合はtrue</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The constructor overwrites the sizes, positions, texts and minimum size set here.
        /// btnClose is both CancelButton and a Cancel DialogResult, so Esc closes the form too.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(HelpDisplay));
            this.btnClose = new QuaviLin.Controls.IxButton();
            this.btnJump = new QuaviLin.Controls.IxButton();
            this.cmbJump = new SupportTool.Controls.BaseComboBoxNoEdit();
            this.txtHelpText = new SupportTool.Controls.RichTextBoxEx();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            this.btnClose.AutoSize = true;
            this.btnClose.DialogResult = DialogResult.Cancel;
            this.btnClose.Location = new Point(320, 338);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(70, 33);
            this.btnClose.TabIndex = 1;
            this.btnClose.Text = "閉じる";
            this.btnClose.UseVisualStyleBackColor = true;
            // 
            // btnJump
            // 
            this.btnJump.AutoSize = true;
            this.btnJump.Enabled = false;
            this.btnJump.Location = new Point(180, 338);
            this.btnJump.Name = "btnJump";
            this.btnJump.Size = new Size(91, 32);
            this.btnJump.TabIndex = 3;
            this.btnJump.Text = "関連項目移動";
            this.btnJump.UseVisualStyleBackColor = true;
            // 
            // cmbJump
            // 
            this.cmbJump.BackColor = Color.White;
            this.cmbJump.DrawMode = DrawMode.OwnerDrawFixed;
            this.cmbJump.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbJump.FormattingEnabled = true;
            this.cmbJump.KeyName = "";
            this.cmbJump.Location = new Point(JUMP_XPOS, 344);
            this.cmbJump.Name = "cmbJump";
            this.cmbJump.Size = new Size(150, 20);
            this.cmbJump.TabIndex = 4;
            // 
            // txtHelpText
            // 
            this.txtHelpText.BackColor = Color.White;
            this.txtHelpText.Cursor = Cursors.Default;
            this.txtHelpText.Location = new Point(2, 2);
            this.txtHelpText.Name = "txtHelpText";
            this.txtHelpText.ReadOnly = true;
            this.txtHelpText.ScrollBars = RichTextBoxScrollBars.ForcedVertical;
            this.txtHelpText.Size = new Size(394, 327);
            this.txtHelpText.TabIndex = 5;
            this.txtHelpText.Text = "";
            // 
            // HelpDisplay
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new Size(404, 382);
            this.Controls.Add(this.cmbJump);
            this.Controls.Add(this.btnJump);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.txtHelpText);
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.MinimumSize = new Size(420, 38);
            this.Name = "HelpDisplay";
            this.Text = "ヘルプ";
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
        /// <summary>
        /// フォーム単位の初期設定を行う
        /// </summary>
        public HelpDisplay()
        {
            // Failures while building the form are shown through MessageError instead of thrown,
            // so construction completes even with a partial layout.
            try
            {
                InitializeComponent();

                //タイトル
                Text = SSConstLanguage.LanguageData.HelpTitle;

                //ボタン名称の言語変換
                btnClose.Text = SSConstLanguage.LanguageData.DlgCommonBtnClose;
                // Text and font are set before the layout below reads the button widths.
                btnClose.Font = new Font(SSCommon.g_DefaultFont, 9);
                btnJump.Text = SSConstLanguage.LanguageData.HelpMove;
                btnJump.Font = new Font(SSCommon.g_DefaultFont, 9);

                //初期サイズ設定
                MinimumSize = new Size((btnClose.Width * 2) + cmbJump.Width + btnJump.Width, btnClose.Height * 4);

                //ヘルプテキスト幅、高さ
                //	60=下に綺麗な空きを作る
                txtHelpText.Size = new Size(this.Width - TEXT_WIDTH, this.Height - btnClose.Height - TEXT_HEIGHT);
                // Example: with a form width of 420 and button widths 70 and 91, the combo gets
                // 420 − 161 − 60 = 199 pixels.
                cmbJump.Size = new Size(this.Width - ((btnJump.Width) + (btnClose.Width)) - COMBO_WIDTH, cmbJump.Height);

                //ボタン
                btnClose.Location = new Point(this.Width - btnClose.Width - CLOSE_XPOS, this.Height - btnClose.Height - CLOSE_YPOS);
                // The combo keeps its designer X and only moves vertically. The jump button is
                // placed relative to the combo's right edge, so the combo must be sized and placed
                // first.
                cmbJump.Location = new Point(cmbJump.Location.X, this.Height - btnClose.Height - COMBO_YPOS);
                btnJump.Location = new Point(cmbJump.Location.X + cmbJump.Width + JUMP_XPOS, this.Height - btnClose.Height - JUMP_YPOS);

                //イベント設定
                btnClose.Click += new EventHandler(this.btnClose_Click);
                btnJump.Click += new EventHandler(this.btnJump_Click);
                this.FormClosing += new FormClosingEventHandler(HelpDisplay_FormClosing);
                this.Resize += new EventHandler(HelpDisplay_Resize);
                // Anchoring left and right makes the text box width follow the form, which is why
                // the Resize handler only sets its height.
                txtHelpText.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;

                //共通スタイル設定
                SSCommon.SetControlText(this.Controls, this.Name);
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }
        #endregion
        #region メソッド
        /// <summary>
        /// グリッドの選択列に対応するヘルプを表示する
        /// </summary>
        /// <param name="grObjGrid">対象グリッド</param>
        public void SetHelpText(C1.Win.C1FlexGrid.C1FlexGrid grObjGrid)
        {
            try
            {
                // With no selected column, the method returns before any reset, so the previous
                // text, title and links stay as they were.
                if (grObjGrid.ColSel < 0)
                {
                    return;
                }

                string strColName = grObjGrid.Cols[grObjGrid.ColSel].Name;
                // Grows one line at a time as sections are added and finally becomes the text
                // box's Lines.
                string[] aryStrDisp = new string[1];
                //見出しの開始位置と長さ(説明、値、初期値、備考の順)
                int[] aryIntHeadPos = new int[8];
                // Holds a start offset and a length for each link, in the same order as the
                // cmbJump items and aryJumpKey.
                int[] aryIntLinkPos = new int[0];

                //初期化
                aryJumpKey = null;
                // The three link stores are reset together so their indexes stay aligned.
                cmbJump.Items.Clear();
                btnJump.Enabled = false;

                //列名で検索し、無ければ最後の"_"以降を削って再検索
                bool bFound = ListHelpData.HelpDataList.ContainsKey(strColName);
                // Example: 'PORT_NO_2' is retried as 'PORT_NO', then as 'PORT'. The loop stops
                // once a key is found, or when no '_' is left after the first character, and
                // bFound then stays false.
                while (!bFound)
                {
                    int iPos = strColName.LastIndexOf("_");
                    if (iPos <= 0)
                    {
                        break;
                    }
                    strColName = strColName.Substring(0, iPos);
                    bFound = ListHelpData.HelpDataList.ContainsKey(strColName);
                }

                SSCommon.WriteLog("Debug::HelpDisplay::" + MethodBase.GetCurrentMethod().Name + "::strColName=[" + strColName + "]");

                if (bFound)
                {
                    var helpData = ListHelpData.HelpDataList[strColName];
                    Text = SSConstLanguage.LanguageData.HelpTitle + " - [" + helpData.NodeName + "]";

                    // Headings and texts are paired by index, and that order must match the four
                    // start/length pairs in aryIntHeadPos.
                    string[] aryHeader = { SSConstLanguage.LanguageData.HelpDesc, SSConstLanguage.LanguageData.HelpValue, SSConstLanguage.LanguageData.HelpInit, SSConstLanguage.LanguageData.HelpRemark };
                    string[] aryText = { helpData.Description, helpData.Value, helpData.Initial, helpData.Remark };
                    int iRow = 0;
                    // Receives the end offset of the last section, which has no following heading
                    // slot in aryIntHeadPos.
                    int iLastSize = 0;

                    for (int iSec = 0; iSec < aryHeader.Length; iSec++)
                    {
                        // From the second section on, an empty line separates it from the previous
                        // body. The array is resized twice: once for the blank line and once for
                        // the heading.
                        if (iSec != 0)
                        {
                            //項目間の空行
                            Array.Resize(ref aryStrDisp, iRow + 1);
                            aryStrDisp.SetValue(string.Empty, iRow);
                            iRow++;
                            Array.Resize(ref aryStrDisp, iRow + 1);
                        }

                        //見出し
                        aryStrDisp.SetValue(aryHeader[iSec], iRow);
                        // Only the length is written here. The start was filled by the previous
                        // MakeLinkData call, or is 0 for the first heading.
                        aryIntHeadPos[iSec * 2 + 1] = aryHeader[iSec].Length;

                        //本文(リンク抽出含む)
                        string[] aryLines = aryText[iSec].Split(aryLineSeparator, StringSplitOptions.None);
                        // Every section except the last has MakeLinkData write the next heading's
                        // start into the next pair. Example: a 2-character heading at 0 followed
                        // by one 10-character line gives 0 + 2 + 2 + 11 = 15, covering the
                        // heading, its newline, the line and its newline, and the blank separator
                        // line.
                        if (iSec + 1 < aryHeader.Length)
                        {
                            MakeLinkData(aryIntHeadPos[iSec * 2], aryIntHeadPos[iSec * 2 + 1], ref aryIntHeadPos[iSec * 2 + 2], ref iRow, aryLines, ref aryStrDisp, ref aryIntLinkPos);
                        }
                        else
                        {
                            MakeLinkData(aryIntHeadPos[iSec * 2], aryIntHeadPos[iSec * 2 + 1], ref iLastSize, ref iRow, aryLines, ref aryStrDisp, ref aryIntLinkPos);
                        }
                    }

                    // Preselecting the first link means btnJump_Click has a valid index whenever
                    // the button is enabled.
                    if (cmbJump.Items.Count != 0)
                    {
                        cmbJump.SelectedIndex = 0;
                        btnJump.Enabled = true;
                    }
                }
                else
                {
                    //ヘルプが無い場合は見出しのみ
                    Text = SSConstLanguage.LanguageData.HelpTitle;
                    // Without an entry the text is seven lines: the four headings with empty lines
                    // between them. Each next start is the previous start plus its length plus 2,
                    // for the heading's newline and the empty line's.
                    Array.Resize(ref aryStrDisp, 7);

                    aryIntHeadPos[0] = 0;
                    aryStrDisp.SetValue(SSConstLanguage.LanguageData.HelpDesc, 0);
                    aryIntHeadPos[1] = SSConstLanguage.LanguageData.HelpDesc.Length;
                    aryStrDisp.SetValue(string.Empty, 1);

                    // With 2-character headings the starts come out as 0, 4, 8 and 12.
                    aryIntHeadPos[2] = aryIntHeadPos[1] + 2;
                    aryStrDisp.SetValue(SSConstLanguage.LanguageData.HelpValue, 2);
                    aryIntHeadPos[3] = SSConstLanguage.LanguageData.HelpValue.Length;
                    aryStrDisp.SetValue(string.Empty, 3);

                    aryIntHeadPos[4] = aryIntHeadPos[2] + aryIntHeadPos[3] + 2;
                    aryStrDisp.SetValue(SSConstLanguage.LanguageData.HelpInit, 4);
                    aryIntHeadPos[5] = SSConstLanguage.LanguageData.HelpInit.Length;
                    aryStrDisp.SetValue(string.Empty, 5);

                    aryIntHeadPos[6] = aryIntHeadPos[4] + aryIntHeadPos[5] + 2;
                    aryStrDisp.SetValue(SSConstLanguage.LanguageData.HelpRemark, 6);
                    aryIntHeadPos[7] = SSConstLanguage.LanguageData.HelpRemark.Length;
                }

                cmbJump.Enabled = (cmbJump.Items.Count != 0);

                //本文表示
                txtHelpText.Font = new Font(SSCommon.g_DefaultFont, 9);
                txtHelpText.Select(0, txtHelpText.TextLength);
                txtHelpText.SelectionFont = new Font(txtHelpText.Font, FontStyle.Regular);
                txtHelpText.Lines = aryStrDisp;

                //見出しは太字、本文は標準
                for (int iHead = 0; iHead < aryIntHeadPos.Length; iHead += 2)
                {
                    // Pairs are read two slots at a time: start, then length.
                    int iHeadEnd = aryIntHeadPos[iHead] + aryIntHeadPos[iHead + 1];
                    txtHelpText.Select(aryIntHeadPos[iHead], aryIntHeadPos[iHead + 1]);
                    txtHelpText.SelectionFont = new Font(txtHelpText.Font, FontStyle.Bold);

                    // A body runs from the end of its heading to the start of the next heading.
                    // For the last heading the length is TextLength, which reaches past the end of
                    // the text from any start.
                    int iBodyLength = (iHead + 2 < aryIntHeadPos.Length) ? aryIntHeadPos[iHead + 2] - iHeadEnd : txtHelpText.TextLength;
                    txtHelpText.Select(iHeadEnd, iBodyLength);
                    txtHelpText.SelectionFont = new Font(txtHelpText.Font, FontStyle.Regular);
                }

                //リンク部分の色設定
                for (int i = 0; i < cmbJump.Items.Count; i++)
                {
                    // Link pair i belongs to combo item i because MakeLinkData adds both in the
                    // same step.
                    txtHelpText.Select(aryIntLinkPos[i * 2], aryIntLinkPos[i * 2 + 1]);
                    txtHelpText.SelectionColor = Link_Color;
                }
            }
            catch (Exception ex)
            {
                // Unlike the other handlers, this one logs and rethrows, leaving error reporting
                // to the caller.
                SSCommon.WriteLog("Exception::HelpDisplay::" + MethodBase.GetCurrentMethod().Name + "::" + ex);
                throw;
            }
        }
        /// <summary>
        /// ヘルプ内にリンクを作成する
        /// </summary>
        /// <param name="iBeforeSize">前の文字列の長さ</param>
        /// <param name="iHeaderSize">ヘッダーの長さ</param>
        /// <param name="iAfterSize">このメソッドが挿入した文字列の長さ</param>
        /// <param name="iRow">このメソッドが挿入した文字列の行数</param>
        /// <param name="aryStrChk">ヘルプ表示用文字列配列</param>
        /// <param name="aryStrDisp">リンク用文字列配列</param>
        /// <param name="aryIntLinkPos">リンクの開始位置と長さの配列</param>
        private void MakeLinkData(int iBeforeSize, int iHeaderSize, ref int iAfterSize, ref int iRow, string[] aryStrChk, ref string[] aryStrDisp, ref int[] aryIntLinkPos)
        {
            // Errors are shown through MessageError and not rethrown, so SetHelpText continues
            // with whatever lines were added before the failure.
            try
            {
                string[] aryStrWork = null;
                int j = 0;

                //改行ぶんの行数追加
                iRow++;
                //ヘッダー分の幅を前回の配列から取得
                iAfterSize = iBeforeSize + iHeaderSize + 2;

                // iAfterSize runs one ahead of the real offset of the current line. The +2 above
                // counts the heading's newline plus the blank line after the body, so iAfterSize −
                // 1 is the current line's start, and after the last line iAfterSize is the next
                // heading's start.
                for (int i = 0; i < aryStrChk.Length; i++)
                {
                    //初期化
                    aryStrWork = null;

                    //------------
                    //文字列に挿入されたデータを抽出
                    //------------
                    aryStrWork = aryStrChk[i].Split(aryLinkSeparator, StringSplitOptions.None);

                    //分割数が1より大きければ(リンクが入っていれば)
                    if (1 < aryStrWork.Length)
                    {
                        string[] aryStrData = null;

                        //改めて抽出
                        aryStrChk[i] = string.Empty;
                        // j is where this line's link pairs begin in aryIntLinkPos. k stays 0 if
                        // the marker check fails.
                        j = aryIntLinkPos.Length;
                        // aryIntLinkPos only ever grows by whole pairs, so the check passes only
                        // when the split gives an odd number of pieces, that is, when every ###
                        // has a closing ###.
                        int k = 0;

                        //分割データの個数が正常かチェック
                        if ((aryIntLinkPos.Length + (aryStrWork.Length - 1)) % 2 == 0)
                        {
                            //リンク範囲設定用の配列を追加
                            Array.Resize(ref aryIntLinkPos, aryIntLinkPos.Length + (aryStrWork.Length - 1));

                            //リンクの最初の文字位置 現在の長さを代入
                            aryIntLinkPos[j] = iAfterSize - 1;

                            // Even pieces are plain text and odd pieces are link data, so each
                            // pass appends text and then a label. The loop ends with k on the
                            // trailing plain piece.
                            for (; k < aryStrWork.Length - 1; k += 2)
                            {
                                aryStrChk[i] += aryStrWork[k];
                                // New slots are 0 from Resize, except the first, which holds the
                                // line start. Example: 'See ###Net$$$SI_NODE### now' at offset 40
                                // gives start 40 + 4 = 44 and length 3, and the line becomes 'See
                                // Net now'.
                                aryIntLinkPos[j + k] += aryStrWork[k].Length;
                                if (0 != k)
                                {
                                    // A later link starts after the previous one: its start plus
                                    // its length plus the plain text appended between them.
                                    aryIntLinkPos[j + k] += aryIntLinkPos[j + k - 1] + aryIntLinkPos[j + k - 2];
                                }

                                // Each link must contain $$$. Without it, aryStrData[1] throws and
                                // the catch ends processing of the remaining lines in this
                                // section.
                                aryStrData = aryStrWork[k + 1].Split(aryDataSeparator, StringSplitOptions.None);
                                aryStrChk[i] += aryStrData[0];
                                aryIntLinkPos[j + k + 1] = aryStrData[0].Length;

                                // aryJumpKey is null after each SetHelpText reset, so the first
                                // key creates it.
                                if (null == aryJumpKey)
                                {
                                    Array.Resize(ref aryJumpKey, 1);
                                }
                                else
                                {
                                    Array.Resize(ref aryJumpKey, aryJumpKey.Length + 1);
                                }
                                // Key and label are appended together, keeping the aryJumpKey
                                // index equal to the combo item index.
                                aryJumpKey[aryJumpKey.Length - 1] = aryStrData[1];
                                cmbJump.Items.Add(aryStrData[0]);
                            }
                        }
                        else
                        {
                            // On an unmatched marker no link is recorded. Since k is still 0, the
                            // line keeps only the text before its first ###.
                            SSCommon.WriteLog("Error::HelpDisplay::" + MethodBase.GetCurrentMethod().Name + "::LinkNG=[" + aryStrWork[k] + "]");
                        }

                        // Appends the plain text that follows the last link.
                        aryStrChk[i] += aryStrWork[k];
                    }

                    //ヘルプ表示用文字列配列にデータ挿入
                    Array.Resize(ref aryStrDisp, iRow + 1);
                    // iRow points at the next free line, and the array grows to fit it.
                    aryStrDisp.SetValue(aryStrChk[i], iRow);

                    //文字列増えた分を長さに設定 +1は改行分の長さ
                    iAfterSize += (aryStrChk[i].Length + 1);

                    //行数を増やす;	改行が入っているので必ず増やす
                    iRow++;
                }
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }
        #endregion

        #region イベント
        /// <summary>
        /// ヘルプフォームを閉じたら何もないように戻す
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void HelpDisplay_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Clears the shared help form reference in SSCommon on every close, whether by the
            // button, Esc or the window frame.
            SSCommon.frmHelp = null;
        }
        /// <summary>
        /// 閉じるボタンが押されたらフォームを閉じる
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClose_Click(object sender, EventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }
        /// <summary>
        /// フォームサイズ変更
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void HelpDisplay_Resize(object sender, EventArgs e)
        {
            try
            {
                // sender is this form, since the handler is attached to its own Resize event.
                Control objForm = (Control)sender;

                //ヘルプテキスト幅、高さ
                //60=下に綺麗な空きを作る
                txtHelpText.Height = objForm.Height - btnClose.Height - TEXT_HEIGHT;
                // Same layout as the constructor; the text box width is left to its anchor.
                cmbJump.Size = new Size(objForm.Width - ((btnJump.Width) + (btnClose.Width)) - COMBO_WIDTH, cmbJump.Height);

                //パーツ
                btnClose.Location = new Point(objForm.Width - btnClose.Width - CLOSE_XPOS, objForm.Height - btnClose.Height - CLOSE_YPOS);
                cmbJump.Location = new Point(cmbJump.Location.X, objForm.Height - btnClose.Height - COMBO_YPOS);
                btnJump.Location = new Point(cmbJump.Location.X + cmbJump.Width + JUMP_XPOS, objForm.Height - btnClose.Height - JUMP_YPOS);
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }
        /// <summary>
        /// ジャンプボタンが押されたら、関連部にジャンプする
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnJump_Click(object sender, EventArgs e)
        {
            SQLiteConnection conn = null;
            try
            {
                // The index matches aryJumpKey because keys and combo items were added in the same
                // order. The button is only enabled when at least one link exists.
                string treeMenuKeyName = aryJumpKey[cmbJump.SelectedIndex];
                // An m_Parent with no parent control is handled as an IPTermAddressCreate. Only
                // SI_NODE_LOCATION acts there, and any other m_Parent type makes the cast throw
                // into the catch.
                if (m_Parent.Parent == null)
                {
                    switch (treeMenuKeyName)
                    {
                        case "SI_NODE_LOCATION":
                            IPTermAddressCreate ipTermAddressCreate = (IPTermAddressCreate)m_Parent;
                            ipTermAddressCreate.LocationCreate();
                            break;
                        default:
                            // 設定されていない場合はそのまま
                            break;
                    }
                    return;
                }

                // When m_Parent sits inside the ListGroupCreate list, the search for the hosting
                // form starts one level higher. Either way, the form must be a Displays.Parent or
                // the cast throws.
                var parent = m_Parent.Parent.Name.Equals(GROUP_LIST_NAME) ? ((SupportTool.Displays.Parent)m_Parent.Parent.Parent.FindForm()) : (SupportTool.Displays.Parent)m_Parent.Parent.FindForm();

                // Keys for visible tree nodes are reached through the tree; all other keys fall
                // through to the switch below.
                if (MainDataList.TreeMenuNodes.Any(x => x.Key == treeMenuKeyName && x.Value.Visible == true))
                {
                    //ツリーに表示されているノードがあれば、選択状態にする
                    if (parent.TreeMenuSelect(treeMenuKeyName, false) != null)
                    {
                        //フォーカスを当てる:選択した時の条件分岐を発動させる為
                        parent.SysConfTreeMenu.Focus();
                    }
                    else
                    {
                        AppCommon.Logger.Error(string.Format("SysConfTreeMenu[{0}] NOT FOUND.", treeMenuKeyName));
                    }
                    return;
                }

                switch (treeMenuKeyName)
                {
                    case "SI_OTHER_PRODUCT_BOOK":
                        // Only this key opens a connection. conn stays null on every other path,
                        // and the finally block passes it to CloseDataBese on every exit,
                        // including the early returns.
                        conn = Sql.SQLCommon.OpenDataBese(true);
                        parent.SwitchShowChildForm(null, "SI_OTHER_PRODUCT_BOOK", new Displays.ListNetworkCameraAddressCreate(conn), Commons.SSConst.MainPanel.Camera, conn);
                        break;
                    default:
                        // 設定されていない場合はそのまま
                        SSCommon.WriteLog("Error::HelpDisplay::" + MethodBase.GetCurrentMethod().Name + "::MainDataList.TreeMenuNodes=[" + aryJumpKey[cmbJump.SelectedIndex] + "] Nothing");
                        // Keys with neither a visible tree node nor a case here are only logged.
                        break;
                }
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
            finally
            {
                Sql.SQLCommon.CloseDataBese(ref conn);
            }
        }
        #endregion
    }
}
