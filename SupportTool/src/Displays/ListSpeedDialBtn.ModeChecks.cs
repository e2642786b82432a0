/*
 * Handles the speed dial button columns of the ListSpeedDialBtn grid: it reads each terminal's
 * saved values and switches which cells can be edited when a mode, time unit or building selection
 * changes. _SavedTermValueGet builds the text for one column from two sources: the terminal's
 * stored data item, split into positional fields, and its T_SPEEDDIAL_BTN row. CheckModeSelect,
 * CheckOutputTimeModeSelect and CheckTouNoSelect each act only when the edited column is the one
 * they watch for the current button. They find that column by rewriting the button-1 header name
 * with m_BtnNo + 1. They share the grid gdBase, m_BtnNo, m_termList and the per-button, per-node
 * saved values, and change cell state through SetEnableCellData, SetDisableCellData and
 * DisableCellData. SetOutputTimeEditMode sets the hold-time cell from the unit cell and is called
 * from the option relay branch of CheckModeSelect.
 */
using DravoDex.Net.System.Data.Common;
using QuaviLin.Commons;
using QuaviLin.Entities.Setting;
using static QuaviLin.IxgConsts;
using SupportTool.ConfigFiles;
using SupportTool.Controls;
using SupportTool.Forms;
using System;
using System.Collections.Generic;
using System.Linq;
using SupportTool.Sql;
using SupportTool.Commons;
using SupportTool.Ixg.Models;
using C1.Win.C1FlexGrid;
using System.Data.SQLite;

