/*
 * Checks the speed-dial settings of one button, chosen by m_BtnNo, on every visible grid row of
 * gdBase that is flagged as edited. IsConsistency first collects the indexes of those rows. For
 * each row it reads the row's own terminal (BI_NODE_NO) and the button's mode column, then runs
 * the checks tied to that mode. The checks use the grid cells, the lookups in MainDataList and,
 * for group, address-book and camera tests, the SQLite connection passed in. A failing row gets
 * its offending cell painted in the error colour and makes the method return false, but only the
 * first failure fills strMsg and scrolls the grid to that cell.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

using QuaviLin.Commons;

using SupportTool.Commons;
using SupportTool.ConfigFiles;
using C1.Win.C1FlexGrid;

namespace SupportTool.Displays
{
    public partial class ListSpeedDialBtn : SupportTool.Forms.ChildDisplay
    {
        /// <summary>
        /// Returns true when no edited visible row fails for button m_BtnNo. strMsg is read and
        /// written. If it already holds text on entry, no new message is stored and the grid is not
        /// scrolled, but failing cells are still painted and false is still returned. SqlConn is
        /// only passed through to the group, address-book and camera lookups.
        /// </summary>
        public bool IsConsistency(SQLiteConnection SqlConn, ref string strMsg)
        {
            // Starts true and is only ever set to false, so a single failing row decides the
            // result even though the rows after it are still checked and painted.
            bool bRes = true;
            // Any exception thrown during the scan is reported by SSCommon.MessageError. The
            // method then returns bRes as it stood at that moment, which is still true if no row
            // had failed before the throw.
            try
            {
                // Fixed rows are the grid's header rows, so data rows start at this index and the
                // captions are never treated as data.
                int iFixedRow = gdBase.Rows.Fixed;
                int iRowCount = gdBase.Rows.Count;

                // Grid row indexes of the rows to validate, in top-to-bottom order. That order
                // also decides which failure supplies the single message in strMsg.
                List<int> iList = new List<int>();

                // Shared cell range, used to paint error colours and to read the displayed colour
                // of the option-relay time cell.
                CellRange cr;
                // First holds the mode value that drives the switch, later the message that
                // SSCommon.CheckInputGroupData returns by reference. The switch value has already
                // been taken when it is overwritten, so reusing it does not change the chosen
                // case.
                string strRes = string.Empty;

                // One checker instance serves every row for the IP-address registration test used
                // by modes 2 and 7.
                ErrChkCommon ecc = new ErrChkCommon();

                // Walks every data row once, from the first non-fixed row to the last.
                for (int iCounter = iFixedRow; iCounter < iRowCount; iCounter++)
                {
                    // Hidden rows are skipped even when flagged as edited, so rows filtered out of
                    // view are never validated here.
                    if (gdBase.Rows[iCounter].Visible)
                    {
                        // EDIT_ROW is read as a boolean flag. Only rows whose flag parses to true
                        // are collected; any other value counts as unchanged.
                        if (SSCommon.TryParseBoolean(gdBase.GetData(iCounter, "EDIT_ROW")))
                        {
                            iList.Add(iCounter);
                        }
                    }
                }

                // With no edited rows nothing is checked, strMsg stays as it was and the method
                // returns true.
                if (iList.Count > 0)
                {
                    int iData = 0;

                    string strCheckTargetName = string.Empty;
                    // Value of the column currently under test. In modes 2 and 7 it is a terminal
                    // number that is compared with the box and looked up in the terminal lists and
                    // the address book.
                    string strTarget = string.Empty;
                    string strBox = string.Empty;
                    string strReleaseTpType = string.Empty;
                    string strTargetGNo = string.Empty;
                    // Colour of the column currently under test, read before its checks. It is
                    // passed on to SetPrevEditColor once that column passes.
                    Color cellBackColor = System.Drawing.Color.White;

                    // Per-row pass flag. It is set to true at the start of each row and cleared by
                    // any failed check, which triggers painting and the false result after the
                    // switch.
                    bool bRegistComcFg;

                    // Address book of the row's terminal, queried with ContainsKey on the target
                    // number. A new one is built and filled from the database each time a mode 2
                    // or mode 7 row reaches that test.
                    Dictionary<string, List<string>> dicAL = null;

                    for (int iRW = 0; iRW < iList.Count; iRW++)
                    {
                        // iData is the real grid row index, not the position inside iList, so
                        // every GetData, GetCellRange and TopRow call below uses it directly.
                        iData = iList[iRW];

                        // The row's own terminal number. It keys its base data and release type,
                        // is the owner of the address book and group and camera lookups, and is
                        // compared with the target in mode 2.
                        strBox = SSCommon.TryParseString(gdBase.GetData(iData, "BI_NODE_NO"));

                        // Release type of the box. Only mode 2 uses it, where a value of "IX"
                        // forbids IP terminals as targets.
                        strReleaseTpType = SSCommon.ChkReleaseType(MainDataList.TerminalBaseList[strBox]);

                        // Column names are per button: the single "1" in each template is replaced
                        // by m_BtnNo + 1. So m_BtnNo = 0 reads DS_SPEEDDIAL_BTN_1_MODE and m_BtnNo
                        // = 4 reads DS_SPEEDDIAL_BTN_5_MODE. Every template below has exactly one
                        // "1", so only the button number changes.
                        strCheckTargetName = ("DS_SPEEDDIAL_BTN_1_MODE").Replace(("1"), SSCommon.TryParseString((m_BtnNo + 1)));

                        // Mode value of this button on this row. A value that matches no case,
                        // including an empty one, runs no checks, and the row passes with nothing
                        // painted.
                        strRes = SSCommon.TryParseString(gdBase.GetData(iData, strCheckTargetName));

                        string strDeviceType = SSCommon.TBDataListRead(MainDataList.TerminalBaseList[strBox], "BI_DEVICE_TYPE");

                        bRegistComcFg = true;

                        // Each case checks its columns in a fixed order and leaves at the first
                        // failure, so strCheckTargetName then names the failing column and later
                        // columns of that row go unchecked. FUNC_ROOMCALL, FUNC_BUILDINGPAGING,
                        // FUNC_BUILDINGMESSAGEPAGING and FUNC_OPTIONRELAY have to be string
                        // constants different from the literal labels, or the switch would not
                        // compile.
                        switch (strRes)
                        {
                            // Mode 1: a group number that must be filled in and accepted by the
                            // group check, then a priority that must be filled in.
                            case "1":
                                strCheckTargetName = ("DS_SPEEDDIAL_BTN_1_GRP_GNO").Replace(("1"), SSCommon.TryParseString((m_BtnNo + 1)));

                                // The group number as entered in the grid for this button.
                                strTarget = SSCommon.TryParseString(gdBase.GetData(iData, strCheckTargetName));

                                // Reads the colour from the cell's own style (StyleNew) before any
                                // check can replace it with the error colour.
                                cellBackColor = gdBase.GetCellRange(iData, gdBase.Cols[strCheckTargetName].Index).StyleNew.BackColor;

                                // An empty group number fails the row with the generic "not
                                // registered" message for this column.
                                if (string.IsNullOrEmpty(strTarget))
                                {
                                    bRegistComcFg = false;

                                    // First failure wins. When an earlier row or check has already
                                    // set strMsg, only the flag is cleared; the cell is painted
                                    // after the switch, and neither the message nor the view
                                    // changes.
                                    if (!string.IsNullOrEmpty(strMsg))
                                    {
                                        break;
                                    }

                                    // The message names the missing item through the column's
                                    // header caption Code5, which replaces the [ReplaceString]
                                    // placeholder.
                                    strMsg = MessageCommon.MsgComNotRegisteredRelationItem.Replace("[ReplaceString]", MainDataList.HeaderCaptions[strCheckTargetName].Code5);

                                    // Scrolls so the failing row is the top visible row and the
                                    // failing column the leftmost one. This happens only for the
                                    // failure that set the message.
                                    gdBase.TopRow = iData;
                                    gdBase.LeftCol = gdBase.Cols[strCheckTargetName].Index;

                                    break;
                                }

                                // SSCommon.CheckInputGroupData is given the connection, the box,
                                // the group number and the column's Code5 caption. When it returns
                                // false, the text it wrote into strRes becomes the message.
                                if (!SSCommon.CheckInputGroupData(SqlConn, strBox, strTarget, MainDataList.HeaderCaptions[strCheckTargetName].Code5, ref strRes))
                                {

                                    // Here strMsg is tested inline instead of breaking early, with
                                    // the same outcome: an existing message is kept and only the
                                    // flag is cleared.
                                    if (string.IsNullOrEmpty(strMsg))
                                    {
                                        strMsg = strRes;

                                        gdBase.TopRow = iData;
                                        gdBase.LeftCol = gdBase.Cols[strCheckTargetName].Index;
                                    }

                                    bRegistComcFg = false;

                                    break;
                                }

                                // The group number passed, so its cell goes to SetPrevEditColor
                                // with the colour read before the checks. The priority column is
                                // examined only after this.
                                SetPrevEditColor(iData, strCheckTargetName, cellBackColor);

                                // Priority of the group call. It only has to be non-empty.
                                strCheckTargetName = ("DS_SPEEDDIAL_BTN_1_GRP_PRI").Replace(("1"), SSCommon.TryParseString((m_BtnNo + 1)));

                                strTarget = SSCommon.TryParseString(gdBase.GetData(iData, strCheckTargetName));

                                cellBackColor = gdBase.GetCellRange(iData, gdBase.Cols[strCheckTargetName].Index).StyleNew.BackColor;

                                // An empty priority fails the row even though the group number has
                                // already passed and been handed to SetPrevEditColor. Painting
                                // after the switch then targets the priority cell.
                                if (string.IsNullOrEmpty(strTarget))
                                {
                                    bRegistComcFg = false;

                                    if (!string.IsNullOrEmpty(strMsg))
                                    {
                                        break;
                                    }

                                    strMsg = MessageCommon.MsgComNotRegisteredRelationItem.Replace("[ReplaceString]", MainDataList.HeaderCaptions[strCheckTargetName].Code5);

                                    gdBase.TopRow = iData;
                                    gdBase.LeftCol = gdBase.Cols[strCheckTargetName].Index;

                                    break;
                                }

                                // Both columns of mode 1 passed, so the row keeps its pass flag.
                                SetPrevEditColor(iData, strCheckTargetName, cellBackColor);

                                break;

                            // Mode 2: a target terminal number is checked in turn for being filled
                            // in, existing, not being the box itself, not being an IP terminal on
                            // an "IX" box, having a supported device type, being in the box's
                            // address book and having a registered IP address. After that, its
                            // priority column must be filled in.
                            case "2":
                                strCheckTargetName = ("DS_SPEEDDIAL_BTN_1_TNO").Replace(("1"), SSCommon.TryParseString((m_BtnNo + 1)));

                                // Target terminal number as typed in the grid. Every later test in
                                // this case compares or looks up this exact string.
                                strTarget = SSCommon.TryParseString(gdBase.GetData(iData, strCheckTargetName));

                                cellBackColor = gdBase.GetCellRange(iData, gdBase.Cols[strCheckTargetName].Index).StyleNew.BackColor;

                                // An empty target fails with the generic message naming the
                                // column's Code5 caption.
                                if (string.IsNullOrEmpty(strTarget))
                                {
                                    bRegistComcFg = false;

                                    if (!string.IsNullOrEmpty(strMsg))
                                    {
                                        break;
                                    }

                                    strMsg = MessageCommon.MsgComNotRegisteredRelationItem.Replace("[ReplaceString]", MainDataList.HeaderCaptions[strCheckTargetName].Code5);

                                    gdBase.TopRow = iData;
                                    gdBase.LeftCol = gdBase.Cols[strCheckTargetName].Index;

                                    break;
                                }

                                // The target must be known either as a base terminal or as an IP
                                // terminal. A number in neither list fails with the
                                // terminal-not-found message.
                                if (!MainDataList.TerminalBaseList.ContainsKey(strTarget) && !MainDataList.IPTerminalList.ContainsKey(strTarget))
                                {
                                    bRegistComcFg = false;

                                    if (!string.IsNullOrEmpty(strMsg))
                                    {
                                        break;
                                    }

                                    strMsg = MessageCommon.MsgComWarTermNotFound;

                                    gdBase.TopRow = iData;
                                    gdBase.LeftCol = gdBase.Cols[strCheckTargetName].Index;

                                    break;
                                }

                                // A button may not dial its own terminal. The comparison is an
                                // exact, case-sensitive string match against the row's BI_NODE_NO.
                                if (strTarget.Equals(strBox))
                                {
                                    bRegistComcFg = false;

                                    if (!string.IsNullOrEmpty(strMsg))
                                    {
                                        break;
                                    }

                                    // Own-terminal message. Like every other message, it is only
                                    // stored when no earlier one exists.
                                    strMsg = MessageCommon.MsgWarTermOwnTerm;

                                    gdBase.TopRow = iData;
                                    gdBase.LeftCol = gdBase.Cols[strCheckTargetName].Index;

                                    break;
                                }

                                // For an "IX" release type, IP terminals are refused as targets.
                                // Boxes with other release types skip this test and may dial IP
                                // terminals.
                                if (strReleaseTpType.Equals("IX"))
                                {
                                    if (MainDataList.IPTerminalList.ContainsKey(strTarget))
                                    {
                                        bRegistComcFg = false;

                                        if (!string.IsNullOrEmpty(strMsg))
                                        {
                                            break;
                                        }

                                        // Message for a target that is an IP terminal where IP
                                        // terminals are not allowed.
                                        strMsg = MessageCommon.MsgWarTermNotEntryIP;

                                        gdBase.TopRow = iData;
                                        gdBase.LeftCol = gdBase.Cols[strCheckTargetName].Index;

                                        break;
                                    }
                                }

                                // Device-type support is only checked for base terminals. An
                                // IP-terminal target, which reaches here only on non-"IX" boxes,
                                // goes straight to the address-book test.
                                if (MainDataList.TerminalBaseList.ContainsKey(strTarget))
                                {
                                    // The target's BI_DEVICE_TYPE keys MainDataList.DeviceTypes.
                                    // The KeyName found there decides support through
                                    // Device.CanSpeedDialTarget.
                                    string strTargetDeviceType = SSCommon.TBDataListRead(MainDataList.TerminalBaseList[strTarget], "BI_DEVICE_TYPE");
                                    if (!Device.CanSpeedDialTarget(MainDataList.DeviceTypes[strTargetDeviceType].KeyName))
                                    {
                                        bRegistComcFg = false;

                                        if (!string.IsNullOrEmpty(strMsg))
                                        {
                                            break;
                                        }

                                        // Message for a target whose device type cannot be a
                                        // speed-dial target.
                                        strMsg = MessageCommon.MsgWarTermNotSupportType;

                                        gdBase.TopRow = iData;
                                        gdBase.LeftCol = gdBase.Cols[strCheckTargetName].Index;

                                        break;
                                    }
                                }

                                // A new dictionary for each lookup, so entries loaded for an
                                // earlier row's terminal cannot carry over to this row.
                                dicAL = new Dictionary<string, List<string>>();

                                // Loads the address book of the box, not of the target, from the
                                // database into dicAL.
                                SSCommon.DBAddressBookDataRead(SqlConn, strBox, ref dicAL);

                                // The target must be registered in the box's own address book
                                // before it can be a speed-dial target.
                                if (!dicAL.ContainsKey(strTarget))
                                {
                                    bRegistComcFg = false;

                                    if (!string.IsNullOrEmpty(strMsg))
                                    {
                                        break;
                                    }

                                    // Builds the item name from the target column's captions.
                                    // Code4 is wrapped in the opening and closing language
                                    // brackets, and Code5 follows inside the hyphen-opening
                                    // bracket and the closing bracket. For Code4 "A" and Code5 "B"
                                    // the text is open + A + close + hyphenOpen + B + close.
                                    strMsg = SSConstLanguage.LanguageData.CmnBracketsOpen + MainDataList.HeaderCaptions[strCheckTargetName].Code4 + SSConstLanguage.LanguageData.CmnBracketsClose;
                                    strMsg = strMsg + SSConstLanguage.LanguageData.CmnBracketsHyphenOpen + MainDataList.HeaderCaptions[strCheckTargetName].Code5 + SSConstLanguage.LanguageData.CmnBracketsClose;
                                    // The item text fills [strReplace1], and the address book's
                                    // caption Code2 fills [strReplace2], in the "not registered"
                                    // message.
                                    strMsg = MessageCommon.MsgComNotRegistered.Replace("[strReplace1]", strMsg);
                                    strMsg = strMsg.Replace("[strReplace2]", MainDataList.HeaderCaptions["SI_ADDRESS_BOOK"].Code2);

                                    gdBase.TopRow = iData;
                                    gdBase.LeftCol = gdBase.Cols[strCheckTargetName].Index;

                                    break;
                                }

                                // The target also needs a registered IP address according to
                                // ErrChkCommon. The message quotes the target number itself.
                                if (!ecc.IsRegisteredIpAddress(strTarget))
                                {
                                    bRegistComcFg = false;

                                    if (!string.IsNullOrEmpty(strMsg))
                                    {
                                        break;
                                    }

                                    strMsg = MessageCommon.MsgComWarIpAddressUnregist.Replace("[ReplaceString]", strTarget);

                                    gdBase.TopRow = iData;
                                    gdBase.LeftCol = gdBase.Cols[strCheckTargetName].Index;

                                    break;
                                }

                                // All target checks passed, and only now is the target cell's
                                // earlier colour passed on.
                                SetPrevEditColor(iData, strCheckTargetName, cellBackColor);

                                // Priority for the terminal call. It is required to be non-empty,
                                // as in the other modes.
                                strCheckTargetName = ("DS_SPEEDDIAL_BTN_1_TNO_PRI").Replace(("1"), SSCommon.TryParseString((m_BtnNo + 1)));

                                strTarget = SSCommon.TryParseString(gdBase.GetData(iData, strCheckTargetName));

                                cellBackColor = gdBase.GetCellRange(iData, gdBase.Cols[strCheckTargetName].Index).StyleNew.BackColor;

                                // An empty priority fails the row after the target has already
                                // passed every test above.
                                if (string.IsNullOrEmpty(strTarget))
                                {
                                    bRegistComcFg = false;

                                    if (!string.IsNullOrEmpty(strMsg))
                                    {
                                        break;
                                    }

                                    strMsg = MessageCommon.MsgComNotRegisteredRelationItem.Replace("[ReplaceString]", MainDataList.HeaderCaptions[strCheckTargetName].Code5);

                                    gdBase.TopRow = iData;
                                    gdBase.LeftCol = gdBase.Cols[strCheckTargetName].Index;

                                    break;
                                }

                                SetPrevEditColor(iData, strCheckTargetName, cellBackColor);

                                break;

                            // Room call: the room number column is required, and the TOU and NM
                            // columns are painted together with it but not validated. After that,
                            // the priority column is required.
                            case FUNC_ROOMCALL:
                                strCheckTargetName = ("DS_SPEEDDIAL_BTN_1_ROOM_CALL_NO").Replace(("1"), SSCommon.TryParseString((m_BtnNo + 1)));

                                strTarget = SSCommon.TryParseString(gdBase.GetData(iData, strCheckTargetName));

                                // Names of the two companion columns. They are needed both to
                                // paint them on failure and to pass them to SetPrevEditColor on
                                // success.
                                string strCheckTargetNameEtc = ("DS_SPEEDDIAL_BTN_1_ROOM_CALL_TOU").Replace(("1"), SSCommon.TryParseString((m_BtnNo + 1)));
                                string strCheckTargetNameEtc2 = ("DS_SPEEDDIAL_BTN_1_ROOM_CALL_NM").Replace(("1"), SSCommon.TryParseString((m_BtnNo + 1)));

                                // No colour is read for the room number column. On success all
                                // three columns get SSConst.m_TitleGridColor instead of an earlier
                                // colour.
                                if (string.IsNullOrEmpty(strTarget))
                                {
                                    bRegistComcFg = false;

                                    if (!string.IsNullOrEmpty(strMsg))
                                    {
                                        break;
                                    }

                                    strMsg = MessageCommon.MsgComNotRegisteredRelationItem.Replace("[ReplaceString]", MainDataList.HeaderCaptions[strCheckTargetName].Code5);

                                    gdBase.TopRow = iData;
                                    gdBase.LeftCol = gdBase.Cols[strCheckTargetName].Index;

                                    // Runs only when this is the first failure, because the
                                    // earlier break skips it. The two companion cells get the
                                    // error colour here, and the room number cell is painted after
                                    // the switch because strCheckTargetName still names it.
                                    cr = gdBase.GetCellRange(iData, gdBase.Cols[strCheckTargetNameEtc].Index);
                                    cr.StyleNew.BackColor = SSConst.m_ColorErr;

                                    cr = gdBase.GetCellRange(iData, gdBase.Cols[strCheckTargetNameEtc2].Index);
                                    cr.StyleNew.BackColor = SSConst.m_ColorErr;

                                    break;
                                }

                                // On success the number, TOU and NM cells are all passed the
                                // title-grid colour, so these three columns are treated as one
                                // group.
                                SetPrevEditColor(iData, strCheckTargetName, SSConst.m_TitleGridColor);

                                SetPrevEditColor(iData, strCheckTargetNameEtc, SSConst.m_TitleGridColor);

                                SetPrevEditColor(iData, strCheckTargetNameEtc2, SSConst.m_TitleGridColor);

                                // Priority for the room call. It is required to be non-empty and,
                                // unlike the number, keeps the colour it had before the check.
                                strCheckTargetName = ("DS_SPEEDDIAL_BTN_1_ROOM_CALL_PRI").Replace(("1"), SSCommon.TryParseString((m_BtnNo + 1)));

                                strTarget = SSCommon.TryParseString(gdBase.GetData(iData, strCheckTargetName));

                                cellBackColor = gdBase.GetCellRange(iData, gdBase.Cols[strCheckTargetName].Index).StyleNew.BackColor;

                                if (string.IsNullOrEmpty(strTarget))
                                {
                                    bRegistComcFg = false;

                                    if (!string.IsNullOrEmpty(strMsg))
                                    {
                                        break;
                                    }

                                    strMsg = MessageCommon.MsgComNotRegisteredRelationItem.Replace("[ReplaceString]", MainDataList.HeaderCaptions[strCheckTargetName].Code5);

                                    gdBase.TopRow = iData;
                                    gdBase.LeftCol = gdBase.Cols[strCheckTargetName].Index;

                                    break;
                                }

                                SetPrevEditColor(iData, strCheckTargetName, cellBackColor);

                                break;

                            // Mode 3 has the same shape as mode 1, using the GPA group-number and
                            // priority columns.
                            case "3":
                                strCheckTargetName = ("DS_SPEEDDIAL_BTN_1_GPA_GNO").Replace(("1"), SSCommon.TryParseString((m_BtnNo + 1)));

                                strTarget = SSCommon.TryParseString(gdBase.GetData(iData, strCheckTargetName));

                                cellBackColor = gdBase.GetCellRange(iData, gdBase.Cols[strCheckTargetName].Index).StyleNew.BackColor;

                                if (string.IsNullOrEmpty(strTarget))
                                {
                                    bRegistComcFg = false;

                                    if (!string.IsNullOrEmpty(strMsg))
                                    {
                                        break;
                                    }

                                    strMsg = MessageCommon.MsgComNotRegisteredRelationItem.Replace("[ReplaceString]", MainDataList.HeaderCaptions[strCheckTargetName].Code5);

                                    gdBase.TopRow = iData;
                                    gdBase.LeftCol = gdBase.Cols[strCheckTargetName].Index;

                                    break;
                                }

                                // Group check on the GPA group number. When it fails, strRes
                                // carries the message to use.
                                if (!SSCommon.CheckInputGroupData(SqlConn, strBox, strTarget, MainDataList.HeaderCaptions[strCheckTargetName].Code5, ref strRes))
                                {
                                    if (string.IsNullOrEmpty(strMsg))
                                    {
                                        strMsg = strRes;

                                        gdBase.TopRow = iData;
                                        gdBase.LeftCol = gdBase.Cols[strCheckTargetName].Index;
                                    }

                                    bRegistComcFg = false;

                                    break;
                                }

                                SetPrevEditColor(iData, strCheckTargetName, cellBackColor);

                                // GPA priority, required to be non-empty once the group number has
                                // passed.
                                strCheckTargetName = ("DS_SPEEDDIAL_BTN_1_GPA_PRI").Replace(("1"), SSCommon.TryParseString((m_BtnNo + 1)));

                                strTarget = SSCommon.TryParseString(gdBase.GetData(iData, strCheckTargetName));

                                cellBackColor = gdBase.GetCellRange(iData, gdBase.Cols[strCheckTargetName].Index).StyleNew.BackColor;

                                if (string.IsNullOrEmpty(strTarget))
                                {
                                    bRegistComcFg = false;

                                    if (!string.IsNullOrEmpty(strMsg))
                                    {
                                        break;
                                    }

                                    strMsg = MessageCommon.MsgComNotRegisteredRelationItem.Replace("[ReplaceString]", MainDataList.HeaderCaptions[strCheckTargetName].Code5);

                                    gdBase.TopRow = iData;
                                    gdBase.LeftCol = gdBase.Cols[strCheckTargetName].Index;

                                    break;
                                }

                                SetPrevEditColor(iData, strCheckTargetName, cellBackColor);

                                break;

                            // Building paging: the TPA selection column and then the
                            // BUILDING_PAGING column must both be non-empty. Neither has a lookup
                            // check.
                            case FUNC_BUILDINGPAGING: // 建物内一斉放送
                                strCheckTargetName = ("DS_SPEEDDIAL_BTN_1_TPA_SEL").Replace(("1"), SSCommon.TryParseString((m_BtnNo + 1)));

                                strTarget = SSCommon.TryParseString(gdBase.GetData(iData, strCheckTargetName));

                                cellBackColor = gdBase.GetCellRange(iData, gdBase.Cols[strCheckTargetName].Index).StyleNew.BackColor;

                                if (string.IsNullOrEmpty(strTarget))
                                {
                                    bRegistComcFg = false;

                                    if (!string.IsNullOrEmpty(strMsg))
                                    {
                                        break;
                                    }

                                    strMsg = MessageCommon.MsgComNotRegisteredRelationItem.Replace("[ReplaceString]", MainDataList.HeaderCaptions[strCheckTargetName].Code5);

                                    gdBase.TopRow = iData;
                                    gdBase.LeftCol = gdBase.Cols[strCheckTargetName].Index;

                                    break;
                                }

                                SetPrevEditColor(iData, strCheckTargetName, cellBackColor);

                                // Second required column, checked only after the selection has
                                // passed and been handed to SetPrevEditColor.
                                strCheckTargetName = ("DS_SPEEDDIAL_BTN_1_BUILDING_PAGING").Replace(("1"), SSCommon.TryParseString((m_BtnNo + 1)));

                                strTarget = SSCommon.TryParseString(gdBase.GetData(iData, strCheckTargetName));

                                cellBackColor = gdBase.GetCellRange(iData, gdBase.Cols[strCheckTargetName].Index).StyleNew.BackColor;

                                if (string.IsNullOrEmpty(strTarget))
                                {
                                    bRegistComcFg = false;

                                    if (!string.IsNullOrEmpty(strMsg))
                                    {
                                        break;
                                    }

                                    strMsg = MessageCommon.MsgComNotRegisteredRelationItem.Replace("[ReplaceString]", MainDataList.HeaderCaptions[strCheckTargetName].Code5);

                                    gdBase.TopRow = iData;
                                    gdBase.LeftCol = gdBase.Cols[strCheckTargetName].Index;

                                    break;
                                }

                                SetPrevEditColor(iData, strCheckTargetName, cellBackColor);

                                break;

                            // Mode 4 has a single required column, its priority, and no lookup
                            // check.
                            case "4": // 全館一斉放送
                                strCheckTargetName = ("DS_SPEEDDIAL_BTN_1_APA_PRI").Replace(("1"), SSCommon.TryParseString((m_BtnNo + 1)));

                                strTarget = SSCommon.TryParseString(gdBase.GetData(iData, strCheckTargetName));

                                cellBackColor = gdBase.GetCellRange(iData, gdBase.Cols[strCheckTargetName].Index).StyleNew.BackColor;

                                if (string.IsNullOrEmpty(strTarget))
                                {
                                    bRegistComcFg = false;

                                    if (!string.IsNullOrEmpty(strMsg))
                                    {
                                        break;
                                    }

                                    strMsg = MessageCommon.MsgComNotRegisteredRelationItem.Replace("[ReplaceString]", MainDataList.HeaderCaptions[strCheckTargetName].Code5);

                                    gdBase.TopRow = iData;
                                    gdBase.LeftCol = gdBase.Cols[strCheckTargetName].Index;

                                    break;
                                }

                                SetPrevEditColor(iData, strCheckTargetName, cellBackColor);

                                break;

                            // Mode 5: the MPA group number goes through the group check, then the
                            // number, priority and count columns must each be non-empty, in that
                            // order.
                            case "5":
                                strCheckTargetName = ("DS_SPEEDDIAL_BTN_1_MPA_GNO").Replace(("1"), SSCommon.TryParseString((m_BtnNo + 1)));

                                strTarget = SSCommon.TryParseString(gdBase.GetData(iData, strCheckTargetName));

                                cellBackColor = gdBase.GetCellRange(iData, gdBase.Cols[strCheckTargetName].Index).StyleNew.BackColor;

                                if (string.IsNullOrEmpty(strTarget))
                                {
                                    bRegistComcFg = false;

                                    if (!string.IsNullOrEmpty(strMsg))
                                    {
                                        break;
                                    }

                                    strMsg = MessageCommon.MsgComNotRegisteredRelationItem.Replace("[ReplaceString]", MainDataList.HeaderCaptions[strCheckTargetName].Code5);

                                    gdBase.TopRow = iData;
                                    gdBase.LeftCol = gdBase.Cols[strCheckTargetName].Index;

                                    break;
                                }

                                // Group check on the MPA group number. Its message is used only if
                                // no earlier failure set one.
                                if (!SSCommon.CheckInputGroupData(SqlConn, strBox, strTarget, MainDataList.HeaderCaptions[strCheckTargetName].Code5, ref strRes))
                                {
                                    if (string.IsNullOrEmpty(strMsg))
                                    {
                                        strMsg = strRes;

                                        gdBase.TopRow = iData;
                                        gdBase.LeftCol = gdBase.Cols[strCheckTargetName].Index;
                                    }

                                    bRegistComcFg = false;

                                    break;
                                }

                                SetPrevEditColor(iData, strCheckTargetName, cellBackColor);

                                // MPA number, required to be non-empty once the group has passed.
                                strCheckTargetName = ("DS_SPEEDDIAL_BTN_1_MPA_NO").Replace(("1"), SSCommon.TryParseString((m_BtnNo + 1)));

                                strTarget = SSCommon.TryParseString(gdBase.GetData(iData, strCheckTargetName));

                                cellBackColor = gdBase.GetCellRange(iData, gdBase.Cols[strCheckTargetName].Index).StyleNew.BackColor;

                                if (string.IsNullOrEmpty(strTarget))
                                {
                                    bRegistComcFg = false;

                                    if (!string.IsNullOrEmpty(strMsg))
                                    {
                                        break;
                                    }

                                    strMsg = MessageCommon.MsgComNotRegisteredRelationItem.Replace("[ReplaceString]", MainDataList.HeaderCaptions[strCheckTargetName].Code5);

                                    gdBase.TopRow = iData;
                                    gdBase.LeftCol = gdBase.Cols[strCheckTargetName].Index;

                                    break;
                                }

                                SetPrevEditColor(iData, strCheckTargetName, cellBackColor);

                                // MPA priority, required to be non-empty.
                                strCheckTargetName = ("DS_SPEEDDIAL_BTN_1_MPA_PRI").Replace(("1"), SSCommon.TryParseString((m_BtnNo + 1)));

                                strTarget = SSCommon.TryParseString(gdBase.GetData(iData, strCheckTargetName));

                                cellBackColor = gdBase.GetCellRange(iData, gdBase.Cols[strCheckTargetName].Index).StyleNew.BackColor;

                                if (string.IsNullOrEmpty(strTarget))
                                {
                                    bRegistComcFg = false;

                                    if (!string.IsNullOrEmpty(strMsg))
                                    {
                                        break;
                                    }

                                    strMsg = MessageCommon.MsgComNotRegisteredRelationItem.Replace("[ReplaceString]", MainDataList.HeaderCaptions[strCheckTargetName].Code5);

                                    gdBase.TopRow = iData;
                                    gdBase.LeftCol = gdBase.Cols[strCheckTargetName].Index;

                                    break;
                                }

                                SetPrevEditColor(iData, strCheckTargetName, cellBackColor);

                                // MPA count. Only emptiness is tested here, not its numeric range.
                                strCheckTargetName = ("DS_SPEEDDIAL_BTN_1_MPA_COUNT").Replace(("1"), SSCommon.TryParseString((m_BtnNo + 1)));

                                strTarget = SSCommon.TryParseString(gdBase.GetData(iData, strCheckTargetName));

                                cellBackColor = gdBase.GetCellRange(iData, gdBase.Cols[strCheckTargetName].Index).StyleNew.BackColor;

                                if (string.IsNullOrEmpty(strTarget))
                                {
                                    bRegistComcFg = false;

                                    if (!string.IsNullOrEmpty(strMsg))
                                    {
                                        break;
                                    }

                                    strMsg = MessageCommon.MsgComNotRegisteredRelationItem.Replace("[ReplaceString]", MainDataList.HeaderCaptions[strCheckTargetName].Code5);

                                    gdBase.TopRow = iData;
                                    gdBase.LeftCol = gdBase.Cols[strCheckTargetName].Index;

                                    break;
                                }

                                SetPrevEditColor(iData, strCheckTargetName, cellBackColor);

                                break;

                            // Building message paging: the TMPA selection, number, priority and
                            // count must each be non-empty, in that order, with no group or
                            // terminal lookup.
                            case FUNC_BUILDINGMESSAGEPAGING: // 建物内メッセージ一斉放送
                                strCheckTargetName = ("DS_SPEEDDIAL_BTN_1_TMPA_SEL").Replace(("1"), SSCommon.TryParseString((m_BtnNo + 1)));

                                strTarget = SSCommon.TryParseString(gdBase.GetData(iData, strCheckTargetName));

                                cellBackColor = gdBase.GetCellRange(iData, gdBase.Cols[strCheckTargetName].Index).StyleNew.BackColor;

                                if (string.IsNullOrEmpty(strTarget))
                                {
                                    bRegistComcFg = false;

                                    if (!string.IsNullOrEmpty(strMsg))
                                    {
                                        break;
                                    }

                                    strMsg = MessageCommon.MsgComNotRegisteredRelationItem.Replace("[ReplaceString]", MainDataList.HeaderCaptions[strCheckTargetName].Code5);

                                    gdBase.TopRow = iData;
                                    gdBase.LeftCol = gdBase.Cols[strCheckTargetName].Index;

                                    break;
                                }

                                SetPrevEditColor(iData, strCheckTargetName, cellBackColor);

                                // TMPA number, checked only after the selection has passed.
                                strCheckTargetName = ("DS_SPEEDDIAL_BTN_1_TMPA_NO").Replace(("1"), SSCommon.TryParseString((m_BtnNo + 1)));

                                strTarget = SSCommon.TryParseString(gdBase.GetData(iData, strCheckTargetName));

                                cellBackColor = gdBase.GetCellRange(iData, gdBase.Cols[strCheckTargetName].Index).StyleNew.BackColor;

                                if (string.IsNullOrEmpty(strTarget))
                                {
                                    bRegistComcFg = false;

                                    if (!string.IsNullOrEmpty(strMsg))
                                    {
                                        break;
                                    }

                                    strMsg = MessageCommon.MsgComNotRegisteredRelationItem.Replace("[ReplaceString]", MainDataList.HeaderCaptions[strCheckTargetName].Code5);

                                    gdBase.TopRow = iData;
                                    gdBase.LeftCol = gdBase.Cols[strCheckTargetName].Index;

                                    break;
                                }

                                SetPrevEditColor(iData, strCheckTargetName, cellBackColor);

                                // TMPA priority, required to be non-empty.
                                strCheckTargetName = ("DS_SPEEDDIAL_BTN_1_TMPA_PRI").Replace(("1"), SSCommon.TryParseString((m_BtnNo + 1)));

                                strTarget = SSCommon.TryParseString(gdBase.GetData(iData, strCheckTargetName));

                                cellBackColor = gdBase.GetCellRange(iData, gdBase.Cols[strCheckTargetName].Index).StyleNew.BackColor;

                                if (string.IsNullOrEmpty(strTarget))
                                {
                                    bRegistComcFg = false;

                                    if (!string.IsNullOrEmpty(strMsg))
                                    {
                                        break;
                                    }

                                    strMsg = MessageCommon.MsgComNotRegisteredRelationItem.Replace("[ReplaceString]", MainDataList.HeaderCaptions[strCheckTargetName].Code5);

                                    gdBase.TopRow = iData;
                                    gdBase.LeftCol = gdBase.Cols[strCheckTargetName].Index;

                                    break;
                                }

                                SetPrevEditColor(iData, strCheckTargetName, cellBackColor);

                                // TMPA count, the last required column of this mode. Only
                                // emptiness is tested.
                                strCheckTargetName = ("DS_SPEEDDIAL_BTN_1_TMPA_COUNT").Replace(("1"), SSCommon.TryParseString((m_BtnNo + 1)));

                                strTarget = SSCommon.TryParseString(gdBase.GetData(iData, strCheckTargetName));

                                cellBackColor = gdBase.GetCellRange(iData, gdBase.Cols[strCheckTargetName].Index).StyleNew.BackColor;

                                if (string.IsNullOrEmpty(strTarget))
                                {
                                    bRegistComcFg = false;

                                    if (!string.IsNullOrEmpty(strMsg))
                                    {
                                        break;
                                    }

                                    strMsg = MessageCommon.MsgComNotRegisteredRelationItem.Replace("[ReplaceString]", MainDataList.HeaderCaptions[strCheckTargetName].Code5);

                                    gdBase.TopRow = iData;
                                    gdBase.LeftCol = gdBase.Cols[strCheckTargetName].Index;

                                    break;
                                }

                                SetPrevEditColor(iData, strCheckTargetName, cellBackColor);

                                break;

                            // Mode 6: the AMPA number, priority and count must each be non-empty,
                            // in that order.
                            case "6":
                                strCheckTargetName = ("DS_SPEEDDIAL_BTN_1_AMPA_NO").Replace(("1"), SSCommon.TryParseString((m_BtnNo + 1)));

                                strTarget = SSCommon.TryParseString(gdBase.GetData(iData, strCheckTargetName));

                                cellBackColor = gdBase.GetCellRange(iData, gdBase.Cols[strCheckTargetName].Index).StyleNew.BackColor;

                                if (string.IsNullOrEmpty(strTarget))
                                {
                                    bRegistComcFg = false;

                                    if (!string.IsNullOrEmpty(strMsg))
                                    {
                                        break;
                                    }

                                    strMsg = MessageCommon.MsgComNotRegisteredRelationItem.Replace("[ReplaceString]", MainDataList.HeaderCaptions[strCheckTargetName].Code5);

                                    gdBase.TopRow = iData;
                                    gdBase.LeftCol = gdBase.Cols[strCheckTargetName].Index;

                                    break;
                                }

                                SetPrevEditColor(iData, strCheckTargetName, cellBackColor);

                                // AMPA priority, checked after the number has passed.
                                strCheckTargetName = ("DS_SPEEDDIAL_BTN_1_AMPA_PRI").Replace(("1"), SSCommon.TryParseString((m_BtnNo + 1)));

                                strTarget = SSCommon.TryParseString(gdBase.GetData(iData, strCheckTargetName));

                                cellBackColor = gdBase.GetCellRange(iData, gdBase.Cols[strCheckTargetName].Index).StyleNew.BackColor;

                                if (string.IsNullOrEmpty(strTarget))
                                {
                                    bRegistComcFg = false;

                                    if (!string.IsNullOrEmpty(strMsg))
                                    {
                                        break;
                                    }

                                    strMsg = MessageCommon.MsgComNotRegisteredRelationItem.Replace("[ReplaceString]", MainDataList.HeaderCaptions[strCheckTargetName].Code5);

                                    gdBase.TopRow = iData;
                                    gdBase.LeftCol = gdBase.Cols[strCheckTargetName].Index;

                                    break;
                                }

                                SetPrevEditColor(iData, strCheckTargetName, cellBackColor);

                                // AMPA count. Only emptiness is tested.
                                strCheckTargetName = ("DS_SPEEDDIAL_BTN_1_AMPA_COUNT").Replace(("1"), SSCommon.TryParseString((m_BtnNo + 1)));

                                strTarget = SSCommon.TryParseString(gdBase.GetData(iData, strCheckTargetName));

                                cellBackColor = gdBase.GetCellRange(iData, gdBase.Cols[strCheckTargetName].Index).StyleNew.BackColor;

                                if (string.IsNullOrEmpty(strTarget))
                                {
                                    bRegistComcFg = false;

                                    if (!string.IsNullOrEmpty(strMsg))
                                    {
                                        break;
                                    }

                                    strMsg = MessageCommon.MsgComNotRegisteredRelationItem.Replace("[ReplaceString]", MainDataList.HeaderCaptions[strCheckTargetName].Code5);

                                    gdBase.TopRow = iData;
                                    gdBase.LeftCol = gdBase.Cols[strCheckTargetName].Index;

                                    break;
                                }

                                SetPrevEditColor(iData, strCheckTargetName, cellBackColor);

                                break;

                            // Mode 7 checks the MON_TNO terminal more strictly than mode 2. IP
                            // terminals are refused whatever the release type, and a device type
                            // with ItemFlag "1" is refused as well as one that
                            // Device.CanSpeedDialTarget rejects. No priority column follows, and
                            // the own-terminal test of mode 2 is not made.
                            case "7":
                                strCheckTargetName = ("DS_SPEEDDIAL_BTN_1_MON_TNO").Replace(("1"), SSCommon.TryParseString((m_BtnNo + 1)));

                                strTarget = SSCommon.TryParseString(gdBase.GetData(iData, strCheckTargetName));

                                cellBackColor = gdBase.GetCellRange(iData, gdBase.Cols[strCheckTargetName].Index).StyleNew.BackColor;

                                if (string.IsNullOrEmpty(strTarget))
                                {
                                    bRegistComcFg = false;

                                    if (!string.IsNullOrEmpty(strMsg))
                                    {
                                        break;
                                    }

                                    strMsg = MessageCommon.MsgComNotRegisteredRelationItem.Replace("[ReplaceString]", MainDataList.HeaderCaptions[strCheckTargetName].Code5);

                                    gdBase.TopRow = iData;
                                    gdBase.LeftCol = gdBase.Cols[strCheckTargetName].Index;

                                    break;
                                }

                                // Same existence test as mode 2: the number must appear in the
                                // base-terminal list or the IP-terminal list.
                                if (!MainDataList.TerminalBaseList.ContainsKey(strTarget) && !MainDataList.IPTerminalList.ContainsKey(strTarget))
                                {
                                    bRegistComcFg = false;

                                    if (!string.IsNullOrEmpty(strMsg))
                                    {
                                        break;
                                    }

                                    strMsg = MessageCommon.MsgComWarTermNotFound;

                                    gdBase.TopRow = iData;
                                    gdBase.LeftCol = gdBase.Cols[strCheckTargetName].Index;

                                    break;
                                }

                                // Any IP-terminal target fails here, so only base terminals reach
                                // the device-type lookup below.
                                if (MainDataList.IPTerminalList.ContainsKey(strTarget))
                                {
                                    bRegistComcFg = false;

                                    if (!string.IsNullOrEmpty(strMsg))
                                    {
                                        break;
                                    }

                                    strMsg = MessageCommon.MsgWarTermNotEntryIP;

                                    gdBase.TopRow = iData;
                                    gdBase.LeftCol = gdBase.Cols[strCheckTargetName].Index;

                                    break;
                                }

                                // Having passed the two previous tests, the target is a key of
                                // TerminalBaseList here. Its BI_DEVICE_TYPE then keys DeviceTypes.
                                string strTargetNodeNo = SSCommon.TBDataListRead(MainDataList.TerminalBaseList[strTarget], "BI_DEVICE_TYPE");

                                string typeKeyName = MainDataList.DeviceTypes[strTargetNodeNo].KeyName;
                                // Either an ItemFlag of "1" or a KeyName that
                                // Device.CanSpeedDialTarget rejects makes the target unsupported.
                                if (("1".Equals(MainDataList.DeviceTypes[strTargetNodeNo].ItemFlag)) ||
                                    (!Device.CanSpeedDialTarget(typeKeyName)))
                                {
                                    bRegistComcFg = false;

                                    if (!string.IsNullOrEmpty(strMsg))
                                    {
                                        break;
                                    }

                                    strMsg = MessageCommon.MsgWarTermNotSupportType;

                                    gdBase.TopRow = iData;
                                    gdBase.LeftCol = gdBase.Cols[strCheckTargetName].Index;

                                    break;
                                }

                                // A new address book of the box, loaded from the database as in
                                // mode 2.
                                dicAL = new Dictionary<string, List<string>>();

                                SSCommon.DBAddressBookDataRead(SqlConn, strBox, ref dicAL);

                                // The target must be an entry in the box's address book.
                                if (!dicAL.ContainsKey(strTarget))
                                {
                                    bRegistComcFg = false;
                                    if (!string.IsNullOrEmpty(strMsg))
                                    {
                                        break;
                                    }

                                    strMsg = SSConstLanguage.LanguageData.CmnBracketsOpen + MainDataList.HeaderCaptions[strCheckTargetName].Code4 + SSConstLanguage.LanguageData.CmnBracketsClose;
                                    strMsg = strMsg + SSConstLanguage.LanguageData.CmnBracketsHyphenOpen + MainDataList.HeaderCaptions[strCheckTargetName].Code5 + SSConstLanguage.LanguageData.CmnBracketsClose;
                                    strMsg = MessageCommon.MsgComNotRegistered.Replace("[strReplace1]", strMsg);
                                    strMsg = strMsg.Replace("[strReplace2]", MainDataList.HeaderCaptions["SI_ADDRESS_BOOK"].Code2);

                                    gdBase.TopRow = iData;
                                    gdBase.LeftCol = gdBase.Cols[strCheckTargetName].Index;

                                    break;
                                }

                                // If the second element of the target's address-book entry equals
                                // "1", the row fails, but without a break. The message is stored
                                // only if none exists yet, and checking goes on to the IP test.
                                // Whatever happens there, the cleared flag makes the code after
                                // the switch paint the cell and return false.
                                if (dicAL[strTarget][1] == "1")
                                {
                                    bRegistComcFg = false;
                                    if (string.IsNullOrEmpty(strMsg))
                                    {
                                        strMsg = MessageCommon.MsgWarTermNotEntryIP;

                                        gdBase.TopRow = iData;
                                        gdBase.LeftCol = gdBase.Cols[strCheckTargetName].Index;
                                    }
                                }

                                // IP registration test on the target, as in mode 2. If it fails
                                // here, an existing message, including one just set above, is
                                // kept.
                                if (!ecc.IsRegisteredIpAddress(strTarget))
                                {
                                    bRegistComcFg = false;

                                    if (!string.IsNullOrEmpty(strMsg))
                                    {
                                        break;
                                    }

                                    strMsg = MessageCommon.MsgComWarIpAddressUnregist.Replace("[ReplaceString]", strTarget);

                                    gdBase.TopRow = iData;
                                    gdBase.LeftCol = gdBase.Cols[strCheckTargetName].Index;

                                    break;
                                }

                                SetPrevEditColor(iData, strCheckTargetName, cellBackColor);

                                break;

                            // Mode 8: a camera value that must be non-empty and accepted by
                            // SSCommon.CheckInputNwCameraData for this box.
                            case "8":
                                strCheckTargetName = ("DS_SPEEDDIAL_BTN_1_CAMERA").Replace(("1"), SSCommon.TryParseString((m_BtnNo + 1)));

                                strTarget = SSCommon.TryParseString(gdBase.GetData(iData, strCheckTargetName));

                                cellBackColor = gdBase.GetCellRange(iData, gdBase.Cols[strCheckTargetName].Index).StyleNew.BackColor;

                                if (string.IsNullOrEmpty(strTarget))
                                {
                                    bRegistComcFg = false;

                                    if (!string.IsNullOrEmpty(strMsg))
                                    {
                                        break;
                                    }

                                    strMsg = MessageCommon.MsgComNotRegisteredRelationItem.Replace("[ReplaceString]", MainDataList.HeaderCaptions[strCheckTargetName].Code5);

                                    gdBase.TopRow = iData;
                                    gdBase.LeftCol = gdBase.Cols[strCheckTargetName].Index;

                                    break;
                                }

                                // The camera lookup gets the database connection, the box and the
                                // camera value. A false result gives the camera-not-found message.
                                if (!SSCommon.CheckInputNwCameraData(SqlConn, strBox, strTarget))
                                {
                                    bRegistComcFg = false;

                                    if (!string.IsNullOrEmpty(strMsg))
                                    {
                                        break;
                                    }

                                    strMsg = MessageCommon.MsgComWarCameraNotFound;

                                    gdBase.TopRow = iData;
                                    gdBase.LeftCol = gdBase.Cols[strCheckTargetName].Index;

                                    break;
                                }

                                SetPrevEditColor(iData, strCheckTargetName, cellBackColor);

                                break;

                            // Option relay: a device must be chosen, a time is required only when
                            // its cell is editable, and a key is required unless the secure
                            // setting is "2".
                            case FUNC_OPTIONRELAY:
                                strCheckTargetName = ("DS_SPEEDDIAL_BTN_1_DEVICE_LIST").Replace(("1"), SSCommon.TryParseString((m_BtnNo + 1)));

                                strTarget = SSCommon.TryParseString(gdBase.GetData(iData, strCheckTargetName));

                                cellBackColor = gdBase.GetCellRange(iData, gdBase.Cols[strCheckTargetName].Index).StyleNew.BackColor;

                                // "0" counts as no device chosen, the same as an empty cell, and
                                // gets the option-relay message rather than the generic one.
                                if (string.IsNullOrEmpty(strTarget) || (strTarget == "0"))
                                {
                                    bRegistComcFg = false;

                                    if (string.IsNullOrEmpty(strMsg))
                                    {
                                        strMsg = MessageCommon.MsgWarTermShortButtonOptRelayNoTerm;

                                        gdBase.TopRow = iData;
                                        gdBase.LeftCol = gdBase.Cols[strCheckTargetName].Index;
                                    }
                                    break;
                                }

                                // No colour is read for the option-relay columns. The tests below
                                // only act on failure.
                                strCheckTargetName = ("DS_SPEEDDIAL_BTN_1_OPT_TIME").Replace(("1"), SSCommon.TryParseString((m_BtnNo + 1)));

                                strTarget = SSCommon.TryParseString(gdBase.GetData(iData, strCheckTargetName));

                                // An empty time is accepted when the cell is shown in the
                                // unavailable colour. StyleDisplay gives the colour the grid
                                // actually shows for the cell, which is what gets compared.
                                if (string.IsNullOrEmpty(strTarget))
                                {
                                    cr = gdBase.GetCellRange(iData, gdBase.Cols[strCheckTargetName].Index);
                                    if (SSConst.m_ColorUnEditable != cr.StyleDisplay.BackColor)
                                    {
                                        bRegistComcFg = false;

                                        if (!string.IsNullOrEmpty(strMsg))
                                        {
                                            break;
                                        }

                                        strMsg = MessageCommon.MsgComNotRegisteredRelationItem.Replace("[ReplaceString]", MainDataList.HeaderCaptions[strCheckTargetName].Code5);

                                        gdBase.TopRow = iData;
                                        gdBase.LeftCol = gdBase.Cols[strCheckTargetName].Index;

                                        break;
                                    }
                                }

                                // The secure setting decides whether a key has to be entered.
                                strCheckTargetName = ("DS_SPEEDDIAL_BTN_1_OPT_SECURE").Replace(("1"), SSCommon.TryParseString((m_BtnNo + 1)));

                                strTarget = SSCommon.TryParseString(gdBase.GetData(iData, strCheckTargetName));

                                // Any secure value other than "2", including an empty one, makes
                                // the key column mandatory.
                                if (!strTarget.Equals("2"))
                                {
                                    strCheckTargetName = ("DS_SPEEDDIAL_BTN_1_OPT_KEY").Replace(("1"), SSCommon.TryParseString((m_BtnNo + 1)));

                                    strTarget = SSCommon.TryParseString(gdBase.GetData(iData, strCheckTargetName));

                                    // A missing key fails the row. The message is stored only if
                                    // none exists, and the case ends right after at the shared
                                    // break.
                                    if (string.IsNullOrEmpty(strTarget))
                                    {
                                        bRegistComcFg = false;

                                        if (string.IsNullOrEmpty(strMsg))
                                        {
                                            strMsg = MessageCommon.MsgComNotRegisteredRelationItem.Replace("[ReplaceString]", MainDataList.HeaderCaptions[strCheckTargetName].Code5);

                                            gdBase.TopRow = iData;
                                            gdBase.LeftCol = gdBase.Cols[strCheckTargetName].Index;
                                        }
                                    }
                                }

                                break;
                        }

                        // Paints the column last named in strCheckTargetName. After a failing case
                        // that is the column that failed; for a room-call failure it is the room
                        // number, and for option relay it can be the device, time or key column.
                        if (!bRegistComcFg)
                        {
                            if (!string.IsNullOrEmpty(strCheckTargetName))
                            {
                                cr = gdBase.GetCellRange(iData, gdBase.Cols[strCheckTargetName].Index);
                                cr.StyleNew.BackColor = SSConst.m_ColorErr;
                            }

                            // One failing row makes the whole result false. The loop goes on, so
                            // every later edited row is still checked and its failing cell
                            // painted.
                            bRes = false;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Logs the exception with this class name and method name. It is not rethrown, so
                // callers see only the boolean and whatever strMsg held when the scan stopped.
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, e);
            }

            // True only if no row was recorded as failing. An exception can end the scan early and
            // still leave this true.
            return bRes;
        }
    }
}
