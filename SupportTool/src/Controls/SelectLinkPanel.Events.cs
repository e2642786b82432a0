/*
 * Handles the combo-box, paging-button, key-press and dialog-button events of the right-hand link
 * panel, passing most of the work to the parent MDI form, which is found through FindForm and cast
 * to Displays.Parent. Most handlers open a SQLite connection through SQLCommon, pass it to the
 * parent or child form, and close it in a finally block whether the call succeeded or threw. The
 * two selection handlers share the m_ComboBackStatus flag with the event they re-raise. When the
 * parent refuses a form switch, the flag is set and the previous selection is written back; the
 * event that write raises then clears the flag and returns without acting. The previous index or
 * item text is kept on the parent form, not on this panel. Buttons that open a modal dialog first
 * call IsFinishSave and stop on Cancel; if the user answered No and then did not confirm the
 * dialog, they restore the g_EditFlag value read beforehand.
 */
using DravoDex.Net.Application;
using SupportTool.Commons;
using SupportTool.Dialogs;
using SupportTool.Sql;
using System;
using System.Windows.Forms;

namespace SupportTool.Controls
{
    /// <summary>
    /// 右側の機能パネルの機能管理用パネルクラス
    /// </summary>
    public partial class SelectLinkPanel : BaseSelectPanel
    {
        /// <summary>
        /// Index-based selection handler. It compares the new SelectedIndex with the index stored
        /// on the parent form and asks DispChangeChildForm to show the matching settings screen. On
        /// success it rebuilds the combo items through SetComboItems and records the new index. On
        /// refusal it writes the stored index back into the combo for the listed modes.
        /// </summary>
        private void SelectLinkPanel_ComboIndexChanged(object sender, EventArgs e)
        {
            // The cast runs before the try block, so if FindForm returns a form of another type,
            // the InvalidCastException leaves the handler without reaching the finally block.
            Displays.Parent BaseFrm = (Displays.Parent)FindForm();
            System.Data.SQLite.SQLiteConnection tmpConn = null;

            try
            {
                ComboBox cmb = (ComboBox)sender;
                int temp = cmb.SelectedIndex;
                // The baseline index is read from the parent form, so the value this handler
                // compares against is whatever the parent last stored, not a value held by the
                // panel.
                int tempIndex = BaseFrm.m_SelLinkPanelComboPrevIndex;

                // 先頭選択状態を選択項目の合致とみなす
                if (tempIndex < 0)
                {
                    // Example: with a stored index of -1 and a new selection of 0, tempIndex
                    // becomes 0, the next test sees no change, and the handler returns without
                    // opening the database.
                    tempIndex = 0;
                }

                // Comboの設定値の戻し動作時にreturn
                if (m_ComboBackStatus)
                {
                    // This check comes before the change test so that the SelectedIndexChanged
                    // raised by the revert below is consumed exactly once. The flag is cleared
                    // here, so the following user change is handled normally.
                    m_ComboBackStatus = false;
                    return;
                }

                // 変更なしの場合
                if (tempIndex == temp)
                {
                    // A refused switch reverts to the stored index, and a successful switch stores
                    // the new index, so an event for the already stored index lands here and does
                    // nothing.
                    return;
                }

                // DB接続
                tmpConn = SQLCommon.ROpenDataBese();

                // 設定画面展開
                if (!BaseFrm.DispChangeChildForm(tmpConn, m_SelMode, temp, true))
                {

                    // The stored value is read again because tempIndex may have been clamped from
                    // -1 to 0 above. Example: stored -1, new 2, switch refused. tempIndex becomes
                    // -1 again, and the revert sets SelectedIndex to -1, which clears the
                    // selection.
                    tempIndex = BaseFrm.m_SelLinkPanelComboPrevIndex;

                    // SelectedIndexChangedが発生したが、同等のIndexの場合も考えられるのでここで判定
                    if (temp != tempIndex)
                    {
                        // The flag must be set before SelectedIndex is assigned, because WinForms
                        // raises SelectedIndexChanged synchronously during the assignment. The
                        // surrounding temp != tempIndex test matters for the same reason. If the
                        // index did not actually change, no event would fire, and the flag would
                        // stay set and swallow the user's next real change.
                        m_ComboBackStatus = true;

                        switch (m_SelMode)
                        {
                            case SSConst.MainPanel.ListUnlockSetting:
                                cmb.SelectedIndex = tempIndex;
                                break;
                            case SSConst.MainPanel.ListContactOutput:
                                cmb.SelectedIndex = tempIndex;
                                break;
                            case SSConst.MainPanel.ListCallSend:
                                cmb.SelectedIndex = tempIndex;
                                break;
                            case SSConst.MainPanel.ListDoorphoneContactGroup:
                                cmb.SelectedIndex = tempIndex;
                                break;
                            case SSConst.MainPanel.ListSIFSetting:
                                cmb.SelectedIndex = tempIndex;
                                break;
                            case SSConst.MainPanel.CallGroup:
                                cmb.SelectedIndex = tempIndex;
                                break;
                            case SSConst.MainPanel.ListSpeedDialBtn:
                                cmb.SelectedIndex = tempIndex;
                                break;
                            default:
                                // For modes not listed, no revert is done: the flag is cleared,
                                // the combo keeps the refused selection, and the stored index
                                // still holds the old value.
                                m_ComboBackStatus = false;
                                break;
                        }
                    }

                    // Returning here skips SetComboItems and leaves m_SelLinkPanelComboPrevIndex
                    // unchanged, so the next comparison is still made against the last accepted
                    // index.
                    return;
                }

                // The new index is stored only after SetComboItems returns. If SetComboItems
                // throws, the old index remains the baseline, the exception is rethrown, and the
                // finally block still closes the connection.
                SetComboItems(temp);
                BaseFrm.m_SelLinkPanelComboPrevIndex = temp;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                // DB切断（成功、失敗問わない）
                SQLCommon.CloseDataBese(ref tmpConn);
            }
        }

