/*
 * Fills the speed-dial button grid gdBase from one terminal's stored settings. SettingGrid
 * prepares the grid in a fixed order: button title, row merging, the terminal list, the function
 * choices in m_FuncSelect, the stored values through SetTerminalData, and finally a hidden
 * EDIT_ROW column. LinkMove scrolls the grid to a named column. The cell helpers build the column
 * name for button intCnt + 1 from a button-1 key and write the stored value. When TDataList does
 * not list that column as a setting, they paint the cell with the uneditable colour instead. Each
 * helper logs any exception through SSCommon.MessageError and then rethrows it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using SupportTool.ConfigFiles;
using SupportTool.Forms;
using SupportTool.Commons;
using QuaviLin.Entities;
using QuaviLin.Commons;
using SupportTool.Controls;
using QuaviLin.Entities.Setting;
using C1.Win.C1FlexGrid;
using DravoDex.Net.System.Data.Common;


namespace SupportTool.Displays
{
    public partial class ListSpeedDialBtn : ChildDisplay
    {
        // グリッドの設定
        private void SettingGrid(System.Data.SQLite.SQLiteConnection SqlConn, int iBtnNo)
        {
            // ボタンタイトルの設定
            SpeedDialBtnTitle(iBtnNo + 1);

            // Rowのマージの許可
            for (int ii = 0; ii < gdBase.Rows.Count - 1; ii++)
            {
                // Rows 0 to Count - 2 may merge matching neighbouring cells, and the last row is
                // set apart below; the grid needs at least one row, because the next statement
                // indexes Rows[Count - 1].
                gdBase.Rows[ii].AllowMerging = true;
            }
            // 一番下だけは、マージの禁止
            gdBase.Rows[gdBase.Rows.Count - 1].AllowMerging = false;

            // 管轄する親機・子機を取得
            m_termList = NorveviaDbEntityLight.SelectFetchToNewInstances<M_TERM>(SqlConn);

            // 機能テーブルの最大数を設定する
            m_FuncSelect.Add("0");
            // The choices are appended to whatever m_FuncSelect already holds, fourteen per call:
            // the strings "0" to "9", then the four FUNC_ constants, in that order.
            m_FuncSelect.Add("1");
            m_FuncSelect.Add("2");
            m_FuncSelect.Add("3");
            m_FuncSelect.Add("4");
            m_FuncSelect.Add("5");
            m_FuncSelect.Add("6");
            m_FuncSelect.Add("7");
            m_FuncSelect.Add("8");
            m_FuncSelect.Add("9");
            m_FuncSelect.Add(FUNC_OPTIONRELAY);
            m_FuncSelect.Add(FUNC_BUILDINGPAGING);
            m_FuncSelect.Add(FUNC_BUILDINGMESSAGEPAGING);
            m_FuncSelect.Add(FUNC_ROOMCALL);

            // 既存の値を設定する
            SetTerminalData(SqlConn, iBtnNo);

            // EDIT_ROWを取得するためのカラム設定
            gdBase.Cols.Add();
            // EDIT_ROW is appended only after SetTerminalData has filled the grid, so the column
            // does not exist while stored values are loaded; it ends up after every other column
            // and is found by name rather than position.
            gdBase.Cols[gdBase.Cols.Count - 1].Name = "EDIT_ROW";
            gdBase.Cols[gdBase.Cols.Count - 1].Visible = false;
        }

        // カラム名からリンク先に移動する
        public void LinkMove(string strColName)
        {
            // A null or empty name falls back to the first speed-dial button column.
            if (string.IsNullOrEmpty(strColName)) strColName = "DS_SPEEDDIAL_BTN_1";

            // Setting LeftCol scrolls the grid sideways so that the named column becomes the
            // leftmost visible scrollable column.
            gdBase.LeftCol = gdBase.Cols[strColName].Index;
        }


        // グリッドの表示
        private void SetCellData(TerminalDataList TDataList, int intCnt, int intRow, string strColKey)
        {
            try
            {
                // Replace changes every "1" in the key, not only the button number, so a key must
                // contain "1" only in that place; for intCnt 11, DS_SPEEDDIAL_BTN_1 becomes
                // DS_SPEEDDIAL_BTN_12.
                string strColName = strColKey.Replace("1", SSCommon.TryParseString(intCnt + 1));
                // A column missing from AllSettingList is not a setting of this terminal, so the
                // cell gets no value and is only coloured as uneditable.
                if (TDataList.AllSettingList.Contains(strColName))
                {
                    gdBase.SetData(intRow, strColName, SSCommon.TDataListRead(TDataList, strColName));
                }
                else
                {
                    gdBase.GetCellRange(intRow, gdBase.Cols[strColName].Index).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                }
            }
            catch (System.Exception ex)
            {
                SSCommon.MessageError(this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
                // The original exception is rethrown after the error message, so the caller still
                // sees the failure.
                throw;
            }
        }

        // グリッドの表示
        private string SetCellDataAndGetMode(TerminalDataList TDataList, string strDeviceTypeName, int intCnt, int intRow, string strColKey)
        {
            // Stays empty when the column is not a setting of this terminal.
            string strMVFuncMode = string.Empty;
            try
            {
                string strColName = strColKey.Replace("1", SSCommon.TryParseString(intCnt + 1));
                if (TDataList.AllSettingList.Contains(strColName))
                {
                    // Example: if Device.SpeedDialNum returns 8 for this device type, an empty
                    // value at intCnt 8 (button 9) becomes "0", but an empty value at intCnt 3
                    // (button 4) stays empty.
                    strMVFuncMode = SSCommon.TDataListRead(TDataList, strColName);
                    // 値が空の場合はデフォルト値を入れておく
                    if (string.IsNullOrEmpty(strMVFuncMode) && (Device.SpeedDialNum(strDeviceTypeName) <= intCnt))
                    {
                        strMVFuncMode = "0";
                    }
                    // The grid receives the same, possibly defaulted, value that the method
                    // returns.
                    gdBase.SetData(intRow, strColName, strMVFuncMode);
                }
                else
                {
                    gdBase.GetCellRange(intRow, gdBase.Cols[strColName].Index).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                }
            }
            catch (System.Exception ex)
            {
                SSCommon.MessageError(this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
                throw;
            }

            // A caller cannot tell a non-setting column from an empty stored value that was not
            // defaulted, because both return string.Empty.
            return strMVFuncMode;
        }

        // グリッドの表示
        private void SetCellData(TerminalDataList TDataList, int intCnt, int intRow, string strColKey, string strSelKey, SelectKind select)
        {
            try
            {
                // Both keys get the same button number; strColSel names the companion column that
                // is turned into a select button below.
                string strColName = strColKey.Replace("1", SSCommon.TryParseString(intCnt + 1));
                string strColSel = strSelKey.Replace("1", SSCommon.TryParseString(intCnt + 1));

                // Only the SelectDevice branch uses this counter.
                int intValue = 0;
                if (TDataList.AllSettingList.Contains(strColName))
                {
                    switch (select)
                    {
                        // The terminal, group and camera kinds differ only in the kind of select
                        // button given to the companion column. ColumnSetTo... takes just a column
                        // name, so it styles the whole column, not only intRow.
                        case SelectKind.SelectTerminal:
                            // 逐次通報先一台
                            gdBase.SetData(intRow, strColName, SSCommon.TDataListRead(TDataList, strColName));

                            // セルをコンボボックスにする
                            gdBase.ColumnSetToTermSelectButton(strColSel);
                            break;

                        case SelectKind.SelectGroup:
                            // グループセレクト
                            // グループNo.
                            gdBase.SetData(intRow, strColName, SSCommon.TDataListRead(TDataList, strColName));

                            // セルをコンボボックスにする
                            gdBase.ColumnSetToGroupSelectButton(strColSel);
                            break;

                        case SelectKind.SelectCamera:
                            // NetWork Camera
                            // NetWork Camera No.
                            gdBase.SetData(intRow, strColName, SSCommon.TDataListRead(TDataList, strColName));

                            // セルをコンボボックスにする
                            gdBase.ColumnSetToNetworkCameraSelectButton(strColSel);
                            break;

                        case SelectKind.SelectDevice:
                            // 対象機器選択
                            // 設定されている機器の数を数える
                            for (int ii = 0; ii < TDataList.SpeedDialDeviceList[intCnt + 1].Count; ii++)
                            {
                                // SpeedDialDeviceList is indexed by the one-based button number
                                // intCnt + 1. Only non-empty entries are counted, so for the
                                // entries "12", "" and "7" the cell shows "2".
                                if (string.IsNullOrEmpty(TDataList.SpeedDialDeviceList[intCnt + 1][ii]) == false)
                                {
                                    intValue++;
                                }
                            }

                            gdBase.SetData(intRow, strColName, intValue.ToString());

                            // セルをコンボボックスにする
                            gdBase.ColumnSetToTermSelectButton(strColSel);

                            // 機器リストをセルのユーザーデータに格納する
                            List<string> dataList = new List<string>(TDataList.SpeedDialDeviceList[intCnt + 1]);
                            // A new list copy is stored as the cell's user data, so changing that
                            // list later does not change the list held by TDataList.
                            gdBase.SetUserData(intRow, strColName, dataList);
                            break;

                        default:
                            // Any other SelectKind is only logged, and the cell keeps its earlier
                            // content and style.
                            SSCommon.WriteLog("Error::ListSpeedDialBtn::" + System.Reflection.MethodBase.GetCurrentMethod().Name + "::SelectKind=[" + select + "] Nothing");
                            break;
                    }
                }
                else
                {
                    // Both the value cell and its companion select cell are marked as uneditable.
                    gdBase.GetCellRange(intRow, gdBase.Cols[strColName].Index).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                    gdBase.GetCellRange(intRow, gdBase.Cols[strColSel].Index).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                }

                // This check runs after either branch. A DEVICE_LIST cell of buttons 1 to 50
                // therefore ends with the title colour, even when the else branch has just painted
                // it uneditable.
                switch (strColName)
                {
                    case "DS_SPEEDDIAL_BTN_1_DEVICE_LIST":
                    case "DS_SPEEDDIAL_BTN_2_DEVICE_LIST":
                    case "DS_SPEEDDIAL_BTN_3_DEVICE_LIST":
                    case "DS_SPEEDDIAL_BTN_4_DEVICE_LIST":
                    case "DS_SPEEDDIAL_BTN_5_DEVICE_LIST":
                    case "DS_SPEEDDIAL_BTN_6_DEVICE_LIST":
                    case "DS_SPEEDDIAL_BTN_7_DEVICE_LIST":
                    case "DS_SPEEDDIAL_BTN_8_DEVICE_LIST":
                    case "DS_SPEEDDIAL_BTN_9_DEVICE_LIST":
                    case "DS_SPEEDDIAL_BTN_10_DEVICE_LIST":
                    case "DS_SPEEDDIAL_BTN_11_DEVICE_LIST":
                    case "DS_SPEEDDIAL_BTN_12_DEVICE_LIST":
                    case "DS_SPEEDDIAL_BTN_13_DEVICE_LIST":
                    case "DS_SPEEDDIAL_BTN_14_DEVICE_LIST":
                    case "DS_SPEEDDIAL_BTN_15_DEVICE_LIST":
                    case "DS_SPEEDDIAL_BTN_16_DEVICE_LIST":
                    case "DS_SPEEDDIAL_BTN_17_DEVICE_LIST":
                    case "DS_SPEEDDIAL_BTN_18_DEVICE_LIST":
                    case "DS_SPEEDDIAL_BTN_19_DEVICE_LIST":
                    case "DS_SPEEDDIAL_BTN_20_DEVICE_LIST":
                    case "DS_SPEEDDIAL_BTN_21_DEVICE_LIST":
                    case "DS_SPEEDDIAL_BTN_22_DEVICE_LIST":
                    case "DS_SPEEDDIAL_BTN_23_DEVICE_LIST":
                    case "DS_SPEEDDIAL_BTN_24_DEVICE_LIST":
                    case "DS_SPEEDDIAL_BTN_25_DEVICE_LIST":
                    case "DS_SPEEDDIAL_BTN_26_DEVICE_LIST":
                    case "DS_SPEEDDIAL_BTN_27_DEVICE_LIST":
                    case "DS_SPEEDDIAL_BTN_28_DEVICE_LIST":
                    case "DS_SPEEDDIAL_BTN_29_DEVICE_LIST":
                    case "DS_SPEEDDIAL_BTN_30_DEVICE_LIST":
                    case "DS_SPEEDDIAL_BTN_31_DEVICE_LIST":
                    case "DS_SPEEDDIAL_BTN_32_DEVICE_LIST":
                    case "DS_SPEEDDIAL_BTN_33_DEVICE_LIST":
                    case "DS_SPEEDDIAL_BTN_34_DEVICE_LIST":
                    case "DS_SPEEDDIAL_BTN_35_DEVICE_LIST":
                    case "DS_SPEEDDIAL_BTN_36_DEVICE_LIST":
                    case "DS_SPEEDDIAL_BTN_37_DEVICE_LIST":
                    case "DS_SPEEDDIAL_BTN_38_DEVICE_LIST":
                    case "DS_SPEEDDIAL_BTN_39_DEVICE_LIST":
                    case "DS_SPEEDDIAL_BTN_40_DEVICE_LIST":
                    case "DS_SPEEDDIAL_BTN_41_DEVICE_LIST":
                    case "DS_SPEEDDIAL_BTN_42_DEVICE_LIST":
                    case "DS_SPEEDDIAL_BTN_43_DEVICE_LIST":
                    case "DS_SPEEDDIAL_BTN_44_DEVICE_LIST":
                    case "DS_SPEEDDIAL_BTN_45_DEVICE_LIST":
                    case "DS_SPEEDDIAL_BTN_46_DEVICE_LIST":
                    case "DS_SPEEDDIAL_BTN_47_DEVICE_LIST":
                    case "DS_SPEEDDIAL_BTN_48_DEVICE_LIST":
                    case "DS_SPEEDDIAL_BTN_49_DEVICE_LIST":
                    case "DS_SPEEDDIAL_BTN_50_DEVICE_LIST":
                        // 機器リストはタイトル色にする
                        gdBase.GetCellRange(intRow, gdBase.Cols[strColName].Index).StyleNew.BackColor = SSConst.m_TitleGridColor;
                        break;
                    default:
                        break;
                }


            }
            catch (System.Exception ex)
            {
                SSCommon.MessageError(this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
                throw;
            }
        }

        // 多機能ボタンの優先などの設定
        // ※入力制限等
        private void SetCellDataMV(TerminalDataList TDataList, int intCnt, int intRow, string strMVFuncMode)
        {
            try
            {
                string strColName = string.Empty;
                string strColSel = string.Empty;
                string strColGrp = string.Empty;
                // Only modes "1" to "4" copy values. Any other mode writes no cell here, but still
                // reaches the select-button setup below.
                switch (strMVFuncMode)
                {
                    case "1":
                        // グループ変更/解除
                        strColGrp = "DS_SPEEDDIAL_BTN_1_GRP_GNO".Replace("1", SSCommon.TryParseString(intCnt + 1));
                        strColName = "DS_SPEEDDIAL_BTN_1_GNO".Replace("1", SSCommon.TryParseString(intCnt + 1));
                        // The group number is read from the shared DS_SPEEDDIAL_BTN_n_GNO setting
                        // and shown in the mode-specific GRP column. Unlike the other helpers,
                        // this method does not check AllSettingList first.
                        gdBase.SetData(intRow, strColGrp, SSCommon.TDataListRead(TDataList, strColName));

                        // 優先モード設定追記
                        strColGrp = "DS_SPEEDDIAL_BTN_1_GRP_PRI".Replace("1", SSCommon.TryParseString(intCnt + 1));
                        // The single stored PRI value feeds the priority column of the active
                        // mode: GRP_PRI here, and TNO_PRI, GPA_PRI or APA_PRI in the other cases.
                        strColName = "DS_SPEEDDIAL_BTN_1_PRI".Replace("1", SSCommon.TryParseString(intCnt + 1));
                        gdBase.SetData(intRow, strColGrp, SSCommon.TDataListRead(TDataList, strColName));

                        break;

                    case "2":
                        // 会話指示メッセージ放送
                        strColGrp = "DS_SPEEDDIAL_BTN_1_TNO".Replace("1", SSCommon.TryParseString(intCnt + 1));
                        strColName = "DS_SPEEDDIAL_BTN_1_TNO".Replace("1", SSCommon.TryParseString(intCnt + 1));
                        // Source and target are the same TNO column, so the stored value is
                        // written back into its own cell.
                        gdBase.SetData(intRow, strColGrp, SSCommon.TDataListRead(TDataList, strColName));

                        // 優先モード設定追記
                        strColGrp = "DS_SPEEDDIAL_BTN_1_TNO_PRI".Replace("1", SSCommon.TryParseString(intCnt + 1));
                        strColName = "DS_SPEEDDIAL_BTN_1_PRI".Replace("1", SSCommon.TryParseString(intCnt + 1));
                        gdBase.SetData(intRow, strColGrp, SSCommon.TDataListRead(TDataList, strColName));

                        break;

                    case "3":
                        // グループ放送
                        strColGrp = "DS_SPEEDDIAL_BTN_1_GPA_GNO".Replace("1", SSCommon.TryParseString(intCnt + 1));
                        // Group broadcast reads the same GNO setting as mode "1" but shows it in
                        // the GPA column.
                        strColName = "DS_SPEEDDIAL_BTN_1_GNO".Replace("1", SSCommon.TryParseString(intCnt + 1));
                        gdBase.SetData(intRow, strColGrp, SSCommon.TDataListRead(TDataList, strColName));

                        // 優先モード設定追記
                        strColGrp = "DS_SPEEDDIAL_BTN_1_GPA_PRI".Replace("1", SSCommon.TryParseString(intCnt + 1));
                        strColName = "DS_SPEEDDIAL_BTN_1_PRI".Replace("1", SSCommon.TryParseString(intCnt + 1));
                        gdBase.SetData(intRow, strColGrp, SSCommon.TDataListRead(TDataList, strColName));

                        break;
                    case "4":
                        //「音声を別機器から放送」
                        strColGrp = "DS_SPEEDDIAL_BTN_1_APA_PRI".Replace("1", SSCommon.TryParseString(intCnt + 1));
                        // Mode "4" has only a priority column to fill.
                        strColName = "DS_SPEEDDIAL_BTN_1_PRI".Replace("1", SSCommon.TryParseString(intCnt + 1));
                        gdBase.SetData(intRow, strColGrp, SSCommon.TDataListRead(TDataList, strColName));
                        break;
                }

                // セルをコンボボックスにする
                strColSel = "DS_SPEEDDIAL_BTN_1_GRP_SEL".Replace("1", SSCommon.TryParseString(intCnt + 1));
                // All three select columns of button intCnt + 1 are set up whatever the mode:
                // GRP_SEL and GPA_SEL as group selectors, and TNO_SEL as a terminal selector.
                gdBase.ColumnSetToGroupSelectButton(strColSel);

                // セルをコンボボックスにする
                strColSel = "DS_SPEEDDIAL_BTN_1_TNO_SEL".Replace("1", SSCommon.TryParseString(intCnt + 1));
                gdBase.ColumnSetToTermSelectButton(strColSel);

                // セルをコンボボックスにする
                strColSel = "DS_SPEEDDIAL_BTN_1_GPA_SEL".Replace("1", SSCommon.TryParseString(intCnt + 1));
                gdBase.ColumnSetToGroupSelectButton(strColSel);

            }
            catch (System.Exception ex)
            {
                SSCommon.MessageError(this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
                // The original exception is rethrown after the error message is shown.
                throw;
            }
        }

        // グリッドの表示
        private void SetCellData(TerminalDataList TDataList, int intCnt, int intRow, string strColKey, string strDefValue)
        {
            try
            {
                // Same button-number substitution as the other helpers; every "1" in strColKey is
                // replaced.
                string strColName = strColKey.Replace("1", SSCommon.TryParseString(intCnt + 1));
                if (TDataList.AllSettingList.Contains(strColName))
                {
                    string strValue = SSCommon.TDataListRead(TDataList, strColName);
                    // Example: with strDefValue "0", an empty stored value is shown as "0", while
                    // a stored "3" is shown unchanged.
                    if (string.IsNullOrEmpty(strValue))
                    {
                        strValue = strDefValue;
                    }
                    gdBase.SetData(intRow, strColName, strValue);
                }
                else
                {
                    // Non-setting columns keep no value and only get the uneditable colour.
                    gdBase.GetCellRange(intRow, gdBase.Cols[strColName].Index).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                }

            }
            catch (System.Exception ex)
            {
                SSCommon.MessageError(this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
                // The original exception is rethrown after the error message, leaving the handling
                // to the caller.
                throw;
            }
        }

    }
}
