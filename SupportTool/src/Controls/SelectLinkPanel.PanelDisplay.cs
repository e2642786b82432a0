/*
 * Pages terminal rows and columns on the selection panel. Setup shows the row and column groups
 * and attaches prev, next and display handlers to their buttons. A row refresh finds the grid on
 * the first MDI child of the Parent form and has Parent redraw the rows while that grid's painting
 * is suspended. The prev and next buttons are then enabled from the offsets kept in SSCommon's
 * static fields. Two helpers measure text to size a combo box and a date edit. Most methods report
 * exceptions through SSCommon.MessageError and rethrow them.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

namespace SupportTool.Controls
{
    using SupportTool.Commons;
    using SupportTool.ConfigFiles;
    using SupportTool.Displays;
    using C1.Win.C1FlexGrid;
    using C1.Win.C1FlexGrid.Util;
    using System.Drawing;
    using System.Data.SQLite;
    using static SupportTool.Commons.SSConstLanguage;

    /// <summary>
    /// 画面ユーザコントロール
    /// </summary>
    public partial class SelectLinkPanel : BaseSelectPanel
    {
        /// <summary>
        /// 端末選択パネル行間（方向ボタン）変更時のイベント処理
        /// </summary>
        /// <param name="SqlConn">SQLite接続情報</param>
        /// <param name="kind">選択ボタン種別</param>
        private void RefreshTerminalRowsDisp(SQLiteConnection SqlConn, SSCommon.SelectButton kind)
        {
            // Declared outside the try so the finally block can reach it; it stays null if the
            // lookup fails, and then EndUpdate is skipped.
            SystemConfigGrid grid = null;
            try
            {
                // If the hosting form is not a Parent, this cast throws; the catch below reports
                // the exception and rethrows it.
                Parent FormParent = (Parent)FindForm();

                // Only the first MDI child is searched, by the control name "gdSysConf". With no
                // MDI child the index throws. A missing control gives null from the indexer and
                // leads to the early return. A control of another type makes the cast throw.
                grid = (SystemConfigGrid)FormParent.MdiChildren[0].Controls["gdSysConf"];
                if (grid == null)
                {
                    // Returning here leaves the row buttons as they were, because
                    // CheckRowsDispButton is not reached.
                    return;
                }
                // Suspends grid painting while Parent rewrites the rows. The finally block pairs
                // it with EndUpdate even when the refresh throws.
                grid.BeginUpdate();
                string strData = string.Empty;
                // Only the contact-input and toilet-notice modes pass the combo selection,
                // converted by TryParseString, as an extra argument. Every other mode passes an
                // empty string.
                switch (m_SelMode)
                {
                    case SSConst.MainPanel.ListContactInput:
                    case SSConst.MainPanel.ListToiletNotice:
                        strData = SSCommon.TryParseString(cmbBox1.SelectedItem);
                        break;
                    default:
                        break;
                }

                // 行
                FormParent.RefreshTerminalRowsDisp(SqlConn, kind, m_BasePanel.txtBoxTermRowsNo.Text, m_SelMode, MainDataList.TerminalBaseList.Count, strData);

                // Runs after Parent has redrawn the rows, so the prev and next states are checked
                // against the offset as it stands after paging.
                CheckRowsDispButton();

            }
            catch (Exception ex)
            {
                SSCommon.MessageError(GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
                // A bare throw keeps the original stack trace, so the caller gets the same
                // exception after the message has been shown.
                throw;
            }
            finally
            {
                if (grid != null)
                {
                    grid.EndUpdate();
                }
            }
        }

        /// <summary>
        /// 端末選択パネル行間（方向ボタン）変更時のイベント処理
        /// </summary>
        /// <param name="SqlConn">SQLite接続情報</param>
        /// <param name="kind">選択ボタン種別</param>
        private void RefreshTerminalBaseGridRowsDisp(SQLiteConnection SqlConn, SSCommon.SelectButton kind)
        {
            // Same flow as RefreshTerminalRowsDisp, but aimed at the gdBase grid of the list forms
            // below and at Parent's grid-taking overload.
            BaseGrid grid = null;

            try
            {
                Parent FormParent = (Parent)FindForm();

                //一般ユーザ用通知音設定
                System.Windows.Forms.Form ChildForm = FormParent.MdiChildren[0];
                // The comparison is by exact type, so a subclass of any of these forms does not
                // match. A child form that is not in this chain leaves grid null.
                if (ChildForm.GetType().Equals(typeof(ListUserSound)))
                {
                    grid = ((ListUserSound)ChildForm).gdBase; // BaseGrid
                }
                else if (ChildForm.GetType().Equals(typeof(ListContactOutput)))
                {
                    grid = ((ListContactOutput)ChildForm).gdBase; // BaseGrid
                }
                else if (ChildForm.GetType().Equals(typeof(ListDoorphoneContactGroup)))
                {
                    grid = ((ListDoorphoneContactGroup)ChildForm).gdBase; // BaseGrid
                }
                else if (ChildForm.GetType().Equals(typeof(ListGroupCreate)))
                {
                    grid = ((ListGroupCreate)ChildForm).gdBase; // BaseGrid
                }
                else if (ChildForm.GetType().Equals(typeof(ListCallSend)))
                {
                    grid = ((ListCallSend)ChildForm).gdBase; // BaseGrid
                }
                else if (ChildForm.GetType().Equals(typeof(ListCallToneRegist)))
                {
                    grid = ((ListCallToneRegist)ChildForm).gdBase; // BaseGrid
                }
                else if (ChildForm.GetType().Equals(typeof(ListNwCameraEvent)))
                {
                    grid = ((ListNwCameraEvent)ChildForm).gdBase; // BaseGrid
                }
                else if (ChildForm.GetType().Equals(typeof(ListRecordingSetting)))
                {
                    grid = ((ListRecordingSetting)ChildForm).gdBase; // BaseGrid
                }
                else if (ChildForm.GetType().Equals(typeof(ListMonitoring)))
                {
                    grid = ((ListMonitoring)ChildForm).gdBase; // BaseGrid
                }
                else if (ChildForm.GetType().Equals(typeof(ListUnlockSetting)))
                {
                    grid = ((ListUnlockSetting)ChildForm).gdBase; // BaseGrid
                }
                else if (ChildForm.GetType().Equals(typeof(ListChimeSetting)))
                {
                    grid = ((ListChimeSetting)ChildForm).gdBase; // BaseGrid
                }
                else if (ChildForm.GetType().Equals(typeof(ListScheduleTransfer)))
                {
                    grid = ((ListScheduleTransfer)ChildForm).gdBase; // BaseGrid
                }
                else if (ChildForm.GetType().Equals(typeof(ListSpeedDialBtn)))
                {
                    grid = ((ListSpeedDialBtn)ChildForm).gdBase; // BaseGrid
                }
                else if (ChildForm.GetType().Equals(typeof(ListElectricKeySetting)))
                {
                    grid = ((ListElectricKeySetting)ChildForm).gdBase; // BaseGrid
                }
                else if (ChildForm.GetType().Equals(typeof(ListSIFSetting)))
                {
                    grid = ((ListSIFSetting)ChildForm).gdBase; // BaseGrid
                }

                // For an unmatched child form the method returns without refreshing and without
                // touching the row buttons.
                if (grid == null)
                {
                    return;
                }

                // Paired with EndUpdate in the finally block, as in the other refresh method.
                grid.BeginUpdate();

                // 行
                FormParent.RefreshTerminalRowsDisp(SqlConn, grid, kind, m_BasePanel.txtBoxTermRowsNo.Text, MainDataList.TerminalBaseList.Count);

                // Updates the row buttons from the shared row offset after Parent has redrawn the
                // rows.
                CheckRowsDispButton();
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
                throw;
            }
            finally
            {
                if (grid != null)
                {
                    grid.EndUpdate();
                }
            }
        }

        /// <summary>
        /// 行・列設定パネルの表示とイベント設定
        /// </summary>
        private void SetPanelDispAndEvent(bool blnRowsFlg, bool blnColsFlg, bool blnColsFlg2, bool blnBaseGridFlg)
        {
            try
            {
                // FormParent is not used again in this method, but the cast still throws if the
                // host is not a Parent.
                Parent FormParent = (Parent)FindForm();

                // 行
                if (blnRowsFlg)
                {
                    // 行設定パネルを表示
                    m_BasePanel.gpDispRows.Visible = true;

                    // blnBaseGridFlg picks the BaseGrid handler set over the SystemConfigGrid set.
                    // Each call adds a subscription with +=, and none is removed here.
                    if (blnBaseGridFlg)
                    {
                        m_BasePanel.btnButtonRowsPrev.Click += new System.EventHandler(TerminalBaseGridRowsPrev_Click);
                        m_BasePanel.btnButtonRowsNext.Click += new System.EventHandler(TerminalBaseGridRowsNext_Click);
                        m_BasePanel.btnButtonRowsDisp.Click += new System.EventHandler(TerminalBaseGridRowsDisp_Click);
                    }
                    else
                    {
                        // 行設定パネルイベント追加
                        m_BasePanel.btnButtonRowsPrev.Click += new System.EventHandler(TerminalRowsPrev_Click);
                        m_BasePanel.btnButtonRowsNext.Click += new System.EventHandler(TerminalRowsNext_Click);
                        m_BasePanel.btnButtonRowsDisp.Click += new System.EventHandler(TerminalRowsDisp_Click);
                    }
                }

                // 列
                if (blnColsFlg)
                {
                    // 列設定パネルを表示
                    m_BasePanel.gpDispCols.Visible = true;

                    // With blnBaseGridFlg false, this branch attaches no column handlers; the
                    // group is only shown and its limits set.
                    if (blnBaseGridFlg)
                    {
                        m_BasePanel.btnButtonColsPrev.Click += new System.EventHandler(TerminalBaseGridColsPrev_Click);
                        m_BasePanel.btnButtonColsNext.Click += new System.EventHandler(TerminalBaseGridColsNext_Click);
                        m_BasePanel.btnButtonColsDisp.Click += new System.EventHandler(TerminalBaseGridColsDisp_Click);
                    }

                    // Sets the input limit of the column number box per mode. For user sound the
                    // limit comes from the maximum input of "SI_USR_SOUND_SET_NO", and any
                    // unlisted mode gets 24 characters.
                    switch (m_SelMode)
                    {
                        case SSConst.MainPanel.ListUserSound:
                            m_BasePanel.txtBoxTermColsNo.MaxLength = SSCommon.GetMaximumNumberOfDisplayDigits(MainDataList.InputStyle["SI_USR_SOUND_SET_NO"].MaxInput);
                            break;

                        case SSConst.MainPanel.ListNwCameraEvent:
                            // Widens the column group so the longer label and the shifted buttons
                            // fit.
                            m_BasePanel.gpDispCols.Size = new Size(440, 64);
                            m_BasePanel.lblDispCols.Text = LanguageData.DlgCommonLblDispCols2.Replace("[ReplaceString]", LanguageData.DlgCommonLblNwCam);

                            // Prev moves 120 right, and next is then placed from prev's new X. For
                            // example, prev at X=10 with width 40 moves to 130, and next lands at
                            // 170 + MARGIN_INTERVAL. The order of these two lines matters.
                            m_BasePanel.btnButtonColsPrev.Location = new Point(m_BasePanel.btnButtonColsPrev.Location.X + 120, m_BasePanel.btnButtonColsPrev.Location.Y);
                            m_BasePanel.btnButtonColsNext.Location = new Point(m_BasePanel.btnButtonColsPrev.Location.X + m_BasePanel.btnButtonColsPrev.Width + MARGIN_INTERVAL, m_BasePanel.btnButtonColsNext.Location.Y);

                            // The box's limit is derived by GetMaximumNumberOfDisplayDigits from
                            // 500.
                            m_BasePanel.txtBoxTermColsNo.MaxLength = SSCommon.GetMaximumNumberOfDisplayDigits(500);
                            break;

                        case SSConst.MainPanel.ListMonitoring:
                            m_BasePanel.gpDispCols.Size = new Size(500, 64);
                            // The label takes its substituted text from the Code3 caption of the
                            // "DS_SCAN_MONITORING" header, not from LanguageData.
                            m_BasePanel.lblDispCols.Text = LanguageData.DlgCommonLblDispCols2.Replace("[ReplaceString]", MainDataList.HeaderCaptions["DS_SCAN_MONITORING"].Code3);

                            // Same layout rule as the camera case, with
                            // COLUMN_BUTTON_OFFSET_X_MONI as the shift.
                            m_BasePanel.btnButtonColsPrev.Location = new Point(m_BasePanel.btnButtonColsPrev.Location.X + COLUMN_BUTTON_OFFSET_X_MONI, m_BasePanel.btnButtonColsPrev.Location.Y);
                            m_BasePanel.btnButtonColsNext.Location = new Point(m_BasePanel.btnButtonColsPrev.Location.X + m_BasePanel.btnButtonColsPrev.Width + MARGIN_INTERVAL, m_BasePanel.btnButtonColsNext.Location.Y);

                            // The box's limit is derived by GetMaximumNumberOfDisplayDigits from
                            // 1000.
                            m_BasePanel.txtBoxTermColsNo.MaxLength = SSCommon.GetMaximumNumberOfDisplayDigits(1000);
                            break;

                        default:
                            m_BasePanel.txtBoxTermColsNo.MaxLength = 24;
                            break;
                    }
                }

                // 列(終了側)
                if (blnColsFlg2)
                {
                    // 列設定パネルを表示
                    m_BasePanel.gpDispCols2.Visible = true;

                    if (blnBaseGridFlg)
                    {
                        m_BasePanel.btnButtonColsPrev2.Click += new System.EventHandler(TerminalBaseGridColsPrev2_Click);
                        m_BasePanel.btnButtonColsNext2.Click += new System.EventHandler(TerminalBaseGridColsNext2_Click);
                        m_BasePanel.btnButtonColsDisp2.Click += new System.EventHandler(TerminalBaseGridColsDisp2_Click);
                    }

                    // Applies to the end-side column group, which has only the camera layout and
                    // the 24-character default.
                    switch (m_SelMode)
                    {
                        case SSConst.MainPanel.ListNwCameraEvent:
                            m_BasePanel.lblDispCols2.Text = LanguageData.DlgCommonLblDispCols2.Replace("[ReplaceString]", LanguageData.DlgCommonLblEvent);

                            // Prev2 shifts right by 80 and next2 follows it, using the same order
                            // rule as the first column group.
                            m_BasePanel.btnButtonColsPrev2.Location = new Point(m_BasePanel.btnButtonColsPrev2.Location.X + 80, m_BasePanel.btnButtonColsPrev2.Location.Y);
                            m_BasePanel.btnButtonColsNext2.Location = new Point(m_BasePanel.btnButtonColsPrev2.Location.X + m_BasePanel.btnButtonColsPrev2.Width + MARGIN_INTERVAL, m_BasePanel.btnButtonColsNext2.Location.Y);

                            // The box's limit is derived by GetMaximumNumberOfDisplayDigits from
                            // 50.
                            m_BasePanel.txtBoxTermColsNo2.MaxLength = SSCommon.GetMaximumNumberOfDisplayDigits(50);
                            break;

                        default:
                            m_BasePanel.txtBoxTermColsNo2.MaxLength = 24;
                            break;
                    }
                }

                // Row buttons are checked even when blnRowsFlg is false, using the shared row
                // offset and the terminal count.
                CheckRowsDispButton();

                // Only the column prev buttons are set here, from the shared column offsets. At
                // offset 0 there is nothing before the first page. Column next buttons are left as
                // they are.
                if (SSCommon.g_TerminalDispColsOffset == 0)
                {
                    m_BasePanel.btnButtonColsPrev.Enabled = false;
                }
                else
                {
                    m_BasePanel.btnButtonColsPrev.Enabled = true;
                }

                // Same rule for the end-side group, with its own offset g_TerminalDispCols2Offset.
                if (SSCommon.g_TerminalDispCols2Offset == 0)
                {
                    m_BasePanel.btnButtonColsPrev2.Enabled = false;
                }
                else
                {
                    m_BasePanel.btnButtonColsPrev2.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
                throw;
            }
        }

        /// <summary>
        /// 行設定・「<< 」と「 >>」ボタンの切替
        /// </summary>
        private void CheckRowsDispButton()
        {
            try
            {
                // Rows shown per page, used below to decide whether another page exists.
                int iTermDispRowCnt = MainDataList.SupportData.iTerminal_Disp_interval;
                // Prev is off on the first page, when the shared row offset is 0.
                if (SSCommon.g_TerminalDispRowsOffset == 0)
                {
                    m_BasePanel.btnButtonRowsPrev.Enabled = false;
                }
                else
                {
                    m_BasePanel.btnButtonRowsPrev.Enabled = true;
                }

                // Next is off when this page reaches the last terminal. With offset 20 and
                // interval 10, a count of 30 disables next and a count of 31 enables it. An empty
                // list with offset 0 disables both buttons.
                if ((SSCommon.g_TerminalDispRowsOffset + iTermDispRowCnt) >= MainDataList.TerminalBaseList.Count)
                {
                    m_BasePanel.btnButtonRowsNext.Enabled = false;
                }
                else
                {
                    m_BasePanel.btnButtonRowsNext.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
                throw;
            }
        }

        /// <summary>
        /// コンボボックスの幅を自動的に文字列の長さに変更する。
        /// </summary>
        /// <param name="cmb">コンボボックス</param>
        private int AutoComboBoxWidth(ComboBox cmb)
        {
            // The result is only returned; the caller applies it to the combo box.
            int Width = 0;
            try
            {
                // Each item is cast to string, so a non-string item throws. With no items the
                // result is just ARROW_WIDTH.
                foreach (string s in cmb.Items)
                {
                    // Math.Max of an int and a float yields a float, which the cast truncates. For
                    // example, 52.7 becomes 52, and a later 48.3 leaves it at 52. A Graphics
                    // object is created for each item.
                    Width = (int)Math.Max(Width, cmb.CreateGraphics().MeasureString(s, cmb.Font).Width);
                }
                // ▼分の幅を加える
                Width = Width + ARROW_WIDTH;
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
                throw;
            }
            // Returned after ARROW_WIDTH has been added, so the drop-down arrow is included in the
            // width.
            return Width;
        }

        /// <summary>
        /// C1DateEditの幅を自動的に文字列の長さに変更する
        /// </summary>
        /// <param name="dateEdit">C1DateEdit</param>
        private int AutoC1DateEditWidth(C1.Win.Calendar.C1DateEdit dateEdit)
        {
            // Unboxes Value as a DateTime, so a null or non-date value throws. Unlike the other
            // methods there is no catch here, and MessageError is not called. The text uses the
            // current culture's short date format.
            string s = ((DateTime)dateEdit.Value).ToShortDateString();

            // アイコン分を加える
            int width = (int)dateEdit.CreateGraphics().MeasureString(s, dateEdit.Font).Width + DATEPICKER_ICON_WIDTH;
            // The width includes DATEPICKER_ICON_WIDTH; the caller applies it to the control.
            return width;
        }
    }
}