namespace SupportTool.Displays
{
    public partial class ListSpeedDialBtn : ChildDisplay
    {
        /// <summary>
        /// Returns the saved value of one speed dial column for terminal termNo, or an empty string
        /// when this device family has no source for that column. colNameBase must be the button-1
        /// form of the header, because only those names are matched. Most values come from the
        /// termData item under dataKeyName, split into positional fields. Paging and room-call
        /// columns come from the terminal's T_SPEEDDIAL_BTN row for button speeddialBtnNum, and the
        /// device list column is read through SQL.
        /// </summary>
        private string _SavedTermValueGet(SQLiteConnection sqlConn, string termNo, TerminalDataList termData, string deviceTypeName, string colNameBase, string dataKeyName, int speeddialBtnNum)
        {
            // Positional fields of the stored button setting, which GetArrayItem picks by index
            // below; for example, index 2 feeds the TNO column.
            List<string> ssSpeedDialBtnSetArr = SSCommon.SubStringData(SSCommon.TDataListRead(termData, dataKeyName));

            // First throws when m_termList has no terminal with this number, so the terminal must
            // already be listed; its TERM_ID filters the button rows.
            M_TERM term = this.m_termList.First(x => { return x.TERM_NO_CD == termNo; });
            // Loads every button row of the terminal and keeps the one whose SPEEDDIAL_BTN_NO
            // matches. When none matches, a freshly constructed T_SPEEDDIAL_BTN is used, so the
            // database-backed cases below return its default values instead of failing.
            T_SPEEDDIAL_BTN speeddialBtn = NorveviaDbEntityLight.SelectFetchToNewInstances<T_SPEEDDIAL_BTN>(sqlConn, $"{nameof(term.TERM_ID)}={term.TERM_ID}").FirstOrDefault(x => { return x.SPEEDDIAL_BTN_NO == speeddialBtnNum; }) ?? new T_SPEEDDIAL_BTN();

            bool isIXG = false;

            // IX releases and devices that take new-IX or IXG speed dial settings share the full
            // field layout; every other device stores only the option relay fields, which start at
            // index 0.
            if (SSCommon.ChkReleaseType(MainDataList.TerminalBaseList[termNo]) == "IX" || Device.CanSpeedDialSettingNewIx(deviceTypeName) || Device.CanSpeedDialSettingIxg(deviceTypeName))
            {
                // Columns are matched by their button-1 names, and each takes its value from a
                // fixed field position or from the button row.
                switch (colNameBase)
                {
                    case "DS_SPEEDDIAL_BTN_1_TNO":
                    {
                        return SSCommon.GetArrayItem(ssSpeedDialBtnSetArr, 2);
                    }
                    case "DS_SPEEDDIAL_BTN_1_TNO_PRI":
                    {
                        // Field 0 holds the selected mode. The TNO priority is reported only when
                        // that mode is "2", the value CheckModeSelect treats as the TNO mode;
                        // otherwise it is blank.
                        if (isIXG == false)  //IX-newは従来の位置で取得
                        {
                            if (SSCommon.GetArrayItem(ssSpeedDialBtnSetArr, 0) != "2")
                            {
                                return string.Empty;
                            }
                            else
                            {
                                return SSCommon.GetArrayItem(ssSpeedDialBtnSetArr, 3);
                            }
                        }
                        else
                        {
                            return SSCommon.GetArrayItem(ssSpeedDialBtnSetArr, 3);
                        }
                    }
                    // In this layout the group call number and priority sit at fields 4 and 5,
                    // group paging at 6 and 7, and all-paging priority at 8, whatever field 0
                    // holds.
                    case "DS_SPEEDDIAL_BTN_1_GRP_GNO":
                    {
                        if (isIXG == false)  //IX-newは従来の位置で取得
                        {
                            return SSCommon.GetArrayItem(ssSpeedDialBtnSetArr, 4);
                        }
                        else
                        {
                            if (SSCommon.GetArrayItem(ssSpeedDialBtnSetArr, 0) != "1")
                            {
                                return string.Empty;
                            }
                            else
                            {
                                return SSCommon.GetArrayItem(ssSpeedDialBtnSetArr, 1);
                            }
                        }
                    }
                    case "DS_SPEEDDIAL_BTN_1_GRP_PRI":
                    {
                        if (isIXG == false)  //IX-newは従来の位置で取得
                        {
                            return SSCommon.GetArrayItem(ssSpeedDialBtnSetArr, 5);
                        }
                        else
                        {
                            if (SSCommon.GetArrayItem(ssSpeedDialBtnSetArr, 0) != "1")
                            {
                                return string.Empty;
                            }
                            else
                            {
                                return SSCommon.GetArrayItem(ssSpeedDialBtnSetArr, 3);
                            }
                        }
                    }
                    case "DS_SPEEDDIAL_BTN_1_GPA_GNO":
                    {
                        if (isIXG == false)  //IX-newは従来の位置で取得
                        {
                            return SSCommon.GetArrayItem(ssSpeedDialBtnSetArr, 6);
                        }
                        else
                        {
                            if (SSCommon.GetArrayItem(ssSpeedDialBtnSetArr, 0) != "3")
                            {
                                return string.Empty;
                            }
                            else
                            {
                                return SSCommon.GetArrayItem(ssSpeedDialBtnSetArr, 1);
                            }
                        }
                    }
                    case "DS_SPEEDDIAL_BTN_1_GPA_PRI":
                    {
                        if (isIXG == false)  //IX-newは従来の位置で取得
                        {
                            return SSCommon.GetArrayItem(ssSpeedDialBtnSetArr, 7);
                        }
                        else
                        {
                            if (SSCommon.GetArrayItem(ssSpeedDialBtnSetArr, 0) != "3")
                            {
                                return string.Empty;
                            }
                            else
                            {
                                return SSCommon.GetArrayItem(ssSpeedDialBtnSetArr, 3);
                            }
                        }
                    }
                    case "DS_SPEEDDIAL_BTN_1_APA_PRI":
                    {
                        if (isIXG == false)  //IX-newは従来の位置で取得
                        {
                            return SSCommon.GetArrayItem(ssSpeedDialBtnSetArr, 8);
                        }
                        else
                        {
                            if (SSCommon.GetArrayItem(ssSpeedDialBtnSetArr, 0) != "4")
                            {
                                return string.Empty;
                            }
                            else
                            {
                                return SSCommon.GetArrayItem(ssSpeedDialBtnSetArr, 3);
                            }
                        }
                    }

                    // Message paging fields are 9, 10, 12 and 13, and the all-message paging
                    // fields are 14, 16 and 17; this method reads neither field 11 nor field 15.
                    case "DS_SPEEDDIAL_BTN_1_MPA_GNO":
                    {
                        return SSCommon.GetArrayItem(ssSpeedDialBtnSetArr, 9);
                    }
                    case "DS_SPEEDDIAL_BTN_1_MPA_NO":
                    {
                        return SSCommon.GetArrayItem(ssSpeedDialBtnSetArr, 10);
                    }
                    case "DS_SPEEDDIAL_BTN_1_MPA_PRI":
                    {
                        return SSCommon.GetArrayItem(ssSpeedDialBtnSetArr, 12);
                    }
                    case "DS_SPEEDDIAL_BTN_1_MPA_COUNT":
                    {
                        return SSCommon.GetArrayItem(ssSpeedDialBtnSetArr, 13);
                    }

                    case "DS_SPEEDDIAL_BTN_1_AMPA_NO":
                    {
                        return SSCommon.GetArrayItem(ssSpeedDialBtnSetArr, 14);
                    }
                    case "DS_SPEEDDIAL_BTN_1_AMPA_PRI":
                    {
                        return SSCommon.GetArrayItem(ssSpeedDialBtnSetArr, 16);
                    }
                    case "DS_SPEEDDIAL_BTN_1_AMPA_COUNT":
                    {
                        return SSCommon.GetArrayItem(ssSpeedDialBtnSetArr, 17);
                    }
                    case "DS_SPEEDDIAL_BTN_1_MON_TNO":
                    {
                        // Removes every "Tbl" from the field, so a stored value such as "Tbl12" is
                        // shown as "12".
                        return SSCommon.GetArrayItem(ssSpeedDialBtnSetArr, 18).Replace("Tbl", "");
                    }
                    case "DS_SPEEDDIAL_BTN_1_CAMERA":
                    {
                        return SSCommon.GetArrayItem(ssSpeedDialBtnSetArr, 19);
                    }
                    case "DS_SPEEDDIAL_BTN_1_DEVICE_LIST":
                    {
                        // Read from SQL rather than from the split fields, with the entries joined
                        // by tabs; for example, entries "A" and "B" give "A\tB".
                        return string.Join("\t", SQLCommon.ListSingleReadByTermNo(sqlConn, termNo, dataKeyName));
                    }
                    case "DS_SPEEDDIAL_BTN_1_OPT_SEL":
                    {
                        // OPT_SEL and OPT_TIME both come from field 20: one converter returns its
                        // unit and the other its numeric value.
                        return NewixDbTerminalDataListConverter.TimeValueToUnit(SSCommon.GetArrayItem(ssSpeedDialBtnSetArr, 20));
                    }
                    case "DS_SPEEDDIAL_BTN_1_OPT_TIME":
                    {
                        return NewixDbTerminalDataListConverter.TimeValueToValue(SSCommon.GetArrayItem(ssSpeedDialBtnSetArr, 20));
                    }
                    case "DS_SPEEDDIAL_BTN_1_OPT_SECURE":
                    {
                        return SSCommon.GetArrayItem(ssSpeedDialBtnSetArr, 21);
                    }
                    case "DS_SPEEDDIAL_BTN_1_OPT_KEY":
                    {
                        return SSCommon.GetArrayItem(ssSpeedDialBtnSetArr, 22);
                    }
                    // From here on, values come from the T_SPEEDDIAL_BTN row loaded above instead
                    // of from the split fields.
                    case "DS_SPEEDDIAL_BTN_1_ROOM_CALL_PRI":
                    {
                        return speeddialBtn.CALL_ROOM_PRIORITY;
                    }
                    case "DS_SPEEDDIAL_BTN_1_APA_PAGING_TYPE":
                    {
                        // With no saved row, this is the paging kind of a new T_SPEEDDIAL_BTN,
                        // turned into text.
                        return speeddialBtn.ALL_PAGING_KBN.ToString();
                    }
                    case "DS_SPEEDDIAL_BTN_1_TPA_SEL":
                    {
                        // A building id equal to that of a new T_SPEEDDIAL_BTN counts as not
                        // selected and is shown blank; this also covers a button with no saved
                        // row.
                        if (speeddialBtn.TOU_PAGING_TOU_ID == new T_SPEEDDIAL_BTN().TOU_PAGING_TOU_ID)
                        {
                            return string.Empty;
                        }
                        return speeddialBtn.TOU_PAGING_TOU_ID.ToString();
                    }
                    case "DS_SPEEDDIAL_BTN_1_BUILDING_PAGING":
                    {
                        return speeddialBtn.TOU_PAGING_PRIORITY;
                    }
                    case "DS_SPEEDDIAL_BTN_1_TPA_PAGING_TYPE":
                    {
                        return speeddialBtn.TOU_PAGING_KBN.ToString();
                    }
                    case "DS_SPEEDDIAL_BTN_1_TMPA_SEL":
                    {
                        // Same default check as TPA_SEL, applied to the message paging building.
                        if (speeddialBtn.TOU_MESSAGE_PAGING_TOU_ID == new T_SPEEDDIAL_BTN().TOU_MESSAGE_PAGING_TOU_ID)
                        {
                            return string.Empty;
                        }
                        return speeddialBtn.TOU_MESSAGE_PAGING_TOU_ID.ToString();
                    }
                    case "DS_SPEEDDIAL_BTN_1_TMPA_NO":
                    {
                        return speeddialBtn.TOU_MESSAGE_PAGING_SOUND_NO;
                    }
                    case "DS_SPEEDDIAL_BTN_1_TMPA_PRI":
                    {
                        return speeddialBtn.TOU_MESSAGE_PAGING_PRIORITY;
                    }
                    case "DS_SPEEDDIAL_BTN_1_TMPA_COUNT":
                    {
                        return  speeddialBtn.TOU_MESSAGE_PAGING_RING_COUNT;
                    }
                }
            }
            else
            {
                // Outside the IX family only the device list and option relay fields exist: the
                // time value is at field 0, and the secure and key fields are at 1 and 2.
                switch (colNameBase)
                {
                    case "DS_SPEEDDIAL_BTN_1_DEVICE_LIST":
                    {
                        return string.Join("\t", SQLCommon.ListSingleReadByTermNo(sqlConn, termNo, dataKeyName));
                    }
                    case "DS_SPEEDDIAL_BTN_1_OPT_SEL":
                    {
                        return NewixDbTerminalDataListConverter.TimeValueToUnit(SSCommon.GetArrayItem(ssSpeedDialBtnSetArr, 0));
                    }
                    case "DS_SPEEDDIAL_BTN_1_OPT_TIME":
                    {
                        return NewixDbTerminalDataListConverter.TimeValueToValue(SSCommon.GetArrayItem(ssSpeedDialBtnSetArr, 0));
                    }
                    case "DS_SPEEDDIAL_BTN_1_OPT_SECURE":
                    {
                        return SSCommon.GetArrayItem(ssSpeedDialBtnSetArr, 1);
                    }
                    case "DS_SPEEDDIAL_BTN_1_OPT_KEY":
                    {
                        return SSCommon.GetArrayItem(ssSpeedDialBtnSetArr, 2);
                    }
                }
            }

            // Reached for any column that the chosen switch does not match.
            return string.Empty;
        }

