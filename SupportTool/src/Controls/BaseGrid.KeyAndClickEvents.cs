/*
 * Handles keyboard and mouse events for the grid. Ctrl+F opens a search dialog, and F1 shows a
 * shared help window when the parent screen is one of a listed set. Typed characters are checked
 * against per-column input rules, and paste shortcuts are turned into a range paste. Clicks toggle
 * Boolean check cells. The static flag SSCommon.g_CheckClick links the handlers:
 * BaseGrid_CellChecked sets it, and the next BaseGrid_Click or BaseGrid_SelectClick clears it and
 * returns without toggling. All handlers except BaseGrid_KeyDownEdit catch exceptions and report
 * them through SSCommon.MessageError; BaseGrid_KeyDownEdit rethrows them.
 */
using QuaviLin;
using SupportTool.Ixg.Dialogs;
using C1.Win.C1FlexGrid;

using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using SupportTool.Commons;
using SupportTool.ConfigFiles;
using SupportTool.Dialogs;

namespace SupportTool.Controls
{
    public partial class BaseGrid : IxC1FlexGridBase
    {
        //================================================================
        // カスタマイズ用メソッド
        //================================================================

        //--------------------------------------------------------------------------
        // キーダウンイベント処理一元化
        //--------------------------------------------------------------------------
        public void BaseGrid_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Ctrl+F is tested through KeyCode plus the Control flag, so extra modifiers such
                // as Shift still match; F1 below is compared with KeyData, so it matches only when
                // no modifier is held.
                if (e.KeyCode == Keys.F && e.Control)
                {
                    // The search dialog receives this grid and is shown modally, so this handler
                    // waits until the dialog is closed.
                    Form _LocationRegistrationDg = new GridSearchBox(this);

                    _LocationRegistrationDg.ShowDialog();
                }
                else if (e.KeyData == Keys.F1)
                {
                    // If the grid has no parent, reading Parent.Name throws, and the catch block
                    // below reports the error.
                    String strName = this.Parent.Name;

                    // ヘルプコールは各画面のみ機能する
                    Boolean blnHelpCall = false;
                    // Help opens only when the parent control's name is one of the cases listed;
                    // any other parent makes F1 do nothing.
                    switch(strName)
                    {
                        // ListVideoSetting
                        case "ListVideoSetting":
                        // ListAudioSetting
                        case "ListAudioSetting":
                        // ListAddressCreate
                        case "ListAddressCreate":
                        // ListUserSound
                        case "ListUserSound":
                        // ListContactOutput
                        case "ListContactOutput":
                        // ListDoorphoneContactGroup
                        case "ListDoorphoneContactGroup":
                        // ListCallSend
                        case "ListCallSend":
                        // ListCallToneRegist
                        case "ListCallToneRegist":
                        // ListAllPaging
                        case "ListAllPaging":
                        // ListElectricKeySetting
                        case "ListElectricKeySetting":
                        // ListNwCameraEvent
                        case "ListNwCameraEvent":
                        // ListSIFSetting
                        case "ListSIFSetting":
                        // ListRecordingSetting
                        case "ListRecordingSetting":
                        // ListMonitoring
                        case "ListMonitoring":
                        // ListUnlockSetting
                        case "ListUnlockSetting":
                        // ListToiletNotice
                        case "ListToiletNotice":
                        // ListChimeSetting
                        case "ListChimeSetting":
                        // ListToiletConnected
                        case "ListToiletConnected":
                        // ListScheduleTransfer
                        case "ListScheduleTransfer":
                        // ListSpeedDialBtn
                        case "ListSpeedDialBtn":
                        // ListSoundSetting
                        case "ListSoundSetting":
                        // ListNetworkCameraAddressCreate
                        case "ListNetworkCameraAddressCreate":
                        // GroupCreate
                        case "GroupCreate":
                        // LocationRegistration
                        case "LocationRegistration":
                        // TerminalSearch
                        case "TerminalSearch":
                        // ListRegisteredNetworkCamera
                        case "ListRegisteredNetworkCamera":
                        // ListCertificateUpload
                        case "ListCertificateUpload":
                        // ListFirmwareVersionUp
                        case "ListFirmwareVersionUp":
                        // ListSettingFileDownload
                        case "ListSettingFileDownload":
                        // ListSettingFileUpload
                        case "ListSettingFileUpload":
                        // plListSettingFile_Load
                        case "plListSettingFile_Load":
                        // IPTermAddressCreate
                        case "IPTermAddressCreate":
                            blnHelpCall = true;
                            break;
                        default:
                            blnHelpCall = false;
                            break;
                    }
                    if(blnHelpCall)
                    {
                        // One help window is kept in SSCommon.frmHelp and created only when that
                        // field is null, so every grid reuses the same instance.
                        if (SSCommon.frmHelp == null)
                            SSCommon.frmHelp = new HelpDisplay();

                        HelpDisplay _frm = SSCommon.frmHelp;
                        // The parent and the help text are reassigned on every F1 press, so the
                        // shared window shows content for the grid that raised the event; Show
                        // opens it modelessly.
                        _frm.m_Parent = this.Parent;
                        _frm.SetHelpText(this);
                        _frm.Show();
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are reported with this grid's runtime type name and the current method
                // name.
                SSCommon.MessageError(this.GetType().Name, MethodInfo.GetCurrentMethod().Name, ex);
            }
        }