        /// <summary>
        /// Text-based counterpart of the index handler. It compares the selected item's text with
        /// the text stored on the parent form and passes the text, not the index, to the
        /// DispChangeChildForm overload. Unlike the index handler, it never writes
        /// m_SelLinkPanelComboPrevItem itself on success.
        /// </summary>
        private void SelectLinkPanel_ComboItemChanged(object sender, EventArgs e)
        {
            Displays.Parent BaseFrm = (Displays.Parent)FindForm();
            System.Data.SQLite.SQLiteConnection tmpConn = null;

            try
            {
                ComboBox cmb = (ComboBox)sender;
                // Requires the combo to hold at least one item whenever the stored text is null or
                // empty, because Items[0] then throws ArgumentOutOfRangeException on an empty
                // list.
                string tempSel = BaseFrm.m_SelLinkPanelComboPrevItem;                   // 変更前の値を退避

                if (string.IsNullOrEmpty(tempSel))
                {
                    tempSel = SSCommon.TryParseString(cmb.Items[0]);
                }

                // Comboの設定値の戻し動作時にreturn
                string cmbNsmTemp = SSCommon.TryParseString(((ComboBox)sender).SelectedItem);

                // Same one-shot re-entrancy guard as in the index handler. The selected text is
                // converted before the guard, but nothing else runs while the flag is set.
                if (m_ComboBackStatus)
                {
                    m_ComboBackStatus = false;
                    return;
                }

                // 変更なしの場合
                if (tempSel == cmbNsmTemp)
                {
                    // Example: with nothing stored and the combo on its first item, tempSel
                    // becomes that item's text, equals the selection, and the handler returns
                    // without opening the database.
                    return;
                }

                // DB接続
                tmpConn = SQLCommon.ROpenDataBese();

                // 設定画面展開・行列表示数再計算
                if (!BaseFrm.DispChangeChildForm(tmpConn, m_SelMode, cmbNsmTemp, true))
                {
                    // SelectedIndexChangedが発生したが、同等のIndexの場合も考えられるのでここで判定
                    if (cmbNsmTemp != tempSel)
                    {
                        // Set before the SelectedItem or SelectedIndex assignment below, for the
                        // same synchronous re-entrancy reason as in the index handler.
                        m_ComboBackStatus = true;

                        switch (m_SelMode)
                        {
                            case SSConst.MainPanel.ListContactInput:
                                // Because an empty stored value was already replaced by the first
                                // item's text, tempSel is empty here only when that conversion
                                // also produced an empty string. In that case the combo is reset
                                // to index 0 instead.
                                if (string.IsNullOrEmpty(tempSel))
                                {
                                    cmb.SelectedIndex = 0;
                                }
                                else
                                {
                                    // Restores the selection by matching the previous text against
                                    // the combo's items, not by index.
                                    cmb.SelectedItem = tempSel;
                                }
                                break;
                            case SSConst.MainPanel.ListToiletNotice:

                                if (string.IsNullOrEmpty(tempSel))
                                {
                                    cmb.SelectedIndex = 0;
                                }
                                else
                                {
                                    cmb.SelectedItem = tempSel;
                                }
                                break;
                            default:
                                // Other modes keep the refused selection and only clear the flag.
                                m_ComboBackStatus = false;
                                break;
                        }
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                // DB切断（成功、失敗問わない）
                SQLCommon.CloseDataBese(ref tmpConn);
            }
        }

        /// <summary>
        /// Jump handler. It takes the key at the selected index from m_CmbKeyName, which must line
        /// up with the combo items, and passes it with the child form's namespace-qualified type
        /// name to LinkMoveChildForm, which moves the current child form to that entry. A
        /// SelectedIndex of -1, or a key list shorter than the item list, throws here and ends in
        /// the error message below. Modes not listed in the switch do nothing.
        /// </summary>
        private void SelectLinkPanel_ComboJumpChanged(object sender, EventArgs e)
        {
            System.Data.SQLite.SQLiteConnection tmpConn = null;
            Displays.Parent BaseFrm = (Displays.Parent)FindForm();
            try
            {
                ComboBox cmb = (ComboBox)sender;
                int compareNo = cmb.SelectedIndex;

                tmpConn = SQLCommon.ROpenDataBese();
                switch (m_SelMode)
                {
                    case SSConst.MainPanel.ListSIFSetting:
                        BaseFrm.LinkMoveChildForm(typeof(Displays.ListSIFSetting).ToString(), m_CmbKeyName[compareNo]);
                        break;

                    case SSConst.MainPanel.ListMonitoring:

                        BaseFrm.LinkMoveChildForm(typeof(Displays.ListMonitoring).ToString(), m_CmbKeyName[compareNo]);
                        break;

                    case SSConst.MainPanel.ListRecordingSetting:

                        // m_ComboListChangeStatus works as a one-shot suppressor. When it is true,
                        // this one event navigates nowhere and the flag is reset. The recording,
                        // schedule transfer, call group, doorphone contact group, call send, chime
                        // and contact output modes check it. The SIF, monitoring, unlock and
                        // network camera modes do not.
                        if (m_ComboListChangeStatus == false)
                        {
                            // SIFで通報録画設定の解除実行に変更
                            if (m_CmbKeyName[compareNo] == "FU_REC_SUPERVISION_TRIGGER")
                            {
                                // The supervision trigger key is replaced by its call-receive
                                // variant before the jump. Every other recording key is passed on
                                // unchanged.
                                BaseFrm.LinkMoveChildForm(typeof(Displays.ListRecordingSetting).ToString(), "FU_REC_SUPERVISION_TRIGGER_CALLRECEIVE");
                            }
                            else
                            {
                                BaseFrm.LinkMoveChildForm(typeof(Displays.ListRecordingSetting).ToString(), m_CmbKeyName[compareNo]);
                            }
                        }
                        else
                        {
                            m_ComboListChangeStatus = false;
                        }
                        break;

                    case SSConst.MainPanel.ListUnlockSetting:

                        // When the selected key equals the localized DlgGridGroupNo text, the jump
                        // goes to the fixed key DS_UNLOCK_OPERATION_GROUP1 instead of the selected
                        // entry.
                        if (m_CmbKeyName[compareNo] == SSConstLanguage.LanguageData.DlgGridGroupNo)
                        {
                            BaseFrm.LinkMoveChildForm(typeof(Displays.ListUnlockSetting).ToString(), "DS_UNLOCK_OPERATION_GROUP1");

                        }
                        else
                        {
                            BaseFrm.LinkMoveChildForm(typeof(Displays.ListUnlockSetting).ToString(), m_CmbKeyName[compareNo]);
                        }

                        break;

                    case SSConst.MainPanel.ListScheduleTransfer:

                        if (m_ComboListChangeStatus == false)
                        {
                            BaseFrm.LinkMoveChildForm(typeof(Displays.ListScheduleTransfer).ToString(), m_CmbKeyName[compareNo]);
                        }
                        else
                        {
                            m_ComboListChangeStatus = false;
                        }

                        break;

                    case SSConst.MainPanel.CallGroup:

                        if (m_ComboListChangeStatus == false)
                        {
                            // The CallGroup mode navigates inside the ListGroupCreate form, not
                            // inside a form named after the mode.
                            BaseFrm.LinkMoveChildForm(typeof(Displays.ListGroupCreate).ToString(), m_CmbKeyName[compareNo]);
                        }
                        else
                        {
                            m_ComboListChangeStatus = false;
                        }

                        break;

                    case SSConst.MainPanel.ListDoorphoneContactGroup:

                        if (m_ComboListChangeStatus == false)
                        {
                            BaseFrm.LinkMoveChildForm(typeof(Displays.ListDoorphoneContactGroup).ToString(), m_CmbKeyName[compareNo]);
                        }
                        else
                        {
                            m_ComboListChangeStatus = false;
                        }

                        break;

                    case SSConst.MainPanel.ListCallSend:

                        if (m_ComboListChangeStatus == false)
                        {
                            BaseFrm.LinkMoveChildForm(typeof(Displays.ListCallSend).ToString(), m_CmbKeyName[compareNo]);
                        }
                        else
                        {
                            m_ComboListChangeStatus = false;
                        }

                        break;

                    case SSConst.MainPanel.ListChimeSetting:

                        if (m_ComboListChangeStatus == false)
                        {
                            BaseFrm.LinkMoveChildForm(typeof(Displays.ListChimeSetting).ToString(), m_CmbKeyName[compareNo]);
                        }
                        else
                        {
                            m_ComboListChangeStatus = false;
                        }
                        break;
                    case SSConst.MainPanel.ListContactOutput:

                        if (m_ComboListChangeStatus == false)
                        {
                            // cmb.SelectedIndex holds the same value as compareNo here, so this
                            // case resolves the same key as the others.
                            BaseFrm.LinkMoveChildForm(typeof(Displays.ListContactOutput).ToString(), m_CmbKeyName[cmb.SelectedIndex]);
                        }
                        else
                        {
                            m_ComboListChangeStatus = false;
                        }
                        break;

                    case SSConst.MainPanel.ListNwCameraEvent:
                        // The network camera mode jumps on every selection and has no suppression
                        // flag check.
                        BaseFrm.LinkMoveChildForm(typeof(Displays.ListNwCameraEvent).ToString(), m_CmbKeyName[cmb.SelectedIndex]);
                        break;
                }
            }
            catch (Exception ex)
            {
                // Unlike the two selection handlers, errors here are logged and shown to the user
                // instead of rethrown. The combo keeps the new selection even if the jump failed.
                AppCommon.Logger.Error(ex, ex.Message);
                SSCommon.MessageError(ex.Message);
            }
            finally
            {
                // DB切断（成功、失敗問わない）
                SQLCommon.CloseDataBese(ref tmpConn);
            }
        }

        /// <summary>
        /// KeyPress filter for numeric text boxes. It lets through single ASCII digits and
        /// backspace and marks every other character as handled, which also blocks control
        /// characters typed with Ctrl. When the box is showing its thin-coloured placeholder, the
        /// first accepted digit clears the text and restores the default colour. The digit is then
        /// inserted because Handled stays false. Example: the box shows grey hint text, the user
        /// types 5, and the box ends up holding 5 in the default colour.
        /// </summary>
        private void txtNumeric_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                string strKeyChar = e.KeyChar.ToString();
                string strPattern = "^[0-9]+$";

                // (char)Keys.Back is the backspace character (8). It skips both the digit check
                // and the placeholder clearing, so backspace on a placeholder edits the hint text
                // while it is still in the thin colour.
                if (e.KeyChar != (char)System.Windows.Forms.Keys.Back)
                {
                    if (!System.Text.RegularExpressions.Regex.IsMatch(strKeyChar, strPattern))
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        // 文字入力時にプレースホルダーを削除する
                        if (((TextBox)sender).ForeColor == SSConst.m_ColorThin)
                        {
                            if (!string.IsNullOrEmpty(((TextBox)sender).Text))
                                ((TextBox)sender).Text = string.Empty;

                            ((TextBox)sender).ForeColor = SSConst.m_ColorDefault;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // ログ書き込み(Ver.1.1.0.0 ファイル出力)
                SSCommon.MessageError(this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// NWカメラ制御一覧画面へ遷移
        /// </summary>
        private void SelectLinkPanel_NwCameraEventButton_Click(object sender, EventArgs e)
        {
            System.Data.SQLite.SQLiteConnection tmpConn = null;

            try
            {
                Displays.Parent BaseFrm = (Displays.Parent)FindForm();
                // The edit flag is read before IsFinishSave runs, so the value from before the
                // save prompt can be restored further down.
                bool ChkSts = SSCommon.g_EditFlag;

                // DBオープン
                tmpConn = SQLCommon.ROpenDataBese();

                // Only Cancel stops the handler. Every other result, including No, goes on to open
                // the dialog with the same connection.
                DialogResult status = BaseFrm.IsFinishSave(tmpConn);

                // 編集あり、かつ処理中止時は、以降の処理を行わない
                if (DialogResult.Cancel == status)
                {
                    return;
                }

                // The connection stays open for the whole modal dialog and the grid update, and is
                // closed in finally after the dialog is disposed. On OK, the first MDI child must
                // be a ListNwCameraEvent, or the cast throws and ends in the error message. The
                // grid is updated first, then the event DISP button state is refreshed, and then
                // the view scrolls to the newly added event rows. When the dialog is not confirmed
                // and the save prompt was answered No, g_EditFlag gets back its earlier value.
                using (NetworkCameraEventRegistration dlg = new NetworkCameraEventRegistration(tmpConn))
                {
                    //Helpが開かれていたら、閉じる
                    if (SSCommon.frmHelp != null)
                    {
                        SSCommon.frmHelp.Close();
                    }

                    // ShowDialog()で処理が一時停止
                    DialogResult nwCameraStatus = dlg.ShowDialog();

                    // OKボタン押下で取得したデータをDBに格納する
                    if (DialogResult.OK == nwCameraStatus)
                    {
                        // NWカメラ制御一覧画面を取得する
                        Displays.ListNwCameraEvent childNwCameraEvent = (Displays.ListNwCameraEvent)BaseFrm.MdiChildren[0];

                        // 一覧を更新する
                        childNwCameraEvent.UpdateGrid(tmpConn, dlg.SelTermNode, dlg.CameraEventList);

                        // DispEventボタン表示の可否
                        childNwCameraEvent.CheckColsEventDispButton();

                        // 新規追加した行にスクロールする
                        childNwCameraEvent.ScrollToNewEvent(tmpConn, dlg.SelTermNode, dlg.CameraEventList);
                    }
                    else if (DialogResult.No == status)
                    {
                        // 編集フラグを元に戻す
                        SSCommon.g_EditFlag = ChkSts;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, including a wrong MDI child type, is reported here, and the
                // connection is still closed in finally.
                SSCommon.MessageError(this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
            }
            finally
            {
                // DB切断（成功、失敗問わない）
                SQLCommon.CloseDataBese(ref tmpConn);
            }
        }

        /// <summary>
        /// 端末行DISPボタン押下イベント
        /// 現在操作中の行番号から端末行を検索する。
        /// 見つかれば、その端末行を先頭行に表示する。
        /// </summary>
        private void TerminalRowsDisp_Click(object sender, EventArgs e)
        {
            // Jumps to the terminal row typed in the row-number box. With an empty box nothing is
            // opened or refreshed.
            System.Data.SQLite.SQLiteConnection tmpConn = null;

            try
            {
                if (!string.IsNullOrEmpty(m_BasePanel.txtBoxTermRowsNo.Text))
                {
                    // DBオープン
                    tmpConn = SQLCommon.ROpenDataBese();


                    // The same RefreshTerminalRowsDisp call serves the DISP, PREV and NEXT row
                    // buttons; the SelectButton value selects the behaviour.
                    RefreshTerminalRowsDisp(tmpConn, SSCommon.SelectButton.Disp);

                }
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
            }
            finally
            {
                // DB切断（成功、失敗問わない）
                SQLCommon.CloseDataBese(ref tmpConn);
            }
        }

        /// <summary>
        /// 端末行DISPボタン押下イベント
        /// 見つかれば、その端末行を先頭行に表示する。
        /// </summary>
        private void TerminalBaseGridRowsDisp_Click(object sender, EventArgs e)
        {
            // Same as the terminal-row DISP handler, but it refreshes the base grid through
            // RefreshTerminalBaseGridRowsDisp. It also does nothing when the row-number box is
            // empty.
            System.Data.SQLite.SQLiteConnection tmpConn = null;

            try
            {
                if (!string.IsNullOrEmpty(m_BasePanel.txtBoxTermRowsNo.Text))
                {
                    // DBオープン
                    tmpConn = SQLCommon.ROpenDataBese();


                    // Shares RefreshTerminalBaseGridRowsDisp with the base-grid PREV and NEXT
                    // buttons, told apart by the SelectButton value.
                    RefreshTerminalBaseGridRowsDisp(tmpConn, SSCommon.SelectButton.Disp);

                }
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
            }
            finally
            {
                // DB切断（成功、失敗問わない）
                SQLCommon.CloseDataBese(ref tmpConn);
            }
        }

        /// <summary>
        /// 端末列DISPボタン押下イベント
        /// 入力された列番号の位置を表示する。
        /// </summary>
        private void TerminalBaseGridColsDisp_Click(object sender, EventArgs e)
        {
            // Shows the column typed in the first column-number box, then refreshes the column
            // DISP button state according to the mode. With an empty box nothing happens.
            System.Data.SQLite.SQLiteConnection tmpConn = null;

            try
            {
                if (!string.IsNullOrEmpty(m_BasePanel.txtBoxTermColsNo.Text))
                {
                    var BaseFrm = (Displays.Parent)FindForm();
                    // MdiChildren[0] is read before any database work. With no open MDI child, the
                    // array index throws and the error message is shown.
                    var childform = BaseFrm.MdiChildren[0];

                    // DBオープン
                    tmpConn = SQLCommon.ROpenDataBese();

                    // Only the column text is passed; the parent form does the parsing and
                    // positioning.
                    BaseFrm.DisplayMemoryChildForm(tmpConn, m_BasePanel.txtBoxTermColsNo.Text);

                    // The doorphone contact group and call group modes refresh their buttons
                    // through the parent form. The network camera mode refreshes its camera-column
                    // buttons through the child form. Other modes need no refresh.
                    switch (m_SelMode)
                    {
                        case SSConst.MainPanel.ListDoorphoneContactGroup:
                        case SSConst.MainPanel.CallGroup:
                            BaseFrm.CheckColsDispButton(m_SelMode);
                            break;

                        case SSConst.MainPanel.ListNwCameraEvent:
                            ((Displays.ListNwCameraEvent)childform).CheckColsNwCameraDispButton();
                            break;

                        default:
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
            }
            finally
            {
                // DB切断（成功、失敗問わない）
                SQLCommon.CloseDataBese(ref tmpConn);
            }
        }

        /// <summary>
        /// 端末列DISPボタン(2)押下イベント
        /// 入力された列番号の位置を表示する。
        /// </summary>
        private void TerminalBaseGridColsDisp2_Click(object sender, EventArgs e)
        {
            // Second column box. Unlike the first box, it passes the mode to
            // DisplayMemory2ChildForm. In the network camera mode it refreshes the event-column
            // buttons, not the camera-column buttons.
            System.Data.SQLite.SQLiteConnection tmpConn = null;

            try
            {
                if (!string.IsNullOrEmpty(m_BasePanel.txtBoxTermColsNo2.Text))
                {
                    var BaseFrm = (Displays.Parent)FindForm();
                    var childform = BaseFrm.MdiChildren[0];

                    // DBオープン
                    tmpConn = SQLCommon.ROpenDataBese();

                    BaseFrm.DisplayMemory2ChildForm(tmpConn, m_SelMode, m_BasePanel.txtBoxTermColsNo2.Text);

                    switch (m_SelMode)
                    {
                        case SSConst.MainPanel.ListNwCameraEvent:
                            ((Displays.ListNwCameraEvent)childform).CheckColsEventDispButton();
                            break;

                        default:
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
            }
            finally
            {
                // DB切断（成功、失敗問わない）
                SQLCommon.CloseDataBese(ref tmpConn);
            }
        }

        /// <summary>
        /// 端末行PREVボタン押下イベント
        /// 現在表示中の端末行番号と表示行数から前の端末行番号を表示する。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TerminalRowsPrev_Click(object sender, EventArgs e)
        {
            // Moves the terminal rows back one page by calling RefreshTerminalRowsDisp with Prev.
            // Unlike DISP, it does not depend on the row-number box being filled.
            System.Data.SQLite.SQLiteConnection tmpConn = null;

            try
            {
                // DBオープン
                tmpConn = SQLCommon.ROpenDataBese();

                RefreshTerminalRowsDisp(tmpConn, SSCommon.SelectButton.Prev);

            }
            catch (Exception ex)
            {
                SSCommon.MessageError(this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
            }
            finally
            {
                // DB切断（成功、失敗問わない）
                SQLCommon.CloseDataBese(ref tmpConn);
            }
        }

        /// <summary>
        /// 端末行PREVボタン押下イベント
        /// 現在表示中の端末行番号と表示行数から前の端末行番号を表示する。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TerminalBaseGridRowsPrev_Click(object sender, EventArgs e)
        {
            // Base-grid counterpart of the row PREV button, driven by
            // RefreshTerminalBaseGridRowsDisp with Prev.
            System.Data.SQLite.SQLiteConnection tmpConn = null;

            try
            {
                // DBオープン
                tmpConn = SQLCommon.ROpenDataBese();

                RefreshTerminalBaseGridRowsDisp(tmpConn, SSCommon.SelectButton.Prev);

            }
            catch (Exception ex)
            {
                SSCommon.MessageError(this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
            }
            finally
            {
                // DB切断（成功、失敗問わない）
                SQLCommon.CloseDataBese(ref tmpConn);
            }
        }

        /// <summary>
        /// 端末列PREVボタン押下イベント
        /// 前の端末列を表示する。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TerminalBaseGridColsPrev_Click(object sender, EventArgs e)
        {
            // Moves the columns back through ColPrevChildForm, which takes no mode. It then
            // refreshes the DISP button state with the same per-mode choice as the first column
            // DISP button.
            System.Data.SQLite.SQLiteConnection tmpConn = null;

            try
            {
                var BaseFrm = (Displays.Parent)FindForm();
                var childform = BaseFrm.MdiChildren[0];

                // DBオープン
                tmpConn = SQLCommon.ROpenDataBese();

                BaseFrm.ColPrevChildForm(tmpConn);

                switch (m_SelMode)
                {
                    case SSConst.MainPanel.ListDoorphoneContactGroup:
                        // The constant passed equals m_SelMode in this case, so this matches the
                        // DISP handler, which passes m_SelMode.
                        BaseFrm.CheckColsDispButton(SSConst.MainPanel.ListDoorphoneContactGroup);
                        break;

                    case SSConst.MainPanel.CallGroup:
                        BaseFrm.CheckColsDispButton(SSConst.MainPanel.CallGroup);
                        break;

                    case SSConst.MainPanel.ListNwCameraEvent:
                        ((Displays.ListNwCameraEvent)childform).CheckColsNwCameraDispButton();
                        break;

                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
            }
            finally
            {
                // DB切断（成功、失敗問わない）
                SQLCommon.CloseDataBese(ref tmpConn);
            }
        }


        /// <summary>
        /// 端末列PREVボタン(2)押下イベント
        /// 前の端末列を表示する。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TerminalBaseGridColsPrev2_Click(object sender, EventArgs e)
        {
            // Moves the second column set back through ColPrev2ChildForm with the current mode.
            // Only the network camera mode then refreshes its event-column buttons.
            System.Data.SQLite.SQLiteConnection tmpConn = null;

            try
            {
                var BaseFrm = (Displays.Parent)FindForm();
                var childform = BaseFrm.MdiChildren[0];

                // DBオープン
                tmpConn = SQLCommon.ROpenDataBese();

                BaseFrm.ColPrev2ChildForm(tmpConn, m_SelMode);

                switch (m_SelMode)
                {
                    case SSConst.MainPanel.ListNwCameraEvent:
                        ((Displays.ListNwCameraEvent)childform).CheckColsEventDispButton();
                        break;

                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
            }
            finally
            {
                // DB切断（成功、失敗問わない）
                SQLCommon.CloseDataBese(ref tmpConn);
            }
        }


        /// <summary>
        /// 端末行NEXTボタン押下イベント
        /// 現在表示中の端末行番号と表示行数から次の端末行番号を表示する。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TerminalRowsNext_Click(object sender, EventArgs e)
        {
            // Moves the terminal rows forward one page through RefreshTerminalRowsDisp with Next,
            // after writing a debug trace line.
            System.Data.SQLite.SQLiteConnection tmpConn = null;

            try
            {
                SSCommon.WriteLog("Debug::SelectLinkPanel::" + System.Reflection.MethodBase.GetCurrentMethod().Name + "::");

                // DBオープン
                tmpConn = SQLCommon.ROpenDataBese();

                RefreshTerminalRowsDisp(tmpConn, SSCommon.SelectButton.Next);


            }
            catch (Exception ex)
            {
                SSCommon.MessageError(this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
            }
            finally
            {
                // DB切断（成功、失敗問わない）
                SQLCommon.CloseDataBese(ref tmpConn);
            }
        }

        /// <summary>
        /// 端末行NEXTボタン押下イベント
        /// 現在表示中の端末行番号と表示行数から次の端末行番号を表示する。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TerminalBaseGridRowsNext_Click(object sender, EventArgs e)
        {
            // Base-grid counterpart of the row NEXT button, driven by
            // RefreshTerminalBaseGridRowsDisp with Next.
            System.Data.SQLite.SQLiteConnection tmpConn = null;

            try
            {
                SSCommon.WriteLog("Debug::SelectLinkPanel::" + System.Reflection.MethodBase.GetCurrentMethod().Name + "::");

                // DBオープン
                tmpConn = SQLCommon.ROpenDataBese();

                RefreshTerminalBaseGridRowsDisp(tmpConn, SSCommon.SelectButton.Next);


            }
            catch (Exception ex)
            {
                SSCommon.MessageError(this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
            }
            finally
            {
                // DB切断（成功、失敗問わない）
                SQLCommon.CloseDataBese(ref tmpConn);
            }
        }


        /// <summary>
        /// 端末列NEXTボタン押下イベント
        /// 次の端末列を表示する。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TerminalBaseGridColsNext_Click(object sender, EventArgs e)
        {
            // Moves the columns forward through ColNextChildForm and applies the same per-mode
            // DISP button refresh as the column PREV button.
            System.Data.SQLite.SQLiteConnection tmpConn = null;

            try
            {
                var BaseFrm = (Displays.Parent)FindForm();
                var childform = BaseFrm.MdiChildren[0];
                SSCommon.WriteLog("Debug::SelectLinkPanel::" + System.Reflection.MethodBase.GetCurrentMethod().Name + "::");

                // DBオープン
                tmpConn = SQLCommon.ROpenDataBese();

                BaseFrm.ColNextChildForm(tmpConn);

                switch (m_SelMode)
                {
                    case SSConst.MainPanel.ListDoorphoneContactGroup:
                        BaseFrm.CheckColsDispButton(SSConst.MainPanel.ListDoorphoneContactGroup);
                        break;

                    case SSConst.MainPanel.CallGroup:
                        BaseFrm.CheckColsDispButton(SSConst.MainPanel.CallGroup);
                        break;

                    case SSConst.MainPanel.ListNwCameraEvent:
                        ((Displays.ListNwCameraEvent)childform).CheckColsNwCameraDispButton();
                        break;

                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
            }
            finally
            {
                // DB切断（成功、失敗問わない）
                SQLCommon.CloseDataBese(ref tmpConn);
            }
        }

        /// <summary>
        /// 端末列NEXTボタン(2)押下イベント
        /// 次の端末列を表示する。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TerminalBaseGridColsNext2_Click(object sender, EventArgs e)
        {
            // Moves the second column set forward through ColNext2ChildForm with the mode. As with
            // the other second-set buttons, only the network camera mode refreshes its
            // event-column buttons.
            System.Data.SQLite.SQLiteConnection tmpConn = null;

            try
            {
                var BaseFrm = (Displays.Parent)FindForm();
                var childform = BaseFrm.MdiChildren[0];
                SSCommon.WriteLog("Debug::SelectLinkPanel::" + System.Reflection.MethodBase.GetCurrentMethod().Name + "::");

                // DBオープン
                tmpConn = SQLCommon.ROpenDataBese();

                BaseFrm.ColNext2ChildForm(tmpConn, m_SelMode);

                switch (m_SelMode)
                {
                    case SSConst.MainPanel.ListNwCameraEvent:
                        ((Displays.ListNwCameraEvent)childform).CheckColsEventDispButton();
                        break;

                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
            }
            finally
            {
                // DB切断（成功、失敗問わない）
                SQLCommon.CloseDataBese(ref tmpConn);
            }
        }

        /// <summary>
        /// IP端末アドレス一括設定画面へ遷移
        /// </summary>
        private void IPTermAddressCreateButton_Click(object sender, EventArgs e)
        {
            // Opens the IP terminal address dialog after the save check. On OK it resets the
            // column offset and replaces the current child with a new doorphone contact group
            // list, whatever mode the panel was in.
            Displays.Parent BaseFrm = (Displays.Parent)FindForm();
            System.Data.SQLite.SQLiteConnection dbCon = null;

            try
            {
                bool ChkSts = SSCommon.g_EditFlag;

                // DBオープン
                dbCon = SQLCommon.OpenDataBese(true);

                DialogResult status = BaseFrm.IsFinishSave(dbCon);

                // 編集あり、かつ処理中止時は、以降の処理を行わない
                if (DialogResult.Cancel == status)
                {
                    return;
                }

                // The dialog is created without the connection and does its own work. The
                // connection is used only for the save check and the form switch.
                using (IPTermAddressCreate dlg = new IPTermAddressCreate())
                {
                    //Helpが開かれていたら、閉じる
                    if (SSCommon.frmHelp != null)
                    {
                        SSCommon.frmHelp.Close();
                    }

                    // ShowDialog()で処理が一時停止
                    DialogResult ipTermStatus = dlg.ShowDialog();

                    // OKボタン押下時は通話グループ一覧を表示する
                    if (DialogResult.OK == ipTermStatus)
                    {
                        // 行列表示数を復元
                        SSCommon.g_TerminalDispColsOffset = 0;
                        // 通話グループ一覧を開く
                        BaseFrm.SwitchShowChildForm(null
                            , typeof(Displays.ListDoorphoneContactGroup).Name
                            , new Displays.ListDoorphoneContactGroup(dbCon)
                            , SSConst.MainPanel.ListDoorphoneContactGroup
                            , dbCon);
                    }
                    else if (DialogResult.No == status)
                    {
                        // 編集フラグを元に戻す
                        SSCommon.g_EditFlag = ChkSts;
                    }
                }
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
            }
            finally
            {
                // DB切断（成功、失敗問わない）
                SQLCommon.CloseDataBese(ref dbCon);
            }
        }

        /// <summary>
        /// ユーザーサウンドアップロード機能画面へ遷移
        /// </summary>
        private void UserSoundSettingDialogButton_Click(object sender, EventArgs e)
        {
            // Opens the user sound upload dialog with the parent's personal form, the open
            // connection, and the parent's start and end positions.
            Displays.Parent BaseFrm = (Displays.Parent)FindForm();
            System.Data.SQLite.SQLiteConnection dbCon = null;

            try
            {
                bool ChkSts = SSCommon.g_EditFlag;

                // DBオープン
                dbCon = SQLCommon.OpenDataBese(true);

                DialogResult status = BaseFrm.IsFinishSave(dbCon);

                // 編集あり、かつ処理中止時は、以降の処理を行わない
                if (DialogResult.Cancel == status)
                {
                    return;
                }

                using (UserSoundSettingDialog dlg = new UserSoundSettingDialog(BaseFrm.PersonalForm, dbCon, BaseFrm.m_StartPosition, BaseFrm.m_EndPosition))
                {
                    //Helpが開かれていたら、閉じる
                    if (SSCommon.frmHelp != null)
                    {
                        SSCommon.frmHelp.Close();
                    }

                    // ShowDialog()で処理が一時停止
                    DialogResult IpTermStatus = dlg.ShowDialog();

                    // OKボタン押下で取得したデータをDBに格納する
                    if (DialogResult.OK == IpTermStatus)
                    {
                        // On OK, the first MDI child must be a ListUserSound. The dialog's
                        // terminal rows and left key are passed to IsInputCheck, which checks the
                        // input and writes it through that child form.
                        Displays.ListUserSound childUserSound = (Displays.ListUserSound)BaseFrm.MdiChildren[0];

                        // OKが押された時は、入力チェック、DBに書き込む
                        // チェック結果におけるメッセージを、viewに返して表示する
                        childUserSound.IsInputCheck(dlg.TermRows, dlg.LeftKey);
                    }
                    else if (DialogResult.No == status)
                    {
                        // 編集フラグを元に戻す
                        SSCommon.g_EditFlag = ChkSts;
                    }
                }
            }
            catch (Exception ex)
            {

                // Errors from the dialog or from the child form's check are shown here, and the
                // connection is closed in finally.
                SSCommon.MessageError(this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
            }
            finally
            {
                // DB切断（成功、失敗問わない）
                SQLCommon.CloseDataBese(ref dbCon);
            }
        }

        /// <summary>
        /// SIFファイルアップロード画面遷移
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SIFFileUploadButton_Click(object sender, EventArgs e)
        {
            // Switches the main area to a new SIF file upload form with MainPanel.None, after the
            // save check. Unlike the dialog buttons, it keeps no copy of g_EditFlag.
            Displays.Parent BaseFrm = (Displays.Parent)FindForm();
            System.Data.SQLite.SQLiteConnection dbCon = null;

            try
            {
                // DBオープン
                dbCon = SQLCommon.OpenDataBese(true);

                DialogResult status = BaseFrm.IsFinishSave(dbCon);

                // 編集あり、かつ処理中止時は、以降の処理を行わない
                if (DialogResult.Cancel == status)
                {
                    // On Cancel the current child form stays, and InitializeDispParam is not
                    // called.
                    return;
                }

                // フォーム切り替え
                BaseFrm.SwitchShowChildForm(null
                    , typeof(Displays.ListSIFFileUpload).Name
                    , new Displays.ListSIFFileUpload()
                    , SSConst.MainPanel.None
                    , dbCon);

                // The display parameters are reset only after the switch has succeeded. If
                // SwitchShowChildForm throws, this line is skipped.
                SSCommon.InitializeDispParam();
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
            }
            finally
            {
                // DB切断（成功、失敗問わない）
                SQLCommon.CloseDataBese(ref dbCon);
            }
        }

        /// <summary>
        /// SIFファイルダウンロード画面遷移
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SIFFileDownButton_Click(object sender, EventArgs e)
        {
            // Download counterpart of the SIF upload button. It follows the same steps: save
            // check, switch to a new download form with MainPanel.None, then reset the display
            // parameters.
            Displays.Parent BaseFrm = (Displays.Parent)FindForm();
            System.Data.SQLite.SQLiteConnection dbCon = null;

            try
            {

                // DBオープン
                dbCon = SQLCommon.OpenDataBese(true);

                DialogResult status = BaseFrm.IsFinishSave(dbCon);

                // 編集あり、かつ処理中止時は、以降の処理を行わない
                if (DialogResult.Cancel == status)
                {
                    return;
                }

                // フォーム切り替え
                BaseFrm.SwitchShowChildForm(null
                    , typeof(Displays.ListSIFFileDownload).Name
                    , new Displays.ListSIFFileDownload()
                    , SSConst.MainPanel.None
                    , dbCon);

                // Like the upload handler, this runs only when the switch returned without
                // throwing.
                SSCommon.InitializeDispParam();
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
            }
            finally
            {
                // DB切断（成功、失敗問わない）
                SQLCommon.CloseDataBese(ref dbCon);
            }
        }
    }
}
