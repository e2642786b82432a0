/*
 * Keeps a contact-output grid's cell colours, checkbox values, selected terminal and displayed
 * contact in step with user edits and display switches. After an edit, gdBase_AfterEdit reads the
 * stored value from SQLite to decide whether an output-time cell shows as editable (unchanged) or
 * editing (changed), then refreshes the row's combo-box settings for the terminal's device type.
 * gdBase_ValidateEdit passes each edit to the grid's CellEditable, gdBase_SelChange publishes the
 * selected terminal number to SSCommon.g_TerminalNumber, and the DispChange overloads redraw the
 * grid for a contact index. The field m_DispContact is the shared record of which contact is
 * shown.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Data.SQLite;
using SupportTool.Commons;
using SupportTool.Sql;
using System.Reflection;
using SupportTool.ConfigFiles;
using QuaviLin.Commons;
using C1.Win.C1Input;
using C1.Win.C1FlexGrid;

namespace SupportTool.Displays
{
    public partial class ListContactOutput : Forms.ChildDisplay
    {
        /// <summary>
        /// Runs after a cell edit commits. It opens a read connection for the whole handler, which
        /// the finally block closes on every path. Any exception, including a missing terminal or
        /// device-type key, is reported through MessageError and not rethrown.
        /// </summary>
        private void gdBase_AfterEdit(object sender, RowColEventArgs e)
        {
            SQLiteConnection SqlConn = null;

            try
            {
                int cellCol = e.Col;
                int cellRow = e.Row;

                // BI_NODE_NO is the row key used to read this terminal's stored values.
                string pkData = SSCommon.TryParseString(gdBase.GetData(cellRow, "BI_NODE_NO"));

                SqlConn = SQLCommon.ROpenDataBese();
                String fileData = String.Empty;
                String curData = String.Empty;
                string editColumn = String.Empty;
                string editData = String.Empty;

                //bool型の場合は反転する
                if ((null != gdBase.Cols[cellCol].DataType) && (gdBase.Cols[cellCol].DataType.Equals(typeof(Boolean))))
                {
                    // A checkbox can be toggled even when its background marks it uneditable, so
                    // the toggle is undone here by writing back the negated value.
                    CellRange cr1 = gdBase.GetCellRange(cellRow, cellCol);
                    //チェックボックスが編集不可の場合は元に戻す
                    if (SSConst.m_ColorUnEditable == cr1.StyleNew.BackColor)
                    {
                        bool chkData = SSCommon.TryParseBoolean(gdBase.GetData(cellRow, cellCol));
                        gdBase.SetData(cellRow, cellCol, !chkData);
                    }
                }

                // Column name and value are read after any revert, so a blocked checkbox is
                // handled with its restored value.
                editColumn = gdBase.Cols[cellCol].Name;
                editData = SSCommon.TryParseString(gdBase.GetData(cellRow, cellCol));
                //編集されたフィールドから連絡先IDを逆引きし連絡先IDをセットする
                int contactNo = SettingKeys.ContactOutputKeyNameToContactNo(editColumn);

                switch (editColumn)
                {
                    // 連絡先出力1 出力時 ---------------------------------------
                    case "CU_CONTACT_OUTPUT_1_OUTPUT_TIME_SEL":
                        // cr03 is the selector cell itself and cr04 is the output-time cell whose
                        // colour this case sets.
                        CellRange cr03 = gdBase.GetCellRange(cellRow, gdBase.Cols[editColumn].Index);
                        CellRange cr04 = gdBase.GetCellRange(cellRow, gdBase.Cols["CU_CONTACT_OUTPUT_1_OUTPUT_TIME"].Index);
                        if (SSConst.m_ColorUnEditable != cr03.StyleNew.BackColor)
                        {
                            // Selector value "0" greys out the output-time cell. The cases for
                            // contacts 2 to 20 have no such branch.
                            if (editData == "0")
                            {
                                cr04.StyleNew.BackColor = SSConst.m_ColorUnEditable;
                            }
                            else
                            {
                                fileData = SSCommon.DBDataRead(SqlConn, pkData, "CU_CONTACT_OUTPUT_1_OUTPUT_TIME");
                                // A stored value that parses above 2000 is passed to StringCut
                                // with its length minus three before comparison. For "2500"
                                // (length 4) the argument is 1. Values of 2000 or below, or that
                                // do not parse above it, are compared as read.
                                if (SSCommon.TryParseInt32(fileData) > 2000)
                                {
                                    fileData = SSCommon.StringCut(fileData.Length - "000".Length, fileData);
                                }
                                curData = SSCommon.TryParseString(gdBase.GetData(cellRow, "CU_CONTACT_OUTPUT_1_OUTPUT_TIME"));
                                // Same as stored means unchanged, so the cell shows as editable.
                                // Any difference marks it as being edited.
                                if (fileData == curData)
                                {
                                    cr04.StyleNew.BackColor = SSConst.m_ColorEditable;
                                }
                                else
                                {
                                    cr04.StyleNew.BackColor = SSConst.m_ColorEditing;
                                }
                            }
                        }
                        break;
                    // -----------------------------------------------------------
                    // 連絡先出力2 出力時 ---------------------------------------
                    case "CU_CONTACT_OUTPUT_2_OUTPUT_TIME_SEL":
                    // -----------------------------------------------------------
                    // 連絡先出力3 出力時 ---------------------------------------
                    case "CU_CONTACT_OUTPUT_3_OUTPUT_TIME_SEL":
                    // -----------------------------------------------------------
                    // 連絡先出力4 出力時 ---------------------------------------
                    case "CU_CONTACT_OUTPUT_4_OUTPUT_TIME_SEL":
                    // -----------------------------------------------------------
                    // 連絡先出力5 出力時 ---------------------------------------
                    case "CU_CONTACT_OUTPUT_5_OUTPUT_TIME_SEL":
                    // -----------------------------------------------------------
                    // 連絡先出力6 出力時 ---------------------------------------
                    case "CU_CONTACT_OUTPUT_6_OUTPUT_TIME_SEL":
                    // -----------------------------------------------------------
                    // 連絡先出力7 出力時 ---------------------------------------
                    case "CU_CONTACT_OUTPUT_7_OUTPUT_TIME_SEL":
                    // -----------------------------------------------------------
                    // 連絡先出力8 出力時 ---------------------------------------
                    case "CU_CONTACT_OUTPUT_8_OUTPUT_TIME_SEL":
                    // -----------------------------------------------------------
                    // 連絡先出力9 出力時 ---------------------------------------
                    case "CU_CONTACT_OUTPUT_9_OUTPUT_TIME_SEL":
                    // -----------------------------------------------------------
                    // 連絡先出力10 出力時 ---------------------------------------
                    case "CU_CONTACT_OUTPUT_10_OUTPUT_TIME_SEL":
                    // -----------------------------------------------------------
                    // 連絡先出力11 出力時 ---------------------------------------
                    case "CU_CONTACT_OUTPUT_11_OUTPUT_TIME_SEL":
                    // -----------------------------------------------------------
                    // 連絡先出力12 出力時 ---------------------------------------
                    case "CU_CONTACT_OUTPUT_12_OUTPUT_TIME_SEL":
                    // -----------------------------------------------------------
                    // 連絡先出力13 出力時 ---------------------------------------
                    case "CU_CONTACT_OUTPUT_13_OUTPUT_TIME_SEL":
                    // -----------------------------------------------------------
                    // 連絡先出力14 出力時 ---------------------------------------
                    case "CU_CONTACT_OUTPUT_14_OUTPUT_TIME_SEL":
                    // -----------------------------------------------------------
                    // 連絡先出力15 出力時 ---------------------------------------
                    case "CU_CONTACT_OUTPUT_15_OUTPUT_TIME_SEL":
                    // -----------------------------------------------------------
                    // 連絡先出力16 出力時 ---------------------------------------
                    case "CU_CONTACT_OUTPUT_16_OUTPUT_TIME_SEL":
                    // -----------------------------------------------------------
                    // 連絡先出力17 出力時 ---------------------------------------
                    case "CU_CONTACT_OUTPUT_17_OUTPUT_TIME_SEL":
                    // -----------------------------------------------------------
                    // 連絡先出力18 出力時 ---------------------------------------
                    case "CU_CONTACT_OUTPUT_18_OUTPUT_TIME_SEL":
                    // -----------------------------------------------------------
                    // 連絡先出力19 出力時 ---------------------------------------
                    case "CU_CONTACT_OUTPUT_19_OUTPUT_TIME_SEL":
                    // -----------------------------------------------------------
                    // 連絡先出力20 出力時 ---------------------------------------
                    case "CU_CONTACT_OUTPUT_20_OUTPUT_TIME_SEL":
                        // All twenty-selector cases after the first share this block and differ
                        // only by contactNo. If the column name maps to no known contact, the
                        // lookup or the Cols indexer can fail, and the catch block reports it.
                        string outputTimeColumn = QuaviLin.Commons.SettingKeys.ContactOutputContactNoToKeyNameOutputTime(contactNo);
                        CellRange cr01 = gdBase.GetCellRange(cellRow, gdBase.Cols[editColumn].Index);
                        CellRange cr02 = gdBase.GetCellRange(cellRow, gdBase.Cols[outputTimeColumn].Index);
                        //チェックボックス状態が編集可能な場合のみ
                        if (SSConst.m_ColorUnEditable != cr01.StyleNew.BackColor)
                        {
                            // Same stored-versus-grid comparison as contact 1, including the trim
                            // for values above 2000.
                            fileData = SSCommon.DBDataRead(SqlConn, pkData, outputTimeColumn);
                            if (SSCommon.TryParseInt32(fileData) > 2000)
                            {
                                fileData = SSCommon.StringCut(fileData.Length - "000".Length, fileData);
                            }
                            curData = SSCommon.TryParseString(gdBase.GetData(cellRow, outputTimeColumn));
                            if (fileData == curData)
                            {
                                cr02.StyleNew.BackColor = SSConst.m_ColorEditable;
                            }
                            else
                            {
                                cr02.StyleNew.BackColor = SSConst.m_ColorEditing;
                            }
                        }
                        break;
                }

                // 端末番号を取得し、端末種別を再セット
                string terminalNumber = SSCommon.TryParseString(gdBase.GetData(cellRow, "BI_NODE_NO"));
                // Both dictionary lookups throw if the terminal or its device type is absent,
                // which ends the handler through the catch block before the combo settings are
                // applied.
                string terminalGetDeviceType = MainDataList.TerminalBaseList[terminalNumber].TerminalData["BI_DEVICE_TYPE"];
                string terminalSetDeviceType = MainDataList.DeviceTypes[terminalGetDeviceType].KeyName;
                // Column and value are re-read from the grid so the combo updates see the current
                // cell contents.
                editColumn = gdBase.Cols[cellCol].Name;
                editData = SSCommon.TryParseString(gdBase.GetData(cellRow, editColumn));
                // Column combo settings are applied before relay settings. Both use the
                // device-type key name, not the raw BI_DEVICE_TYPE value.
                ChgComboBoxColSetting(SqlConn, terminalSetDeviceType, cellRow, editColumn, editData, null);
                ChgComboBoxRelaySetting(terminalSetDeviceType, cellRow, cellCol, editColumn);

                return;
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
                return;
            }
            finally
            {
                SQLCommon.CloseDataBese(ref SqlConn);
            }
        }

        /// <summary>
        /// Runs whenever the grid selection moves, and keeps the shared terminal number and the
        /// parent's device-type label pointing at the selected row.
        /// </summary>
        private void gdBase_SelChange(object sender, EventArgs e)
        {
            // The cast to Parent throws if the form is hosted elsewhere, and that is reported
            // through MessageError.
            try
            {
                //検索結果が0件の場合、対象外
                if (this.gdBase.Row >= this.gdBase.Rows.Fixed + this.gdBase.Rows.Frozen)
                {
                    //表示している連絡先の端末番号
                    SSCommon.g_TerminalNumber = SSCommon.TryParseString(gdBase.GetData(gdBase.Row, "BI_NODE_NO"));
                }
                else
                {
                    //データ行が選択されていない場合は端末番号をクリア
                    SSCommon.g_TerminalNumber = string.Empty;
                }

                //表示されているデバイスタイプをセットする
                ((Parent)this.ParentForm).SetDeviceTypeLabel(SSCommon.g_TerminalNumber);
                return;
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
                return;
            }
        }

        /// <summary>
        /// Validates the pending edit by handing it to the grid's CellEditable. Boolean columns use
        /// the fixed type "CHECKBOX", and any other column, including one with no DataType, passes
        /// the editor's current text.
        /// </summary>
        private void gdBase_ValidateEdit(object sender, ValidateEditEventArgs e)
        {
            try
            {
                string dType = String.Empty;                        //表示エディットの種類
                int cellRow = e.Row;
                int cellCol = e.Col;
                CellRange cr1 = this.gdBase.GetCellRange(cellRow, cellCol);

                if (null != this.gdBase.Cols[cellCol].DataType)
                {
                    //bool型の場合はチェック BOX 表示固定
                    if (this.gdBase.Cols[cellCol].DataType.Equals(typeof(Boolean)))
                    {
                        //チェックボックス状態が編集可能な場合のみ
                        if (SSConst.m_ColorUnEditable != cr1.StyleNew.BackColor)
                        {
                            dType = "CHECKBOX";
                            gdBase.CellEditable(cellRow, cellCol, dType);
                        }
                    }
                    else
                    {
                        gdBase.CellEditable(cellRow, cellCol, this.gdBase.Editor.Text);
                    }
                }
                else
                {
                    gdBase.CellEditable(cellRow, cellCol, this.gdBase.Editor.Text);
                }
            }
            catch (Exception ex)
            {
                // Errors are reported only. The ValidateEdit event arguments are not changed here,
                // so the handler leaves cancellation of the edit to code outside this method.
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// カラムポジションの変更
        /// </summary>
        /// <param name="strColName">カラムNAME</param>
        public void LinkMove(string strColName)
        {
            // Null or empty falls back to the first contact's name column, so callers can pass
            // nothing to return to the start.
            if (string.IsNullOrEmpty(strColName))
            {
                strColName = "CU_CONTACT_OUTPUT_1_NAME";
            }
            gdBase.LeftCol = gdBase.Cols[strColName].Index;
        }

        /// <summary>
        /// 入出力状態変更時の変更対応(連絡先がある場合)
        /// </summary>
        public void DispChange(SQLiteConnection SqlConn)
        {
            try
            {
                this.RedisplayGrid(SqlConn, m_DispContact);
                return;
            }
            catch (Exception)
            {

                throw;
            }
        }

        /// <summary>
        /// 入出力状態変更時の変更対応(連絡先がある場合)
        /// </summary>
        public bool DispChange(SQLiteConnection SqlConn, int contactNoIndex, bool blnDispForm)
        {
            bool blnRes = true;
            Parent frm = (Parent)this.ParentForm;

            try
            {
                // Grid painting is suspended for the whole switch. The matching EndUpdate sits in
                // finally so it runs even when an exception is rethrown.
                this.gdBase.BeginUpdate();
                // ユーザ未入力項目の確認
                if (frm.PrepareChgDsp(SqlConn))
                {
                    // blnDispForm only controls whether the progress message is created.
                    // EndDispChangeMessage is still called in finally either way.
                    if (blnDispForm)
                    {
                        frm.CreateDispChangeMessage();
                    }
                    // 指定されている連絡先情報を読み込む
                    RedisplayGrid(SqlConn, contactNoIndex);
                    // m_DispContact is updated only after RedisplayGrid returns, so a failed
                    // redraw leaves the previous contact recorded.
                    m_DispContact = contactNoIndex;
                }
                else
                {
                    // Sets the parent's link-panel combo index back to the contact still shown, so
                    // the selector and the grid agree after a refused switch.
                    frm.m_SelLinkPanelComboPrevIndex = m_DispContact;
                    blnRes = false;
                }
                
            }
            catch (Exception)
            {
                // Exceptions propagate to the caller after the finally block runs. Only a refusal
                // from PrepareChgDsp yields false.
                throw;
            }
            finally
            {
                frm.EndDispChangeMessage();
                this.gdBase.EndUpdate();
            }

            return blnRes;
        }
    }
}