        //--------------------------------------------------------------------------
        // キー入力制御
        //--------------------------------------------------------------------------
        public void BaseGrid_KeyPressEdit(object sender, KeyPressEditEventArgs e)
        {
            try
            {
                // 入力チェック条件取得（行数含みの可能性があるためLastIndexOfで取得）
                string strColName = this.Cols[e.Col].Name;
                // When the column name is not itself a key in InputStyle, the text after the last
                // underscore is removed. For example, "TEL_2" becomes "TEL". A name with no
                // underscore, or one whose only underscore is at index 0, is kept as it is.
                if (!MainDataList.InputStyle.ContainsKey(strColName))
                {
                    int intAt = strColName.LastIndexOf("_");
                    if (0 < intAt)
                    {
                        strColName = strColName.Substring(0, intAt);
                    }
                }

                //--------------------------------------------------------------------------
                // 入力データチェック
                // コントロールキーはチェック非対象
                //--------------------------------------------------------------------------
                if (!char.IsControl(e.KeyChar))
                {
                    if (MainDataList.InputStyle.ContainsKey(strColName))
                    {
                        if (e.KeyChar != 0x08)
                        {
                            // 入力データチェック
                            // 記号、アルファベット、数字、日本語
                            if (!m_ErrChk.IsPreesKeyFormat(strColName, e.KeyChar))
                            {
                                // キー入力を不正とする
                                e.Handled = true;
                            }
                        }
                    }
                    else
                    {
                        // A column with no input rule is only logged; the character is still
                        // accepted.
                        SSCommon.WriteLog(
                            "Error::BaseGrid::" + MethodInfo.GetCurrentMethod().Name + "::strColName=[" + strColName + "] InputStyle Nothing"
                        );
                    }
                }
                    
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(this.GetType().Name, MethodInfo.GetCurrentMethod().Name, ex);
            }
        }

        //--------------------------------------------------------------------------
        // キー入力制御
        //--------------------------------------------------------------------------
        public void BaseGrid_KeyDownEdit(object sender, KeyEditEventArgs e)
        {
            Keys nPressKey;
            Keys nModifierAlt;

            try
            {
                // Backspace and Delete return at once, so they are never blocked or treated as
                // paste.
                if ((e.KeyCode == Keys.Back) || (e.KeyCode == Keys.Delete))
                {
                    return;
                }

                // Masking with Keys.KeyCode removes the modifier bits, so Enter is recognised
                // whether or not modifiers are held.
                nPressKey = e.KeyData & Keys.KeyCode;
                // The Alt state is read from Control.ModifierKeys, which is the live keyboard
                // state, not from the event data.
                nModifierAlt = Control.ModifierKeys & Keys.Alt;

                var textbox = Editor as TextBox;
                // When the editor is not a TextBox, textbox is null and "null == false" is false,
                // so the Alt+Enter block applies only to single-line TextBox editors.
                if (textbox?.Multiline == false)
                {
                    if (nPressKey == Keys.Return && nModifierAlt == Keys.Alt)
                    {
                        // 入力値の改行を禁止
                        e.Handled = true;

                        return; 
                    }
                }

                // コピー貼り付け操作検知した場合
                if ((e.KeyData == (Keys.V | Keys.Control)) ||
                    (e.KeyData == (Keys.Shift | Keys.Insert)))
                {
                    // 右クリックメニュー禁止
                    e.Handled = true;

                    // 編集モード解除
                    FinishEditing();

                    // カラム選択に基づくペースト範囲(CellRange)への貼り付け処理
                    CellRangePaste();
                }
            }
            catch (Exception)
            {
                // This handler rethrows to its caller, unlike the other handlers here, which
                // report errors themselves.
                throw;
            }
        }


        //--------------------------------------------------------------------------
        // 行チェック
        //--------------------------------------------------------------------------
        public void BaseGrid_CellChecked(object sender, RowColEventArgs e)
        {
            try
            {
                // The flag tells the next click handler that this action has already changed a
                // check box, so it should not toggle the cell again.
                SSCommon.g_CheckClick = true;
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(this.GetType().Name, MethodInfo.GetCurrentMethod().Name, ex);
            }
        }