        /// <summary>
        /// Reacts to a change in the current button's mode cell by enabling the selected mode's
        /// cells and calling DisableCellData for every other entry of m_FuncSelect. Edits to any
        /// other column are ignored. Errors are reported through SSCommon.MessageError and are not
        /// rethrown.
        /// </summary>
        private void CheckModeSelect(SQLiteConnection SqlConn, int intRow, int intCol)
        {
            try
            {
                // モードが変更されると、連動して機器リストの入力規制を行う
                string ModeSel = string.Empty;         // モード（呼出先選択）
                string strNo1 = "1";
                // m_BtnNo is zero-based, so button index 2 turns "DS_SPEEDDIAL_BTN_1_MODE" into
                // "DS_SPEEDDIAL_BTN_3_MODE". Replace changes every "1", and the template holds
                // only one.
                string strNo2 = SSCommon.TryParseString(m_BtnNo + 1);
                string strModeNameHeader = "DS_SPEEDDIAL_BTN_1_MODE".Replace(strNo1, strNo2);
                // Node number of the edited row, used as the key into MainDataList and into the
                // per-node saved values.
                string strNodeNo = SSCommon.TryParseString(gdBase.GetData(intRow, "BI_NODE_NO"));

                // Only edits to this button's mode column are handled; any other column leaves the
                // grid unchanged.
                if (intCol == gdBase.Cols[strModeNameHeader].Index)
                {
                    string deviceTypeCode = SSCommon.TBDataListRead(MainDataList.TerminalBaseList[strNodeNo], "BI_DEVICE_TYPE");
                    // Through the Device checks below, the device type name decides whether a
                    // mode's cells may be enabled at all.
                    string deviceTypeName = MainDataList.DeviceTypes[deviceTypeCode].KeyName;
                    var term = m_termList.FirstOrDefault(x => { return x.TERM_NO_CD == strNodeNo; });

                    // Selected mode as text; both the cases below and the m_FuncSelect entries are
                    // compared with it as strings.
                    ModeSel = SSCommon.TryParseString(gdBase.GetData(intRow, intCol));

                    // Visits each mode in m_FuncSelect once. The continue statements inside the
                    // switch move on to the next mode, so the matching mode never reaches
                    // DisableCellData.
                    foreach (object exclusion in m_FuncSelect)
                    {
                        if ((string)exclusion == ModeSel)
                        {
                            switch (ModeSel)
                            {
                                // Mode "0" enables no cells, while the loop still disables every
                                // other mode.
                                case "0":
                                {
                                    continue;
                                }
                                case "1":
                                {
                                    //グループ呼出の場合
                                    SetEnableCellData(SqlConn, m_BtnNo, intRow, "DS_SPEEDDIAL_BTN_1_GRP_GNO", "DS_SPEEDDIAL_BTN_1_GRP_SEL", false);
                                    // The group number cell and its select column are enabled
                                    // together, then the priority cell alone; each call passes the
                                    // button-1 template name together with m_BtnNo.
                                    SetEnableCellData(SqlConn, m_BtnNo, intRow, "DS_SPEEDDIAL_BTN_1_GRP_PRI", null, false);
                                    continue;
                                }
                                case "2":
                                {
                                    //個別呼出の場合
                                    SetEnableCellData(SqlConn, m_BtnNo, intRow, "DS_SPEEDDIAL_BTN_1_TNO", "DS_SPEEDDIAL_BTN_1_TNO_SEL", false);
                                    SetEnableCellData(SqlConn, m_BtnNo, intRow, "DS_SPEEDDIAL_BTN_1_TNO_PRI", null, false);
                                    continue;
                                }
                                case FUNC_ROOMCALL:
                                {
                                    // 部屋呼出アドレス帳登録対応

                                    //子機は部屋呼出しボタンを使用できない
                                    if (!Device.CanSpeedDialCallRoom(deviceTypeName)) continue;

                                    // DBAddressBookDataRead fills this dictionary through ref; its
                                    // keys are terminal numbers, which are checked against
                                    // m_termList below.
                                    Dictionary<string, List<string>> dicAddressBook = new Dictionary<string, List<string>>();
                                    SSCommon.DBAddressBookDataRead(SqlConn, term.TERM_NO_CD, ref dicAddressBook);

                                    // Terminals that appear in this terminal's address book and
                                    // whose device kind can be called by a room speed dial button.
                                    var trmExistAddressBook = m_termList.Where(x => { return dicAddressBook.ContainsKey(x.TERM_NO_CD) && Device.CanCalledByRoomSpeedDialBtn(Device.EnumToTypeName((EDeviceKbn?)x.TERM_KBN)); });
                                    bool existMobileCall = NorveviaDbEntityLight.SelectFetchToNewInstances<T_MOBILE_CALL>(SqlConn).Any(x => { return x.TERM_ID == term.TERM_ID; });

                                    // The room call button cell opens when either source exists,
                                    // while the priority cell below opens whenever the device can
                                    // make room calls.
                                    if (trmExistAddressBook.Any() | existMobileCall)
                                    {
                                        //アドレス帳に機器が登録されている場合は編集可能とする
                                        SetEnableCellData(SqlConn, m_BtnNo, intRow, "DS_SPEEDDIAL_BTN_1_ROOM_CALL_BTN", null, false);
                                    }

                                    SetEnableCellData(SqlConn, m_BtnNo, intRow, "DS_SPEEDDIAL_BTN_1_ROOM_CALL_PRI", null, false);
                                    continue;
                                }
                                case "3":
                                {
                                    //グループ一斉の場合
                                    if (!Device.CanSpeedDialGroupPaging(deviceTypeName))
                                        continue;

                                    // Group paging uses CanSpeedDialGroupPaging, the same check as
                                    // group message paging in mode "5".
                                    SetEnableCellData(SqlConn, m_BtnNo, intRow, "DS_SPEEDDIAL_BTN_1_GPA_GNO", "DS_SPEEDDIAL_BTN_1_GPA_SEL", false);
                                    SetEnableCellData(SqlConn, m_BtnNo, intRow, "DS_SPEEDDIAL_BTN_1_GPA_PRI", null, false);
                                    continue;
                                }
                                case FUNC_BUILDINGPAGING:
                                {
                                    //棟一斉の場合
                                    if (!Device.CanSpeedDialBuildPaging(deviceTypeName))
                                        continue;

                                    // Building paging enables the building select, priority and
                                    // paging type cells; there is no separate select column.
                                    SetEnableCellData(SqlConn, m_BtnNo, intRow, "DS_SPEEDDIAL_BTN_1_TPA_SEL", null, false);
                                    SetEnableCellData(SqlConn, m_BtnNo, intRow, "DS_SPEEDDIAL_BTN_1_BUILDING_PAGING", null, false);
                                    SetEnableCellData(SqlConn, m_BtnNo, intRow, "DS_SPEEDDIAL_BTN_1_TPA_PAGING_TYPE", null, false);
                                    continue;
                                }
                                case "4":
                                {
                                    //一斉放送の場合
                                    if (!Device.CanSpeedDialAllPaging(deviceTypeName))
                                        continue;

                                    SetEnableCellData(SqlConn, m_BtnNo, intRow, "DS_SPEEDDIAL_BTN_1_APA_PRI", null, false);
                                    SetEnableCellData(SqlConn, m_BtnNo, intRow, "DS_SPEEDDIAL_BTN_1_APA_PAGING_TYPE", null, false);
                                    continue;
                                }
                                case "5":
                                {
                                    //グループメッセージ一斉の場合
                                    if (!Device.CanSpeedDialGroupPaging(deviceTypeName))
                                        continue;

                                    SetEnableCellData(SqlConn, m_BtnNo, intRow, "DS_SPEEDDIAL_BTN_1_MPA_GNO", "DS_SPEEDDIAL_BTN_1_MPA_SEL", false);
                                    // The message number cell passes the per-button, per-node
                                    // entry of m_1st_gmp_file as its last argument, where the
                                    // other calls pass false.
                                    SetEnableCellData(SqlConn, m_BtnNo, intRow, "DS_SPEEDDIAL_BTN_1_MPA_NO", null, m_1st_gmp_file[m_BtnNo][strNodeNo]);
                                    SetEnableCellData(SqlConn, m_BtnNo, intRow, "DS_SPEEDDIAL_BTN_1_MPA_PRI", null, false);
                                    SetEnableCellData(SqlConn, m_BtnNo, intRow, "DS_SPEEDDIAL_BTN_1_MPA_COUNT", null, false);
                                    continue;
                                }
                                case FUNC_BUILDINGMESSAGEPAGING:
                                {
                                    //棟メッセージ一斉の場合
                                    if (!Device.CanSpeedDialBuildPaging(deviceTypeName))
                                        continue;

                                    SetEnableCellData(SqlConn, m_BtnNo, intRow, "DS_SPEEDDIAL_BTN_1_TMPA_SEL", null, false);
                                    // Building message paging follows the same pattern and takes
                                    // its number cell argument from m_1st_tmp_file.
                                    SetEnableCellData(SqlConn, m_BtnNo, intRow, "DS_SPEEDDIAL_BTN_1_TMPA_NO", null, m_1st_tmp_file[m_BtnNo][strNodeNo]);
                                    SetEnableCellData(SqlConn, m_BtnNo, intRow, "DS_SPEEDDIAL_BTN_1_TMPA_PRI", null, false);
                                    SetEnableCellData(SqlConn, m_BtnNo, intRow, "DS_SPEEDDIAL_BTN_1_TMPA_COUNT", null, false);
                                    continue;
                                }
                                case "6":
                                {
                                    //メッセージ一斉放送の場合
                                    if (!Device.CanSpeedDialAllPaging(deviceTypeName))
                                        continue;

                                    // All-message paging has no group or building select; only its
                                    // number, priority and count cells are enabled.
                                    SetEnableCellData(SqlConn, m_BtnNo, intRow, "DS_SPEEDDIAL_BTN_1_AMPA_NO", null, m_1st_amp_file[m_BtnNo][strNodeNo]);
                                    SetEnableCellData(SqlConn, m_BtnNo, intRow, "DS_SPEEDDIAL_BTN_1_AMPA_PRI", null, false);
                                    SetEnableCellData(SqlConn, m_BtnNo, intRow, "DS_SPEEDDIAL_BTN_1_AMPA_COUNT", null, false);
                                    continue;
                                }
                                case "7":
                                {
                                    //モニタの場合
                                    if (!Device.CanSpeedDialMonitoring(deviceTypeName))
                                        continue;

                                    SetEnableCellData(SqlConn, m_BtnNo, intRow, "DS_SPEEDDIAL_BTN_1_MON_TNO", "DS_SPEEDDIAL_BTN_1_MON_SEL", false);
                                    continue;
                                }
                                case "8":
                                {
                                    // Network camera mode enables the camera cell and its select
                                    // column, but only for devices allowed camera monitoring.
                                    if (!Device.CanSpeedDialNetworkCameraMonitoring(deviceTypeName))
                                        continue;

                                    SetEnableCellData(SqlConn, m_BtnNo, intRow, "DS_SPEEDDIAL_BTN_1_CAMERA", "DS_SPEEDDIAL_BTN_1_CAMERA_SEL", false);
                                    continue;
                                }
                                // Option relay enables the relay count, unit, secure and key
                                // cells. SetOutputTimeEditMode runs after the unit cell is handled
                                // and reads that cell's current value to decide the time cell.
                                case FUNC_OPTIONRELAY:
                                {
                                    //オプションリレーの場合は、リレー数のプルダウンで、「時間保持」以外の選択肢を選んだ場合は入力規制を行う
                                    //リレー数
                                    SetEnableCellData(SqlConn, m_BtnNo, intRow, "DS_SPEEDDIAL_BTN_1_DEVICE_LIST_SEL", null, m_1st_opt_cnt[m_BtnNo][strNodeNo]);

                                    //保持時間
                                    SetEnableCellData(SqlConn, m_BtnNo, intRow, "DS_SPEEDDIAL_BTN_1_OPT_SEL", null, m_1st_opt_unit[m_BtnNo][strNodeNo]);
                                    //保持時間入力可否
                                    SetOutputTimeEditMode(SqlConn, m_BtnNo, intRow);

                                    //セキュア
                                    SetEnableCellData(SqlConn, m_BtnNo, intRow, "DS_SPEEDDIAL_BTN_1_OPT_SECURE", null, m_1st_opt_seq[m_BtnNo][strNodeNo]);

                                    //解錠キー
                                    SetEnableCellData(SqlConn, m_BtnNo, intRow, "DS_SPEEDDIAL_BTN_1_OPT_KEY", null, false);
                                    continue;
                                }
                            }
                        }
                        else
                        {
                            // Entries of m_FuncSelect are cast to string, so each must be a
                            // string; a failed cast is caught by the handler below.
                            DisableCellData((string)exclusion, m_BtnNo, intRow);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Reports the exception with the class and method name; this method does not undo
                // any cell changes made before the failure.
                SSCommon.MessageError(this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
            }
        }
        /// <summary>
        /// Reacts to a change in the current button's OPT_SEL cell. Value "0" locks the OPT_TIME
        /// cell, and any other value reopens that cell only if it is currently shown as uneditable.
        /// Other columns are ignored, and errors are reported but not rethrown.
        /// </summary>
        private void CheckOutputTimeModeSelect(SQLiteConnection SqlConn, int intRow, int intCol)
        {
            try
            {
                // モードが変更されると、連動して機器リストの入力規制を行う
                _ = string.Empty;         // モード（呼出先選択）
                string strNo1 = "1";
                string strNo2 = SSCommon.TryParseString(m_BtnNo + 1);
                string strModeNameHeader = "DS_SPEEDDIAL_BTN_1_OPT_SEL".Replace(strNo1, strNo2);
                string strNodeNo = SSCommon.TryParseString(gdBase.GetData(intRow, "BI_NODE_NO"));

                if (intCol == gdBase.Cols[strModeNameHeader].Index)
                {
                    string optSel = SSCommon.TryParseString(gdBase.GetData(intRow, intCol));
                    if (optSel == "0")
                    {
                        // 時
                        SetDisableCellData(m_BtnNo, intRow, "DS_SPEEDDIAL_BTN_1_OPT_TIME", null);
                    }
                    else
                    {
                        // 時間設定有効の場合
                        string strTimeModeNameHeader = "DS_SPEEDDIAL_BTN_1_OPT_TIME".Replace(strNo1, strNo2);
                        // Because of the back color check, SetEnableCellData is not called again
                        // for a time cell that is already open or being edited.
                        if (gdBase.GetCellRange(intRow, gdBase.Cols[strTimeModeNameHeader].Index).StyleNew.BackColor == SSConst.m_ColorUnEditable)
                        {
                            SetEnableCellData(SqlConn, m_BtnNo, intRow, "DS_SPEEDDIAL_BTN_1_OPT_TIME", null, m_1st_opt_time[m_BtnNo][strNodeNo]);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
            }
        }
        /// <summary>
        /// Reacts to a change of the building selected for building paging on the current button by
        /// setting the state of the paging type cell. It returns early for other columns and for
        /// device types where CanPagingType is false. Unlike the other handlers it has no
        /// try/catch, so exceptions reach the caller.
        /// </summary>
        private void CheckTouNoSelect(SQLiteConnection SqlConn, int intRow, int intCol)
        {
            string strNo2 = SSCommon.TryParseString(m_BtnNo + 1);
            // Built from m_BtnNo + 1 as in CheckModeSelect, so button index 0 keeps
            // "DS_SPEEDDIAL_BTN_1_TPA_SEL".
            string touPagingSelHeader = "DS_SPEEDDIAL_BTN_1_TPA_SEL".Replace("1", strNo2);
            string strNodeNo = SSCommon.TryParseString(gdBase.GetData(intRow, "BI_NODE_NO"));
            // int.Parse is applied to this value below, so it must be a numeric device kind code.
            string deviceType = SSCommon.TBDataListRead(MainDataList.TerminalBaseList[strNodeNo], "BI_DEVICE_TYPE");

            if (intCol != gdBase.Cols[touPagingSelHeader].Index)
                return;

            if (!Device.CanPagingType((EDeviceKbn)int.Parse(deviceType)))
                return;

            string strTouPagingTypeHeader = "DS_SPEEDDIAL_BTN_1_TPA_PAGING_TYPE".Replace("1", strNo2);

            // First throws if the row's node is not in m_termList.
            var term = m_termList.First(x => { return x.TERM_NO_CD == strNodeNo; });

            CellRange cTouPagingType = gdBase.GetCellRange(intRow, gdBase.Cols[strTouPagingTypeHeader].Index);

            object selectedTou = gdBase.GetData(intRow, touPagingSelHeader);
            if (selectedTou != null)
            {
                // When more than 500 T_TOU_PAGING rows of this terminal carry the selected
                // building id, the paging type is forced: the cell turns uneditable and its value
                // is set to EPagingType.Normal. The selected value is unboxed as an int, so the
                // select cell must hold an int.
                if (NorveviaDbEntityLight.SelectFetchToNewInstances<T_TOU_PAGING>(SqlConn, $"{nameof(term.TERM_ID)}={term.TERM_ID}")
                    .Count(x => x.TOU_ID == (int)selectedTou) > 500)
                {
                    cTouPagingType.StyleNew.BackColor = SSConst.m_ColorUnEditable;
                    gdBase.SetData(intRow, gdBase.Cols[strTouPagingTypeHeader].Index, EPagingType.Normal);
                    return;
                }
            }

            // Saved paging kind of this button, or the T_SPEEDDIAL_BTN default when no row exists;
            // m_BtnNo + 1 matches the one-based SPEEDDIAL_BTN_NO.
            int kind = (NorveviaDbEntityLight.SelectFetchToNewInstances<T_SPEEDDIAL_BTN>(SqlConn, $"{nameof(term.TERM_ID)}={term.TERM_ID}").FirstOrDefault(x => { return x.SPEEDDIAL_BTN_NO == m_BtnNo + 1; }) ?? new T_SPEEDDIAL_BTN()).TOU_PAGING_KBN;
            object typeSelected = gdBase.GetData(intRow, strTouPagingTypeHeader);
            // A type that differs from the saved one gets the editing color, and a cell already
            // shown in that color keeps it, even after switching back to the saved value. Only an
            // unchanged cell that was never edited gets the editable color; for example, saved 0
            // and selected 1 gives the editing color. typeSelected must also hold an int.
            cTouPagingType.StyleNew.BackColor = kind != (int)typeSelected || cTouPagingType.StyleDisplay.BackColor == SSConst.m_ColorEditing ? SSConst.m_ColorEditing : SSConst.m_ColorEditable;
        }

        /// <summary>
        /// Sets the OPT_TIME cell of button intCnt in row intRowCnt from that button's OPT_SEL
        /// value: "0" disables it, and any other value enables it with the saved per-node time from
        /// m_1st_opt_time. Unlike the Check handlers it rethrows after reporting, so when
        /// CheckModeSelect calls it, the exception also reaches that method's catch and is reported
        /// a second time.
        /// </summary>
        private void SetOutputTimeEditMode(SQLiteConnection SqlConn, int intCnt, int intRowCnt)
        {
            try
            {
                _ = string.Empty;
                // intCnt is zero-based; for example, 1 selects the "DS_SPEEDDIAL_BTN_2_OPT_SEL"
                // column.
                string strNo2 = SSCommon.TryParseString(intCnt + 1);
                string strNo2HeadName = "DS_SPEEDDIAL_BTN_1_OPT_SEL".Replace("1", strNo2);
                string strNodeNo = SSCommon.TryParseString(gdBase.GetData(intRowCnt, "BI_NODE_NO"));

                // モードが変更されると、連動して機器リストの入力規制を行う
                if (SSCommon.TryParseString(gdBase.GetData(intRowCnt, gdBase.Cols[strNo2HeadName].Index)) == "0")
                {
                    // 時
                    SetDisableCellData(intCnt, intRowCnt, "DS_SPEEDDIAL_BTN_1_OPT_TIME", null);
                }
                else
                {
                    // 分秒
                    SetEnableCellData(SqlConn, intCnt, intRowCnt, "DS_SPEEDDIAL_BTN_1_OPT_TIME", null, m_1st_opt_time[m_BtnNo][strNodeNo]);
                }
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
                throw;
            }
        }
    }
}
