/*
 * Handles clicks on the speed-dial grid and saves its edited rows to SQLite for one speed-dial
 * button at a time, chosen by m_BtnNo. The click handler and the save routine both key their work
 * on m_BtnNo and on the terminal number in the row's BI_NODE_NO cell. Saving loads the existing
 * T_SPEEDDIAL_BTN rows once. It then builds one replacement record per visible edited row from the
 * row's mode, and hands the old and new records to OldNewUpdate inside a transaction for each row.
 * Dispose and InitializeComponent set up and tear down the grid and the label.
 */
#pragma warning disable CA1050
using C1.Win.C1FlexGrid;
using DravoDex.Net.System.Data.Common;
using QuaviLin.Commons;
using QuaviLin.Entities.Setting;
using SupportTool.Commons;
using SupportTool.ConfigFiles;
using SupportTool.Sql;
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace SupportTool.Displays
{
    public partial class ListSpeedDialBtn : SupportTool.Forms.ChildDisplay
    {
        /// <summary>
        /// Members take the values 0 to 3 in declaration order, because only the first is given an
        /// explicit value.
        /// </summary>
        private enum SelectKind
        {
            SelectTerminal = 0,
            SelectGroup,
            SelectCamera,
            SelectDevice
        };

        /// <summary>
        /// Resets the m_1st_opt_cnt flag for the current button and the clicked terminal when a
        /// device-list selection cell is clicked next to a cell being edited. Every other click
        /// returns without changes.
        /// </summary>
        private void gdBase_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                C1.Win.C1FlexGrid.HitTestInfo ht = gdBase.HitTest(e.X, e.Y);

                // HitTest reports -1 for the row or column when the point falls outside the cells,
                // so such clicks do nothing.
                if (ht.Row == -1 || ht.Column == -1)
                {
                    return;
                }

                // Rows below Rows.Fixed are header rows (five of them, as set in
                // InitializeComponent), so clicks there carry no terminal data.
                if (ht.Row < gdBase.Rows.Fixed)
                {
                    return;
                }

                if (string.IsNullOrEmpty(gdBase.Cols[ht.Column].Name))
                {
                    return;
                }

                // The location column can be clicked, but it never triggers the flag reset.
                if (gdBase.Cols[ht.Column].Name.Equals("BI_LOCATION"))
                {
                    return;
                }

                // The terminal number taken from this row is the inner key of m_1st_opt_cnt below.
                string termNoRow = SSCommon.TryParseString(gdBase.GetData(ht.Row, "BI_NODE_NO"));
                // Matches the device-list selection column of any of buttons 1 to 50. The flag
                // that is cleared, however, is always the one for the current m_BtnNo, not the
                // button number in the clicked column's name.
                if (gdBase.Cols[ht.Column].Name.Equals("DS_SPEEDDIAL_BTN_1_DEVICE_LIST_SEL") ||
                    gdBase.Cols[ht.Column].Name.Equals("DS_SPEEDDIAL_BTN_2_DEVICE_LIST_SEL") ||
                    gdBase.Cols[ht.Column].Name.Equals("DS_SPEEDDIAL_BTN_3_DEVICE_LIST_SEL") ||
                    gdBase.Cols[ht.Column].Name.Equals("DS_SPEEDDIAL_BTN_4_DEVICE_LIST_SEL") ||
                    gdBase.Cols[ht.Column].Name.Equals("DS_SPEEDDIAL_BTN_5_DEVICE_LIST_SEL") ||
                    gdBase.Cols[ht.Column].Name.Equals("DS_SPEEDDIAL_BTN_6_DEVICE_LIST_SEL") ||
                    gdBase.Cols[ht.Column].Name.Equals("DS_SPEEDDIAL_BTN_7_DEVICE_LIST_SEL") ||
                    gdBase.Cols[ht.Column].Name.Equals("DS_SPEEDDIAL_BTN_8_DEVICE_LIST_SEL") ||
                    gdBase.Cols[ht.Column].Name.Equals("DS_SPEEDDIAL_BTN_9_DEVICE_LIST_SEL") ||
                    gdBase.Cols[ht.Column].Name.Equals("DS_SPEEDDIAL_BTN_10_DEVICE_LIST_SEL") ||
                    gdBase.Cols[ht.Column].Name.Equals("DS_SPEEDDIAL_BTN_11_DEVICE_LIST_SEL") ||
                    gdBase.Cols[ht.Column].Name.Equals("DS_SPEEDDIAL_BTN_12_DEVICE_LIST_SEL") ||
                    gdBase.Cols[ht.Column].Name.Equals("DS_SPEEDDIAL_BTN_13_DEVICE_LIST_SEL") ||
                    gdBase.Cols[ht.Column].Name.Equals("DS_SPEEDDIAL_BTN_14_DEVICE_LIST_SEL") ||
                    gdBase.Cols[ht.Column].Name.Equals("DS_SPEEDDIAL_BTN_15_DEVICE_LIST_SEL") ||
                    gdBase.Cols[ht.Column].Name.Equals("DS_SPEEDDIAL_BTN_16_DEVICE_LIST_SEL") ||
                    gdBase.Cols[ht.Column].Name.Equals("DS_SPEEDDIAL_BTN_17_DEVICE_LIST_SEL") ||
                    gdBase.Cols[ht.Column].Name.Equals("DS_SPEEDDIAL_BTN_18_DEVICE_LIST_SEL") ||
                    gdBase.Cols[ht.Column].Name.Equals("DS_SPEEDDIAL_BTN_19_DEVICE_LIST_SEL") ||
                    gdBase.Cols[ht.Column].Name.Equals("DS_SPEEDDIAL_BTN_20_DEVICE_LIST_SEL") ||
                    gdBase.Cols[ht.Column].Name.Equals("DS_SPEEDDIAL_BTN_21_DEVICE_LIST_SEL") ||
                    gdBase.Cols[ht.Column].Name.Equals("DS_SPEEDDIAL_BTN_22_DEVICE_LIST_SEL") ||
                    gdBase.Cols[ht.Column].Name.Equals("DS_SPEEDDIAL_BTN_23_DEVICE_LIST_SEL") ||
                    gdBase.Cols[ht.Column].Name.Equals("DS_SPEEDDIAL_BTN_24_DEVICE_LIST_SEL") ||
                    gdBase.Cols[ht.Column].Name.Equals("DS_SPEEDDIAL_BTN_25_DEVICE_LIST_SEL") ||
                    gdBase.Cols[ht.Column].Name.Equals("DS_SPEEDDIAL_BTN_26_DEVICE_LIST_SEL") ||
                    gdBase.Cols[ht.Column].Name.Equals("DS_SPEEDDIAL_BTN_27_DEVICE_LIST_SEL") ||
                    gdBase.Cols[ht.Column].Name.Equals("DS_SPEEDDIAL_BTN_28_DEVICE_LIST_SEL") ||
                    gdBase.Cols[ht.Column].Name.Equals("DS_SPEEDDIAL_BTN_29_DEVICE_LIST_SEL") ||
                    gdBase.Cols[ht.Column].Name.Equals("DS_SPEEDDIAL_BTN_30_DEVICE_LIST_SEL") ||
                    gdBase.Cols[ht.Column].Name.Equals("DS_SPEEDDIAL_BTN_31_DEVICE_LIST_SEL") ||
                    gdBase.Cols[ht.Column].Name.Equals("DS_SPEEDDIAL_BTN_32_DEVICE_LIST_SEL") ||
                    gdBase.Cols[ht.Column].Name.Equals("DS_SPEEDDIAL_BTN_33_DEVICE_LIST_SEL") ||
                    gdBase.Cols[ht.Column].Name.Equals("DS_SPEEDDIAL_BTN_34_DEVICE_LIST_SEL") ||
                    gdBase.Cols[ht.Column].Name.Equals("DS_SPEEDDIAL_BTN_35_DEVICE_LIST_SEL") ||
                    gdBase.Cols[ht.Column].Name.Equals("DS_SPEEDDIAL_BTN_36_DEVICE_LIST_SEL") ||
                    gdBase.Cols[ht.Column].Name.Equals("DS_SPEEDDIAL_BTN_37_DEVICE_LIST_SEL") ||
                    gdBase.Cols[ht.Column].Name.Equals("DS_SPEEDDIAL_BTN_38_DEVICE_LIST_SEL") ||
                    gdBase.Cols[ht.Column].Name.Equals("DS_SPEEDDIAL_BTN_39_DEVICE_LIST_SEL") ||
                    gdBase.Cols[ht.Column].Name.Equals("DS_SPEEDDIAL_BTN_40_DEVICE_LIST_SEL") ||
                    gdBase.Cols[ht.Column].Name.Equals("DS_SPEEDDIAL_BTN_41_DEVICE_LIST_SEL") ||
                    gdBase.Cols[ht.Column].Name.Equals("DS_SPEEDDIAL_BTN_42_DEVICE_LIST_SEL") ||
                    gdBase.Cols[ht.Column].Name.Equals("DS_SPEEDDIAL_BTN_43_DEVICE_LIST_SEL") ||
                    gdBase.Cols[ht.Column].Name.Equals("DS_SPEEDDIAL_BTN_44_DEVICE_LIST_SEL") ||
                    gdBase.Cols[ht.Column].Name.Equals("DS_SPEEDDIAL_BTN_45_DEVICE_LIST_SEL") ||
                    gdBase.Cols[ht.Column].Name.Equals("DS_SPEEDDIAL_BTN_46_DEVICE_LIST_SEL") ||
                    gdBase.Cols[ht.Column].Name.Equals("DS_SPEEDDIAL_BTN_47_DEVICE_LIST_SEL") ||
                    gdBase.Cols[ht.Column].Name.Equals("DS_SPEEDDIAL_BTN_48_DEVICE_LIST_SEL") ||
                    gdBase.Cols[ht.Column].Name.Equals("DS_SPEEDDIAL_BTN_49_DEVICE_LIST_SEL") ||
                    gdBase.Cols[ht.Column].Name.Equals("DS_SPEEDDIAL_BTN_50_DEVICE_LIST_SEL"))
                {

                    // Looks at the cell one column to the left. The flag is cleared only when that
                    // cell's style back color equals SSConst.m_ColorEditing.
                    if (gdBase.GetCellRange(ht.Row, ht.Column - 1).StyleNew.BackColor == SSConst.m_ColorEditing)
                    {
                        this.m_1st_opt_cnt[m_BtnNo][termNoRow] = false;
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are reported and not rethrown, so a failing click leaves the grid
                // usable.
                SSCommon.MessageError(GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// Writes the current button's settings for every visible row flagged EDIT_ROW whose device
        /// type allows speed-dial setting. The caller supplies an open connection. Any exception is
        /// reported and then rethrown, so the caller learns that saving stopped partway.
        /// </summary>
        public void IsSaveSpeedBtnIxg(SQLiteConnection SqlConn)
        {
            try
            {
                // All stored speed-dial records are read once before the loop. Each row then
                // filters them by terminal and button instead of querying again.
                List<T_SPEEDDIAL_BTN> oldSpeedBtnList = SqlConn.SelectFetchToNewInstances<T_SPEEDDIAL_BTN>();

                for (int r = gdBase.Rows.Fixed; r < gdBase.Rows.Count; r++)
                {
                    // Hidden rows are skipped even when their EDIT_ROW flag is set.
                    if (gdBase.Rows[r].Visible)
                    {
                        if (SSCommon.TryParseBoolean(gdBase.GetData(r, "EDIT_ROW")))
                        {
                            string termNoRow = SSCommon.TryParseString(gdBase.GetData(r, "BI_NODE_NO"));
                            // First throws InvalidOperationException when no terminal in
                            // m_termList has this number. That exception reaches the catch below
                            // and is rethrown.
                            M_TERM termRow = m_termList.First(x => x.TERM_NO_CD == termNoRow);

                            // The terminal's TERM_KBN, turned into a string, is the key into
                            // DeviceTypes. Rows whose device type fails the speed-dial check are
                            // not written.
                            if (QuaviLin.Commons.Device.CanSpeedDialSettingIxg(MainDataList.DeviceTypes[termRow.TERM_KBN.ToString()].KeyName))
                            {
                                // Column names come from a template by replacing its "1" with the
                                // 1-based button number. For example, m_BtnNo 2 gives
                                // "DS_SPEEDDIAL_BTN_3_MODE". This works because each template here
                                // contains a single "1".
                                string item = "DS_SPEEDDIAL_BTN_1_MODE".Replace("1", SSCommon.TryParseString(m_BtnNo + 1));
                                string value = SSCommon.TryParseString(gdBase.GetData(r, item));
                                // SPEEDDIAL_BTN_NO is 1-based, hence m_BtnNo + 1. These are the
                                // stored records that the new list replaces for this terminal and
                                // button.
                                List<T_SPEEDDIAL_BTN> oldSpeedBtnReadList = oldSpeedBtnList.Where(x => x.TERM_ID == termRow.TERM_ID && x.SPEEDDIAL_BTN_NO == m_BtnNo + 1).ToList();
                                List<T_SPEEDDIAL_BTN> updateSpeedBtnList = new List<T_SPEEDDIAL_BTN>();
                                // Each recognised mode adds one record. A mode value that matches
                                // no case leaves updateSpeedBtnList empty, and it is still passed
                                // to OldNewUpdate below.
                                switch (value)
                                {
                                    case FUNC_ROOMCALL: // 居室呼出
                                        item = "DS_SPEEDDIAL_BTN_1_ROOM_CALL_TOU".Replace("1", SSCommon.TryParseString(m_BtnNo + 1));
                                        string touNo = SSCommon.TryParseString(gdBase.GetData(r, item));
                                        item = "DS_SPEEDDIAL_BTN_1_ROOM_CALL_NO".Replace("1", SSCommon.TryParseString(m_BtnNo + 1));
                                        string roomNo = SSCommon.TryParseString(gdBase.GetData(r, item));

                                        // The room is looked up by its number together with the
                                        // TOU_ID of the building found first. Either First call
                                        // throws if the grid holds a number missing from
                                        // SystemDataList.
                                        var tou = Ixg.ConfigFiles.SystemDataList.TouList.First(x => x.TOU_NO_CD == touNo);
                                        var room = Ixg.ConfigFiles.SystemDataList.RoomList.First(x => x.ROOM_NO_CD == roomNo && x.TOU_ID == tou.TOU_ID);

                                        item = "DS_SPEEDDIAL_BTN_1_ROOM_CALL_PRI".Replace("1", SSCommon.TryParseString(m_BtnNo + 1));
                                        string priority = SSCommon.TryParseString(gdBase.GetData(r, item));
                                        {
                                            var t = new T_SPEEDDIAL_BTN() { TERM_ID = termRow.TERM_ID, SPEEDDIAL_BTN_NO = m_BtnNo + 1, CALL_ROOM_ID = room.ROOM_ID, CALL_ROOM_PRIORITY = priority };
                                            updateSpeedBtnList.Add(t);
                                        }
                                        break;
                                    case FUNC_BUILDINGPAGING:
                                        item = "DS_SPEEDDIAL_BTN_1_TPA_SEL".Replace("1", SSCommon.TryParseString(m_BtnNo + 1));
                                        string touId = SSCommon.TryParseString(gdBase.GetData(r, item));
                                        item = "DS_SPEEDDIAL_BTN_1_BUILDING_PAGING".Replace("1", SSCommon.TryParseString(m_BtnNo + 1));
                                        string bldPagingPri = SSCommon.TryParseString(gdBase.GetData(r, item));
                                        item = "DS_SPEEDDIAL_BTN_1_TPA_PAGING_TYPE".Replace("1", SSCommon.TryParseString(m_BtnNo + 1));
                                        // The cast unboxes the cell value, so the cell must hold a
                                        // boxed int. Any other type throws InvalidCastException.
                                        int bldPagingKbn = (int)gdBase.GetData(r, item);
                                        {
                                            // long.Parse throws FormatException when the selection
                                            // cell is empty or not numeric.
                                            var t = new T_SPEEDDIAL_BTN() { TERM_ID = termRow.TERM_ID, SPEEDDIAL_BTN_NO = m_BtnNo + 1, TOU_PAGING_TOU_ID = long.Parse(touId), TOU_PAGING_PRIORITY = bldPagingPri, TOU_PAGING_KBN = bldPagingKbn };
                                            updateSpeedBtnList.Add(t);
                                        }
                                        break;
                                    // This mode is matched by the literal "4" rather than by a
                                    // named constant.
                                    case "4": // 全体同報入力
                                        item = "DS_SPEEDDIAL_BTN_1_APA_PAGING_TYPE".Replace("1", SSCommon.TryParseString(m_BtnNo + 1));
                                        int allPagingKbn = (int)gdBase.GetData(r, item);
                                        {
                                            var t = new T_SPEEDDIAL_BTN() { TERM_ID = termRow.TERM_ID, SPEEDDIAL_BTN_NO = m_BtnNo + 1, ALL_PAGING_KBN = allPagingKbn };
                                            updateSpeedBtnList.Add(t);
                                        }
                                        break;
                                    case FUNC_BUILDINGMESSAGEPAGING:
                                        item = "DS_SPEEDDIAL_BTN_1_TMPA_SEL".Replace("1", SSCommon.TryParseString(m_BtnNo + 1));
                                        string bldMsgPagingTouId = SSCommon.TryParseString(gdBase.GetData(r, item));

                                        // The terminal's stored settings are loaded only for their
                                        // UserSounds, which the sound conversion below needs.
                                        TerminalDataList term = new TerminalDataList();
                                        SSCommon.SettingDataInit(ref term);
                                        SSCommon.IsDBDataMinimumRead(SqlConn, termNoRow, ref term, "DS_SPEEDDIAL_BTN_1_MODE", false);

                                        item = "DS_SPEEDDIAL_BTN_1_TMPA_NO".Replace("1", SSCommon.TryParseString(m_BtnNo + 1));
                                        string bldMsgPagingSndNo = SSCommon.TryParseString(gdBase.GetData(r, item));
                                        string bldMsgPagingCstmNo = String.Empty;

                                        // Turns the sound value shown in the grid into a sound
                                        // index, using the default sound list and the terminal's
                                        // user sounds. A custom number, when there is one, comes
                                        // back through the ref argument.
                                        bldMsgPagingSndNo = SSCommon.GetSoundIndexFromValueVer3(bldMsgPagingSndNo, term.UserSounds, ComboBoxItems.DefaultSoundVer3, ref bldMsgPagingCstmNo);
                                        item = "DS_SPEEDDIAL_BTN_1_TMPA_PRI".Replace("1", SSCommon.TryParseString(m_BtnNo + 1));
                                        string bldMsgPagingPri = SSCommon.TryParseString(gdBase.GetData(r, item));
                                        item = "DS_SPEEDDIAL_BTN_1_TMPA_COUNT".Replace("1", SSCommon.TryParseString(m_BtnNo + 1));
                                        string bldMsgPagingRingCnt = SSCommon.TryParseString(gdBase.GetData(r, item));
                                        {
                                            var t = new T_SPEEDDIAL_BTN()
                                            {
                                                TERM_ID = termRow.TERM_ID,
                                                SPEEDDIAL_BTN_NO = m_BtnNo + 1,
                                                TOU_MESSAGE_PAGING_TOU_ID = long.Parse(bldMsgPagingTouId),
                                                TOU_MESSAGE_PAGING_SOUND_NO = bldMsgPagingSndNo,
                                                TOU_MESSAGE_PAGING_CUSTOM_NO = bldMsgPagingCstmNo,
                                                TOU_MESSAGE_PAGING_PRIORITY = bldMsgPagingPri,
                                                TOU_MESSAGE_PAGING_RING_COUNT = bldMsgPagingRingCnt
                                            };
                                            updateSpeedBtnList.Add(t);
                                        }
                                        break;
                                }

                                // Each row is committed in its own transaction. When a later row
                                // fails, the rows committed before it stay saved.
                                SQLCommon.Transaction(SqlConn, (conn, trans) =>
                                {
                                    SqlConn.OldNewUpdate(oldSpeedBtnReadList, updateSpeedBtnList);
                                    trans.Commit();
                                });
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Reporting happens before the rethrow, so the error is shown here and the caller
                // still receives the exception.
                SSCommon.MessageError(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, e);
                throw;
            }
        }

        /// <summary>
        /// Frees the designer's components container before the base form releases its own
        /// resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the grid with five fixed rows and a row count of five, so it starts with header
        /// rows only, and places the red required-input label at the top right.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ListSpeedDialBtn));
            this.gdBase = new SupportTool.Controls.BaseGrid();
            this.lblInputRequired = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.gdBase)).BeginInit();
            this.SuspendLayout();
            // 
            // gdBase
            // 
            this.gdBase.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
            this.gdBase.AllowMerging = C1.Win.C1FlexGrid.AllowMergingEnum.Custom;
            this.gdBase.AutoClipboard = true;
            this.gdBase.ColumnInfo = "5,0,0,0,0,90,Columns:0{Style:\"BackColor:AliceBlue;\";}\t1{Style:\"BackColor:AliceBlue;\";}\t2{Style:\"BackColor:AliceBlue;\";}\t3{Style:\"BackColor:AliceBlue;\";}\t4{Style:\"BackColor:AliceBlue;\";}\t";
            this.gdBase.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gdBase.KeyActionTab = C1.Win.C1FlexGrid.KeyActionEnum.MoveAcrossOut;
            this.gdBase.Location = new System.Drawing.Point(0, 0);
            this.gdBase.Name = "gdBase";
            this.gdBase.Rows.Count = 5;
            this.gdBase.Rows.DefaultSize = 18;
            this.gdBase.Rows.Fixed = 5;
            this.gdBase.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.gdBase.ScrollOptions = C1.Win.C1FlexGrid.ScrollFlags.DelayedScroll;
            this.gdBase.Size = new System.Drawing.Size(300, 300);
            this.gdBase.StyleInfo = resources.GetString("gdBase.StyleInfo");
            this.gdBase.TabIndex = 4;
            // 
            // lblInputRequired
            // 
            this.lblInputRequired.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.lblInputRequired.AutoSize = true;
            this.lblInputRequired.BackColor = System.Drawing.Color.Transparent;
            this.lblInputRequired.ForeColor = System.Drawing.Color.Red;
            this.lblInputRequired.Location = new System.Drawing.Point(235, 9);
            this.lblInputRequired.Name = "lblInputRequired";
            this.lblInputRequired.Size = new System.Drawing.Size(35, 12);
            this.lblInputRequired.TabIndex = 7;
            this.lblInputRequired.Text = "label1";
            // 
            // ListSpeedDialBtn
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(300, 300);
            this.Controls.Add(this.lblInputRequired);
            this.Controls.Add(this.gdBase);
            this.Name = "ListSpeedDialBtn";
            this.Text = "ListSpeedDialBtn";
            ((System.ComponentModel.ISupportInitialize)(this.gdBase)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