        //--------------------------------------------------------------------------
        // クリック、行チェック
        //--------------------------------------------------------------------------
        public void BaseGrid_Click(object sender, EventArgs e)
        {
            try
            {
                // チェック時の処理はスルー
                if (SSCommon.g_CheckClick)
                {
                    SSCommon.g_CheckClick = false;
                    return;
                }
                // MouseRow and MouseCol give the cell under the mouse; a negative value means the
                // pointer is outside the cells, and the click is ignored.
                int Row = MouseRow;
                int Col = MouseCol;

                Boolean blMode = false;
                if (Row < 0 || Col < 0)
                {
                    return;
                }

                // Clicks act only when there are data rows, and clicks on fixed header rows or
                // columns are ignored.
                if (Rows.Count > Rows.Fixed)
                {
                    if (Row < Rows.Fixed || Col < Cols.Fixed)
                    {
                        return;
                    }

                    // 型取得
                    if (Cols[Col].DataType != null)
                    {
                        // Only columns whose DataType is Boolean toggle; clicks on other columns,
                        // or on columns with no DataType, do nothing.
                        if (Cols[Col].DataType.Equals(typeof(Boolean)))
                        {
                            // チェック対象
                            if ((GetCellRange(Row, Col).StyleNew.BackColor == SSConst.m_ColorUnEditable) ||
                            (GetCellRange(Row, Col).StyleNew.BackColor == SSConst.m_TitleGridColor) ||
                            (GetCellRange(Row, Col).StyleNew.BackColor == SSConst.m_ColorUnSelect))
                            {
                                return;
                            }

                            // The current state is inverted. For example, a checked cell gives
                            // blMode true, which becomes false and is written back as unchecked.
                            if (GetCellCheck(Row, Col) == CheckEnum.Checked)
                            {
                                blMode = true;
                            }
                            else
                            {
                                blMode = false;
                            }

                            CellRange cellRange = GetCellRange(Row, Col);
                            // Setting the cell style's DataType to Boolean keeps the written value
                            // shown as a check box.
                            cellRange.StyleNew.DataType = typeof(Boolean);
                            blMode = (blMode) ? false : true;
                            SetData(Row, Col, blMode);
                            // The editing colour, the row's EDIT_ROW flag and the global
                            // SSCommon.g_EditFlag all mark the row as changed.
                            cellRange.StyleNew.BackColor = SSConst.m_ColorEditing;
                            SetData(Row, "EDIT_ROW", true);
                            SSCommon.g_EditFlag = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(this.GetType().Name, MethodInfo.GetCurrentMethod().Name, ex);
            }
        }
        //--------------------------------------------------------------------------
        // クリック、行チェック
        //--------------------------------------------------------------------------
        public void BaseGrid_SelectClick(object sender, EventArgs e)
        {
            try
            {
                // チェック時の処理はスルー
                if (SSCommon.g_CheckClick)
                {
                    SSCommon.g_CheckClick = false;
                    return;
                }
                int Row = MouseRow;
                int Col = MouseCol;

                Boolean blMode = false;

                // The toggle always targets the CONS_SELECT column of the clicked row, whichever
                // column was actually clicked.
                int nSelect = Cols["CONS_SELECT"].Index;

                if (Row < 0 || Col < 0)
                {
                    return;
                }

                // グリッド名取得
                // ユーザー情報設定の場合処理を行う
                if (Cols[Col].Name == "BI_ADMIN_ID" ||
                    Cols[Col].Name == "BI_ADMIN_PASS")
                {
                    return;
                }

                if (Rows.Count > Rows.Fixed)
                {
                    if (Row < Rows.Fixed || Col < Cols.Fixed)
                    {
                        return;
                    }

                    // チェック対象
                    if ((GetCellRange(Row, nSelect).StyleNew.BackColor == SSConst.m_ColorUnEditable) ||
                        (GetCellRange(Row, nSelect).StyleNew.BackColor == SSConst.m_TitleGridColor) ||
                        (GetCellRange(Row, nSelect).StyleNew.BackColor == SSConst.m_ColorUnSelect))
                    {
                        return;
                    }

                    if (GetCellCheck(Row, nSelect) == CheckEnum.Checked)
                    {
                        blMode = true;
                    }
                    else
                    {
                        blMode = false;
                    }

                    // Unlike BaseGrid_Click, this only flips the selection value; it sets no
                    // editing colour, no EDIT_ROW flag and no global edit flag.
                    blMode = (blMode) ? false : true;
                    SetData(Row, nSelect, blMode);
                }
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(this.GetType().Name, MethodInfo.GetCurrentMethod().Name, ex);
            }
        }
    }
}
