/*
 * Builds the schedule transfer list grid gdBase in one pass, using header definitions from
 * MainDataList and records read through the open SQLite connection. Header keys that share the
 * Sunday weekly header's Code2 and are visible become columns. Each day's END_M key, and the
 * individual END_M key, expands into numbered per-slot column groups, and their names are
 * collected into the m_aryMidListSch* lists; every other plain key goes to m_aryMidList. One row
 * per terminal in the display range is then added and filled by the header, list, style and
 * schedule-update helpers, in a fixed order. Exceptions are logged and rethrown.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Reflection;
using C1.Win.C1FlexGrid;
using SupportTool.Commons;
using SupportTool.ConfigFiles;
using SupportTool.Forms;

namespace SupportTool.Displays
{
    public partial class ListScheduleTransfer : ChildDisplay
    {

    /// <summary>
    /// SqlConn must already be open, since it is handed to every database read in this method and
    /// to several per-row helpers. The method only appends to gdBase's columns and rows and to the
    /// member name lists; nothing here clears them first. Whatever they held before the call stays
    /// and is added to. The grid is also expected to have at least five rows already, because
    /// merging is switched on for rows 0 to 4 after the columns are built.
    /// </summary>
    private void SettingGrid(SQLiteConnection SqlConn)
    {
      // The try covers the whole build. If any step throws, the columns and rows added up to that
      // point stay in gdBase and the member lists keep the names already appended. The catch only
      // logs and rethrows.
      try
      {
        // noText and colName are scratch values shared by every case block and by the inner node
        // loops. Each add call reads colName right after it is assigned, so the assignment and the
        // add must stay in that order.
        string noText = null;
        string colName = null;
        // noDigits is the zero-fill width for slot numbers up to 12, and nodeDigits is the width
        // for node indexes up to 10. Both come from GetMaximumNumberOfDisplayDigits and are
        // recomputed at the start of each expanding block. They stay zero only when no expanding
        // block runs, and in that case nothing reads them.
        int noDigits = 0;
        int nodeDigits = 0;
        // The Code2 of the Sunday weekly header is the group selector: every header key is kept
        // only when its Code2 equals this value. The lookup requires a
        // "TS_WEEKLY_SCHED_TRANSFER_SUN" entry in HeaderCaptions. The Sunday header key itself
        // passes the Code2 test, and when it is visible it falls to the default branch like any
        // other plain key.
        string code2 = MainDataList.HeaderCaptions["TS_WEEKLY_SCHED_TRANSFER_SUN"].Code2;
        // Column order follows the enumeration order of HeaderCaptions.Keys, because each kept key
        // adds its column or column group when it is reached. Moving a key in that collection
        // moves its columns. For a day block, the whole group of slot columns lands where that
        // day's END_M key sits in the enumeration.
        foreach (string key in (IEnumerable<string>) MainDataList.HeaderCaptions.Keys)
        {
          // Both tests must pass. A key from another Code2 group, or one whose HeaderStyles entry
          // is not Visible, adds no column. The && short-circuits, so HeaderStyles only needs
          // entries for keys that share the selected Code2. A key in that group without a style
          // entry would make the indexer fail inside the try.
          if (code2.Equals(MainDataList.HeaderCaptions[key].Code2) && MainDataList.HeaderStyles[key].Visible)
          {
            // Each key has one of three outcomes. A per-slot sub-key is skipped. A day's END_M
            // key, or the individual END_M key, expands into the slot column groups. Any other key
            // becomes a single list column through the default branch and is recorded in
            // m_aryMidList.
            switch (key)
            {
              // These sub-keys produce no column when met directly. The END_M block of the same
              // day builds all of them with numbered suffixes. If a sub-key were dropped from this
              // list, it would reach the default branch and appear a second time, as an unnumbered
              // plain column.
              case "TS_WEEKLY_SCHED_TRANSFER_SUN_DST_NODE_NO01":
              case "TS_WEEKLY_SCHED_TRANSFER_SUN_DST_NODE_NO02":
              case "TS_WEEKLY_SCHED_TRANSFER_SUN_DST_NODE_NO03":
              case "TS_WEEKLY_SCHED_TRANSFER_SUN_DST_NODE_NO04":
              case "TS_WEEKLY_SCHED_TRANSFER_SUN_DST_NODE_NO05":
              case "TS_WEEKLY_SCHED_TRANSFER_SUN_DST_NODE_NO06":
              case "TS_WEEKLY_SCHED_TRANSFER_SUN_DST_NODE_NO07":
              case "TS_WEEKLY_SCHED_TRANSFER_SUN_DST_NODE_NO08":
              case "TS_WEEKLY_SCHED_TRANSFER_SUN_DST_NODE_NO09":
              case "TS_WEEKLY_SCHED_TRANSFER_SUN_DST_NODE_NO10":
              // Button sub-keys are skipped like the value sub-keys. Their numbered columns are
              // created inside the END_M block, where button columns also get their sorting and
              // filtering switched off.
              case "TS_WEEKLY_SCHED_TRANSFER_SUN_DST_NODE_NO_BTN":
              case "TS_WEEKLY_SCHED_TRANSFER_SUN_DST_MOBILE_TOU_NO_CD":
              case "TS_WEEKLY_SCHED_TRANSFER_SUN_DST_MOBILE_ROOM_NO_CD":
              case "TS_WEEKLY_SCHED_TRANSFER_SUN_DST_MOBILE_ROOM_NM":
              case "TS_WEEKLY_SCHED_TRANSFER_SUN_DST_MOBILE_ROOM_NM_BTN":
              case "TS_WEEKLY_SCHED_TRANSFER_SUN_DST_TOU_NO_CD":
              case "TS_WEEKLY_SCHED_TRANSFER_SUN_DST_ROOM_NO_CD":
              case "TS_WEEKLY_SCHED_TRANSFER_SUN_DST_ROOM_NM":
              case "TS_WEEKLY_SCHED_TRANSFER_SUN_DST_ROOM_NM_BTN":
              case "TS_WEEKLY_SCHED_TRANSFER_SUN_RE_DST_NODE_NO":
              case "TS_WEEKLY_SCHED_TRANSFER_SUN_RE_DST_NODE_NO_BTN":
              case "TS_WEEKLY_SCHED_TRANSFER_SUN_RE_TOU_NO_CD":
              case "TS_WEEKLY_SCHED_TRANSFER_SUN_RE_ROOM_NO_CD":
              case "TS_WEEKLY_SCHED_TRANSFER_SUN_RE_ROOM_NM":
              case "TS_WEEKLY_SCHED_TRANSFER_SUN_RE_ROOM_NM_BTN":
              // Whether these START and END hour and minute sub-keys are visible makes no
              // difference on its own, because they are skipped either way. A day's slot columns
              // appear only when that day's END_M header passes both the Code2 test and the
              // visibility test.
              case "TS_WEEKLY_SCHED_TRANSFER_SUN_START_H":
              case "TS_WEEKLY_SCHED_TRANSFER_SUN_START_M":
              case "TS_WEEKLY_SCHED_TRANSFER_SUN_END_H":
              // The Monday sub-keys follow the same pattern as Sunday. Their numbered columns come
              // from the MON_END_M block below.
              case "TS_WEEKLY_SCHED_TRANSFER_MON_DST_NODE_NO01":
              case "TS_WEEKLY_SCHED_TRANSFER_MON_DST_NODE_NO02":
              case "TS_WEEKLY_SCHED_TRANSFER_MON_DST_NODE_NO03":
              case "TS_WEEKLY_SCHED_TRANSFER_MON_DST_NODE_NO04":
              case "TS_WEEKLY_SCHED_TRANSFER_MON_DST_NODE_NO05":
              case "TS_WEEKLY_SCHED_TRANSFER_MON_DST_NODE_NO06":
              case "TS_WEEKLY_SCHED_TRANSFER_MON_DST_NODE_NO07":
              case "TS_WEEKLY_SCHED_TRANSFER_MON_DST_NODE_NO08":
              case "TS_WEEKLY_SCHED_TRANSFER_MON_DST_NODE_NO09":
              case "TS_WEEKLY_SCHED_TRANSFER_MON_DST_NODE_NO10":
              case "TS_WEEKLY_SCHED_TRANSFER_MON_DST_NODE_NO_BTN":
              case "TS_WEEKLY_SCHED_TRANSFER_MON_DST_MOBILE_TOU_NO_CD":
              case "TS_WEEKLY_SCHED_TRANSFER_MON_DST_MOBILE_ROOM_NO_CD":
              case "TS_WEEKLY_SCHED_TRANSFER_MON_DST_MOBILE_ROOM_NM":
              case "TS_WEEKLY_SCHED_TRANSFER_MON_DST_MOBILE_ROOM_NM_BTN":
              case "TS_WEEKLY_SCHED_TRANSFER_MON_DST_TOU_NO_CD":
              case "TS_WEEKLY_SCHED_TRANSFER_MON_DST_ROOM_NO_CD":
              case "TS_WEEKLY_SCHED_TRANSFER_MON_DST_ROOM_NM":
              case "TS_WEEKLY_SCHED_TRANSFER_MON_DST_ROOM_NM_BTN":
              case "TS_WEEKLY_SCHED_TRANSFER_MON_RE_DST_NODE_NO":
              case "TS_WEEKLY_SCHED_TRANSFER_MON_RE_DST_NODE_NO_BTN":
              case "TS_WEEKLY_SCHED_TRANSFER_MON_RE_TOU_NO_CD":
              case "TS_WEEKLY_SCHED_TRANSFER_MON_RE_ROOM_NO_CD":
              case "TS_WEEKLY_SCHED_TRANSFER_MON_RE_ROOM_NM":
              case "TS_WEEKLY_SCHED_TRANSFER_MON_RE_ROOM_NM_BTN":
              case "TS_WEEKLY_SCHED_TRANSFER_MON_START_H":
              case "TS_WEEKLY_SCHED_TRANSFER_MON_START_M":
              case "TS_WEEKLY_SCHED_TRANSFER_MON_END_H":
              // The Tuesday sub-keys are skipped for the same reason. Each day lists the same set
              // of sub-key suffixes, so a new per-slot column must be added to all seven day
              // groups and to the individual group.
              case "TS_WEEKLY_SCHED_TRANSFER_TUE_DST_NODE_NO01":
              case "TS_WEEKLY_SCHED_TRANSFER_TUE_DST_NODE_NO02":
              case "TS_WEEKLY_SCHED_TRANSFER_TUE_DST_NODE_NO03":
              case "TS_WEEKLY_SCHED_TRANSFER_TUE_DST_NODE_NO04":
              case "TS_WEEKLY_SCHED_TRANSFER_TUE_DST_NODE_NO05":
              case "TS_WEEKLY_SCHED_TRANSFER_TUE_DST_NODE_NO06":
              case "TS_WEEKLY_SCHED_TRANSFER_TUE_DST_NODE_NO07":
              case "TS_WEEKLY_SCHED_TRANSFER_TUE_DST_NODE_NO08":
              case "TS_WEEKLY_SCHED_TRANSFER_TUE_DST_NODE_NO09":
              case "TS_WEEKLY_SCHED_TRANSFER_TUE_DST_NODE_NO10":
              case "TS_WEEKLY_SCHED_TRANSFER_TUE_DST_NODE_NO_BTN":
              case "TS_WEEKLY_SCHED_TRANSFER_TUE_DST_MOBILE_TOU_NO_CD":
              case "TS_WEEKLY_SCHED_TRANSFER_TUE_DST_MOBILE_ROOM_NO_CD":
              case "TS_WEEKLY_SCHED_TRANSFER_TUE_DST_MOBILE_ROOM_NM":
              case "TS_WEEKLY_SCHED_TRANSFER_TUE_DST_MOBILE_ROOM_NM_BTN":
              case "TS_WEEKLY_SCHED_TRANSFER_TUE_DST_TOU_NO_CD":
              case "TS_WEEKLY_SCHED_TRANSFER_TUE_DST_ROOM_NO_CD":
              case "TS_WEEKLY_SCHED_TRANSFER_TUE_DST_ROOM_NM":
              case "TS_WEEKLY_SCHED_TRANSFER_TUE_DST_ROOM_NM_BTN":
              case "TS_WEEKLY_SCHED_TRANSFER_TUE_RE_DST_NODE_NO":
              case "TS_WEEKLY_SCHED_TRANSFER_TUE_RE_DST_NODE_NO_BTN":
              case "TS_WEEKLY_SCHED_TRANSFER_TUE_RE_TOU_NO_CD":
              case "TS_WEEKLY_SCHED_TRANSFER_TUE_RE_ROOM_NO_CD":
              case "TS_WEEKLY_SCHED_TRANSFER_TUE_RE_ROOM_NM":
              case "TS_WEEKLY_SCHED_TRANSFER_TUE_RE_ROOM_NM_BTN":
              case "TS_WEEKLY_SCHED_TRANSFER_TUE_START_H":
              case "TS_WEEKLY_SCHED_TRANSFER_TUE_START_M":
              case "TS_WEEKLY_SCHED_TRANSFER_TUE_END_H":
              case "TS_WEEKLY_SCHED_TRANSFER_WED_DST_NODE_NO01":
              case "TS_WEEKLY_SCHED_TRANSFER_WED_DST_NODE_NO02":
              case "TS_WEEKLY_SCHED_TRANSFER_WED_DST_NODE_NO03":
              case "TS_WEEKLY_SCHED_TRANSFER_WED_DST_NODE_NO04":
              case "TS_WEEKLY_SCHED_TRANSFER_WED_DST_NODE_NO05":
              case "TS_WEEKLY_SCHED_TRANSFER_WED_DST_NODE_NO06":
              case "TS_WEEKLY_SCHED_TRANSFER_WED_DST_NODE_NO07":
              case "TS_WEEKLY_SCHED_TRANSFER_WED_DST_NODE_NO08":
              case "TS_WEEKLY_SCHED_TRANSFER_WED_DST_NODE_NO09":
              case "TS_WEEKLY_SCHED_TRANSFER_WED_DST_NODE_NO10":
              case "TS_WEEKLY_SCHED_TRANSFER_WED_DST_NODE_NO_BTN":
              case "TS_WEEKLY_SCHED_TRANSFER_WED_DST_MOBILE_TOU_NO_CD":
              case "TS_WEEKLY_SCHED_TRANSFER_WED_DST_MOBILE_ROOM_NO_CD":
              case "TS_WEEKLY_SCHED_TRANSFER_WED_DST_MOBILE_ROOM_NM":
              case "TS_WEEKLY_SCHED_TRANSFER_WED_DST_MOBILE_ROOM_NM_BTN":
              case "TS_WEEKLY_SCHED_TRANSFER_WED_DST_TOU_NO_CD":
              case "TS_WEEKLY_SCHED_TRANSFER_WED_DST_ROOM_NO_CD":
              case "TS_WEEKLY_SCHED_TRANSFER_WED_DST_ROOM_NM":
              case "TS_WEEKLY_SCHED_TRANSFER_WED_DST_ROOM_NM_BTN":
              case "TS_WEEKLY_SCHED_TRANSFER_WED_RE_DST_NODE_NO":
              case "TS_WEEKLY_SCHED_TRANSFER_WED_RE_DST_NODE_NO_BTN":
              case "TS_WEEKLY_SCHED_TRANSFER_WED_RE_TOU_NO_CD":
              case "TS_WEEKLY_SCHED_TRANSFER_WED_RE_ROOM_NO_CD":
              case "TS_WEEKLY_SCHED_TRANSFER_WED_RE_ROOM_NM":
              case "TS_WEEKLY_SCHED_TRANSFER_WED_RE_ROOM_NM_BTN":
              case "TS_WEEKLY_SCHED_TRANSFER_WED_START_H":
              case "TS_WEEKLY_SCHED_TRANSFER_WED_START_M":
              case "TS_WEEKLY_SCHED_TRANSFER_WED_END_H":
              // The Thursday keys use the "THR" day code. Any key built elsewhere for Thursday
              // must spell it the same way, or it will miss these cases and fall to the default
              // branch.
              case "TS_WEEKLY_SCHED_TRANSFER_THR_DST_NODE_NO01":
              case "TS_WEEKLY_SCHED_TRANSFER_THR_DST_NODE_NO02":
              case "TS_WEEKLY_SCHED_TRANSFER_THR_DST_NODE_NO03":
              case "TS_WEEKLY_SCHED_TRANSFER_THR_DST_NODE_NO04":
              case "TS_WEEKLY_SCHED_TRANSFER_THR_DST_NODE_NO05":
              case "TS_WEEKLY_SCHED_TRANSFER_THR_DST_NODE_NO06":
              case "TS_WEEKLY_SCHED_TRANSFER_THR_DST_NODE_NO07":
              case "TS_WEEKLY_SCHED_TRANSFER_THR_DST_NODE_NO08":
              case "TS_WEEKLY_SCHED_TRANSFER_THR_DST_NODE_NO09":
              case "TS_WEEKLY_SCHED_TRANSFER_THR_DST_NODE_NO10":
              case "TS_WEEKLY_SCHED_TRANSFER_THR_DST_NODE_NO_BTN":
              case "TS_WEEKLY_SCHED_TRANSFER_THR_DST_MOBILE_TOU_NO_CD":
              case "TS_WEEKLY_SCHED_TRANSFER_THR_DST_MOBILE_ROOM_NO_CD":
              case "TS_WEEKLY_SCHED_TRANSFER_THR_DST_MOBILE_ROOM_NM":
              case "TS_WEEKLY_SCHED_TRANSFER_THR_DST_MOBILE_ROOM_NM_BTN":
              case "TS_WEEKLY_SCHED_TRANSFER_THR_DST_TOU_NO_CD":
              case "TS_WEEKLY_SCHED_TRANSFER_THR_DST_ROOM_NO_CD":
              case "TS_WEEKLY_SCHED_TRANSFER_THR_DST_ROOM_NM":
              case "TS_WEEKLY_SCHED_TRANSFER_THR_DST_ROOM_NM_BTN":
              case "TS_WEEKLY_SCHED_TRANSFER_THR_RE_DST_NODE_NO":
              case "TS_WEEKLY_SCHED_TRANSFER_THR_RE_DST_NODE_NO_BTN":
              case "TS_WEEKLY_SCHED_TRANSFER_THR_RE_TOU_NO_CD":
              case "TS_WEEKLY_SCHED_TRANSFER_THR_RE_ROOM_NO_CD":
              case "TS_WEEKLY_SCHED_TRANSFER_THR_RE_ROOM_NM":
              case "TS_WEEKLY_SCHED_TRANSFER_THR_RE_ROOM_NM_BTN":
              case "TS_WEEKLY_SCHED_TRANSFER_THR_START_H":
              case "TS_WEEKLY_SCHED_TRANSFER_THR_START_M":
              case "TS_WEEKLY_SCHED_TRANSFER_THR_END_H":
              case "TS_WEEKLY_SCHED_TRANSFER_FRI_DST_NODE_NO01":
              case "TS_WEEKLY_SCHED_TRANSFER_FRI_DST_NODE_NO02":
              case "TS_WEEKLY_SCHED_TRANSFER_FRI_DST_NODE_NO03":
              case "TS_WEEKLY_SCHED_TRANSFER_FRI_DST_NODE_NO04":
              case "TS_WEEKLY_SCHED_TRANSFER_FRI_DST_NODE_NO05":
              case "TS_WEEKLY_SCHED_TRANSFER_FRI_DST_NODE_NO06":
              case "TS_WEEKLY_SCHED_TRANSFER_FRI_DST_NODE_NO07":
              case "TS_WEEKLY_SCHED_TRANSFER_FRI_DST_NODE_NO08":
              case "TS_WEEKLY_SCHED_TRANSFER_FRI_DST_NODE_NO09":
              case "TS_WEEKLY_SCHED_TRANSFER_FRI_DST_NODE_NO10":
              case "TS_WEEKLY_SCHED_TRANSFER_FRI_DST_NODE_NO_BTN":
              case "TS_WEEKLY_SCHED_TRANSFER_FRI_DST_MOBILE_TOU_NO_CD":
              case "TS_WEEKLY_SCHED_TRANSFER_FRI_DST_MOBILE_ROOM_NO_CD":
              case "TS_WEEKLY_SCHED_TRANSFER_FRI_DST_MOBILE_ROOM_NM":
              case "TS_WEEKLY_SCHED_TRANSFER_FRI_DST_MOBILE_ROOM_NM_BTN":
              case "TS_WEEKLY_SCHED_TRANSFER_FRI_DST_TOU_NO_CD":
              case "TS_WEEKLY_SCHED_TRANSFER_FRI_DST_ROOM_NO_CD":
              case "TS_WEEKLY_SCHED_TRANSFER_FRI_DST_ROOM_NM":
              case "TS_WEEKLY_SCHED_TRANSFER_FRI_DST_ROOM_NM_BTN":
              case "TS_WEEKLY_SCHED_TRANSFER_FRI_RE_DST_NODE_NO":
              case "TS_WEEKLY_SCHED_TRANSFER_FRI_RE_DST_NODE_NO_BTN":
              case "TS_WEEKLY_SCHED_TRANSFER_FRI_RE_TOU_NO_CD":
              case "TS_WEEKLY_SCHED_TRANSFER_FRI_RE_ROOM_NO_CD":
              case "TS_WEEKLY_SCHED_TRANSFER_FRI_RE_ROOM_NM":
              case "TS_WEEKLY_SCHED_TRANSFER_FRI_RE_ROOM_NM_BTN":
              case "TS_WEEKLY_SCHED_TRANSFER_FRI_START_H":
              case "TS_WEEKLY_SCHED_TRANSFER_FRI_START_M":
              case "TS_WEEKLY_SCHED_TRANSFER_FRI_END_H":
              case "TS_WEEKLY_SCHED_TRANSFER_SAT_DST_NODE_NO01":
              case "TS_WEEKLY_SCHED_TRANSFER_SAT_DST_NODE_NO02":
              case "TS_WEEKLY_SCHED_TRANSFER_SAT_DST_NODE_NO03":
              case "TS_WEEKLY_SCHED_TRANSFER_SAT_DST_NODE_NO04":
              case "TS_WEEKLY_SCHED_TRANSFER_SAT_DST_NODE_NO05":
              case "TS_WEEKLY_SCHED_TRANSFER_SAT_DST_NODE_NO06":
              case "TS_WEEKLY_SCHED_TRANSFER_SAT_DST_NODE_NO07":
              case "TS_WEEKLY_SCHED_TRANSFER_SAT_DST_NODE_NO08":
              case "TS_WEEKLY_SCHED_TRANSFER_SAT_DST_NODE_NO09":
              case "TS_WEEKLY_SCHED_TRANSFER_SAT_DST_NODE_NO10":
              case "TS_WEEKLY_SCHED_TRANSFER_SAT_DST_NODE_NO_BTN":
              case "TS_WEEKLY_SCHED_TRANSFER_SAT_DST_MOBILE_TOU_NO_CD":
              case "TS_WEEKLY_SCHED_TRANSFER_SAT_DST_MOBILE_ROOM_NO_CD":
              case "TS_WEEKLY_SCHED_TRANSFER_SAT_DST_MOBILE_ROOM_NM":
              case "TS_WEEKLY_SCHED_TRANSFER_SAT_DST_MOBILE_ROOM_NM_BTN":
              case "TS_WEEKLY_SCHED_TRANSFER_SAT_DST_TOU_NO_CD":
              case "TS_WEEKLY_SCHED_TRANSFER_SAT_DST_ROOM_NO_CD":
              case "TS_WEEKLY_SCHED_TRANSFER_SAT_DST_ROOM_NM":
              case "TS_WEEKLY_SCHED_TRANSFER_SAT_DST_ROOM_NM_BTN":
              case "TS_WEEKLY_SCHED_TRANSFER_SAT_RE_DST_NODE_NO":
              case "TS_WEEKLY_SCHED_TRANSFER_SAT_RE_DST_NODE_NO_BTN":
              case "TS_WEEKLY_SCHED_TRANSFER_SAT_RE_TOU_NO_CD":
              case "TS_WEEKLY_SCHED_TRANSFER_SAT_RE_ROOM_NO_CD":
              case "TS_WEEKLY_SCHED_TRANSFER_SAT_RE_ROOM_NM":
              case "TS_WEEKLY_SCHED_TRANSFER_SAT_RE_ROOM_NM_BTN":
              case "TS_WEEKLY_SCHED_TRANSFER_SAT_START_H":
              case "TS_WEEKLY_SCHED_TRANSFER_SAT_START_M":
              case "TS_WEEKLY_SCHED_TRANSFER_SAT_END_H":
              // The individual schedule sub-keys are skipped like the weekly ones. Their numbered
              // columns come from the TS_INDIVIDUAL_SCHED_TRANSFER_END_M block, which uses its own
              // slot range and captions instead of the weekly ones.
              case "TS_INDIVIDUAL_SCHED_TRANSFER_DST_NODE_NO01":
              case "TS_INDIVIDUAL_SCHED_TRANSFER_DST_NODE_NO02":
              case "TS_INDIVIDUAL_SCHED_TRANSFER_DST_NODE_NO03":
              case "TS_INDIVIDUAL_SCHED_TRANSFER_DST_NODE_NO04":
              case "TS_INDIVIDUAL_SCHED_TRANSFER_DST_NODE_NO05":
              case "TS_INDIVIDUAL_SCHED_TRANSFER_DST_NODE_NO06":
              case "TS_INDIVIDUAL_SCHED_TRANSFER_DST_NODE_NO07":
              case "TS_INDIVIDUAL_SCHED_TRANSFER_DST_NODE_NO08":
              case "TS_INDIVIDUAL_SCHED_TRANSFER_DST_NODE_NO09":
              case "TS_INDIVIDUAL_SCHED_TRANSFER_DST_NODE_NO10":
              case "TS_INDIVIDUAL_SCHED_TRANSFER_DST_NODE_NO_BTN":
              case "TS_INDIVIDUAL_SCHED_TRANSFER_DST_MOBILE_TOU_NO_CD":
              case "TS_INDIVIDUAL_SCHED_TRANSFER_DST_MOBILE_ROOM_NO_CD":
              case "TS_INDIVIDUAL_SCHED_TRANSFER_DST_MOBILE_ROOM_NM":
              case "TS_INDIVIDUAL_SCHED_TRANSFER_DST_MOBILE_ROOM_NM_BTN":
              case "TS_INDIVIDUAL_SCHED_TRANSFER_DST_TOU_NO_CD":
              case "TS_INDIVIDUAL_SCHED_TRANSFER_DST_ROOM_NO_CD":
              case "TS_INDIVIDUAL_SCHED_TRANSFER_DST_ROOM_NM":
              case "TS_INDIVIDUAL_SCHED_TRANSFER_DST_ROOM_NM_BTN":
              case "TS_INDIVIDUAL_SCHED_TRANSFER_RE_DST_NODE_NO":
              case "TS_INDIVIDUAL_SCHED_TRANSFER_RE_DST_NODE_NO_BTN":
              case "TS_INDIVIDUAL_SCHED_TRANSFER_RE_TOU_NO_CD":
              case "TS_INDIVIDUAL_SCHED_TRANSFER_RE_ROOM_NO_CD":
              case "TS_INDIVIDUAL_SCHED_TRANSFER_RE_ROOM_NM":
              case "TS_INDIVIDUAL_SCHED_TRANSFER_RE_ROOM_NM_BTN":
              case "TS_INDIVIDUAL_SCHED_TRANSFER_START_H":
              case "TS_INDIVIDUAL_SCHED_TRANSFER_START_M":
              case "TS_INDIVIDUAL_SCHED_TRANSFER_END_H":
                // continue ends the switch and moves to the next header key. The skipped keys are
                // not added to m_aryMidList, so MakeListData never fills them directly.
                continue;
              // Sunday's END_M key triggers all Sunday slot columns. TransWeekly is indexed by day
              // in these blocks, with Sunday at 0 and Saturday at 6. When the flag is false, no
              // Sunday column is added, even though the END_M header passed the filter.
              case "TS_WEEKLY_SCHED_TRANSFER_SUN_END_M":
                if (MainDataList.SchedData.TransWeekly[0])
                {
                  // Both widths are recomputed here, so they are available for slot and node
                  // numbering even if this is the first expanding block reached.
                  noDigits = SSCommon.GetMaximumNumberOfDisplayDigits(12);
                  nodeDigits = SSCommon.GetMaximumNumberOfDisplayDigits(10);
                  // Slot numbers run from 1 to 12 and are narrowed by TransWeeklyStart and
                  // TransWeeklyEnd, inclusive at both ends. For example, Start 3 and End 5 keep
                  // slots 3, 4 and 5 and skip the other nine. Start 6 with End 2 keeps none. Start
                  // 0 or End 20 is bounded by the loop to 1 or 12.
                  for (int i = 1; i <= 12; ++i)
                  {
                    if (i >= MainDataList.SchedData.TransWeeklyStart && i <= MainDataList.SchedData.TransWeeklyEnd)
                    {
                      // noText is the slot number formatted by ZeroFillFormat to noDigits. It is
                      // used as the suffix on every column name in this slot and is also passed as
                      // the third argument of each AddTransScheduleData call.
                      noText = SSCommon.ZeroFillFormat(i, noDigits);
                      // Each column name is the sub-key, an underscore and the slot text. The
                      // unsuffixed sub-key is passed alongside it, so every slot gets its own
                      // distinctly named column built from the same header definition.
                      colName = "TS_WEEKLY_SCHED_TRANSFER_SUN_DST_TOU_NO_CD_" + noText;
                      gdBase.AddTransScheduleData(colName, "TS_WEEKLY_SCHED_TRANSFER_SUN_DST_TOU_NO_CD", noText);
                      // m_aryMidListSchTouNo gathers this kind of column for every enabled day and
                      // then for the individual schedule, in creation order. With Sunday and
                      // Monday enabled and slots 1 to 2, it holds Sunday 1, Sunday 2, Monday 1,
                      // Monday 2, in that order.
                      m_aryMidListSchTouNo.Add(colName);
                      // Cols[colName] must resolve right after the add call, so the column has to
                      // exist under exactly this name by then. The destination code and name
                      // columns are made read-only.
                      gdBase.Cols[colName].AllowEditing = false;
                      colName = "TS_WEEKLY_SCHED_TRANSFER_SUN_DST_ROOM_NO_CD_" + noText;
                      gdBase.AddTransScheduleData(colName, "TS_WEEKLY_SCHED_TRANSFER_SUN_DST_ROOM_NO_CD", noText);
                      m_aryMidListSchRoomNo.Add(colName);
                      gdBase.Cols[colName].AllowEditing = false;
                      colName = "TS_WEEKLY_SCHED_TRANSFER_SUN_DST_ROOM_NM_" + noText;
                      gdBase.AddTransScheduleData(colName, "TS_WEEKLY_SCHED_TRANSFER_SUN_DST_ROOM_NM", noText);
                      m_aryMidListSchRoomNm.Add(colName);
                      gdBase.Cols[colName].AllowEditing = false;
                      // Each slot has five button columns: the destination room name, the
                      // destination node, the mobile room name, the RE node and the RE room name.
                      // Each one is made read-only and excluded from sorting and filtering, using
                      // the same three settings every time.
                      colName = "TS_WEEKLY_SCHED_TRANSFER_SUN_DST_ROOM_NM_BTN_" + noText;
                      gdBase.AddTransScheduleData(colName, "TS_WEEKLY_SCHED_TRANSFER_SUN_DST_ROOM_NM_BTN", noText);
                      m_aryMidListSchRoomNmBtn.Add(colName);
                      gdBase.Cols[colName].AllowEditing = false;
                      gdBase.Cols[colName].AllowSorting = false;
                      gdBase.Cols[colName].AllowFiltering = AllowFiltering.None;
                      // The destination node button is added before the ten node columns it
                      // belongs with, so it comes first in creation order within the slot.
                      colName = "TS_WEEKLY_SCHED_TRANSFER_SUN_DST_NODE_NO_BTN_" + noText;
                      gdBase.AddTransScheduleData(colName, "TS_WEEKLY_SCHED_TRANSFER_SUN_DST_NODE_NO_BTN", noText);
                      m_aryMidListSchNodeBtn.Add(colName);
                      gdBase.Cols[colName].AllowEditing = false;
                      gdBase.Cols[colName].AllowSorting = false;
                      gdBase.Cols[colName].AllowFiltering = AllowFiltering.None;
                      // Ten node columns are added per slot. The node index is zero-filled to
                      // nodeDigits and placed before the slot suffix, so node 3 of slot 5 is named
                      // "…_DST_NODE_NO" + node text + "_" + slot text. Unlike the code and name
                      // columns, these keep their default editing setting.
                      for (int index = 1; index <= 10; ++index)
                      {
                        colName = "TS_WEEKLY_SCHED_TRANSFER_SUN_DST_NODE_NO" + SSCommon.ZeroFillFormat(index, nodeDigits) + "_" + noText;
                        gdBase.AddTransScheduleData(colName, "TS_WEEKLY_SCHED_TRANSFER_SUN_DST_NODE_NO" + SSCommon.ZeroFillFormat(index, nodeDigits), noText);
                        // Every node column of every day and slot goes into the single
                        // m_aryMidListSchNode list. One enabled day with slots 3 to 5 adds 3 × 10
                        // = 30 names here.
                        m_aryMidListSchNode.Add(colName);
                      }
                      // The mobile destination group repeats the destination pattern: tou and room
                      // code and name columns are read-only, and a button follows the name.
                      colName = "TS_WEEKLY_SCHED_TRANSFER_SUN_DST_MOBILE_TOU_NO_CD_" + noText;
                      gdBase.AddTransScheduleData(colName, "TS_WEEKLY_SCHED_TRANSFER_SUN_DST_MOBILE_TOU_NO_CD", noText);
                      m_aryMidListSchMobileTouNo.Add(colName);
                      gdBase.Cols[colName].AllowEditing = false;
                      colName = "TS_WEEKLY_SCHED_TRANSFER_SUN_DST_MOBILE_ROOM_NO_CD_" + noText;
                      gdBase.AddTransScheduleData(colName, "TS_WEEKLY_SCHED_TRANSFER_SUN_DST_MOBILE_ROOM_NO_CD", noText);
                      m_aryMidListSchMobileRoomNo.Add(colName);
                      gdBase.Cols[colName].AllowEditing = false;
                      colName = "TS_WEEKLY_SCHED_TRANSFER_SUN_DST_MOBILE_ROOM_NM_" + noText;
                      gdBase.AddTransScheduleData(colName, "TS_WEEKLY_SCHED_TRANSFER_SUN_DST_MOBILE_ROOM_NM", noText);
                      m_aryMidListSchMobileRoomNm.Add(colName);
                      gdBase.Cols[colName].AllowEditing = false;
                      colName = "TS_WEEKLY_SCHED_TRANSFER_SUN_DST_MOBILE_ROOM_NM_BTN_" + noText;
                      gdBase.AddTransScheduleData(colName, "TS_WEEKLY_SCHED_TRANSFER_SUN_DST_MOBILE_ROOM_NM_BTN", noText);
                      m_aryMidListSchMobileRoomNmBtn.Add(colName);
                      gdBase.Cols[colName].AllowEditing = false;
                      gdBase.Cols[colName].AllowSorting = false;
                      gdBase.Cols[colName].AllowFiltering = AllowFiltering.None;
                      // The RE node button is added before its RE_DST_NODE_NO value column. The RE
                      // value column is not made read-only and keeps the grid's default editing
                      // setting.
                      colName = "TS_WEEKLY_SCHED_TRANSFER_SUN_RE_DST_NODE_NO_BTN_" + noText;
                      gdBase.AddTransScheduleData(colName, "TS_WEEKLY_SCHED_TRANSFER_SUN_RE_DST_NODE_NO_BTN", noText);
                      m_aryMidListSchReNodeBtn.Add(colName);
                      gdBase.Cols[colName].AllowEditing = false;
                      gdBase.Cols[colName].AllowSorting = false;
                      gdBase.Cols[colName].AllowFiltering = AllowFiltering.None;
                      colName = "TS_WEEKLY_SCHED_TRANSFER_SUN_RE_DST_NODE_NO_" + noText;
                      gdBase.AddTransScheduleData(colName, "TS_WEEKLY_SCHED_TRANSFER_SUN_RE_DST_NODE_NO", noText);
                      m_aryMidListSchReNode.Add(colName);
                      // The RE tou, room code and room name columns are read-only, like their
                      // destination counterparts, and each goes into its own RE list.
                      colName = "TS_WEEKLY_SCHED_TRANSFER_SUN_RE_TOU_NO_CD_" + noText;
                      gdBase.AddTransScheduleData(colName, "TS_WEEKLY_SCHED_TRANSFER_SUN_RE_TOU_NO_CD", noText);
                      m_aryMidListSchReTouNo.Add(colName);
                      gdBase.Cols[colName].AllowEditing = false;
                      colName = "TS_WEEKLY_SCHED_TRANSFER_SUN_RE_ROOM_NO_CD_" + noText;
                      gdBase.AddTransScheduleData(colName, "TS_WEEKLY_SCHED_TRANSFER_SUN_RE_ROOM_NO_CD", noText);
                      m_aryMidListSchReRoomNo.Add(colName);
                      gdBase.Cols[colName].AllowEditing = false;
                      colName = "TS_WEEKLY_SCHED_TRANSFER_SUN_RE_ROOM_NM_" + noText;
                      gdBase.AddTransScheduleData(colName, "TS_WEEKLY_SCHED_TRANSFER_SUN_RE_ROOM_NM", noText);
                      m_aryMidListSchReRoomNm.Add(colName);
                      gdBase.Cols[colName].AllowEditing = false;
                      colName = "TS_WEEKLY_SCHED_TRANSFER_SUN_RE_ROOM_NM_BTN_" + noText;
                      gdBase.AddTransScheduleData(colName, "TS_WEEKLY_SCHED_TRANSFER_SUN_RE_ROOM_NM_BTN", noText);
                      m_aryMidListSchReRoomNmBtn.Add(colName);
                      gdBase.Cols[colName].AllowEditing = false;
                      gdBase.Cols[colName].AllowSorting = false;
                      gdBase.Cols[colName].AllowFiltering = AllowFiltering.None;
                      // Each slot ends with four time columns, each collected in its own list: SH,
                      // SM, EH and EM. None of them gets an editing, sorting or filtering
                      // restriction here. Counting every add call, a slot makes 29 calls: 5
                      // destination, 10 node, 4 mobile, 6 RE and 4 time.
                      colName = "TS_WEEKLY_SCHED_TRANSFER_SUN_START_H_" + noText;
                      gdBase.AddTransScheduleData(colName, "TS_WEEKLY_SCHED_TRANSFER_SUN_START_H", noText);
                      m_aryMidListSchSH.Add(colName);
                      colName = "TS_WEEKLY_SCHED_TRANSFER_SUN_START_M_" + noText;
                      gdBase.AddTransScheduleData(colName, "TS_WEEKLY_SCHED_TRANSFER_SUN_START_M", noText);
                      m_aryMidListSchSM.Add(colName);
                      colName = "TS_WEEKLY_SCHED_TRANSFER_SUN_END_H_" + noText;
                      gdBase.AddTransScheduleData(colName, "TS_WEEKLY_SCHED_TRANSFER_SUN_END_H", noText);
                      m_aryMidListSchEH.Add(colName);
                      colName = "TS_WEEKLY_SCHED_TRANSFER_SUN_END_M_" + noText;
                      // The slot's END_M column is added last. Its name is the day's END_M header
                      // key plus the slot suffix, which keeps it distinct from the unsuffixed key
                      // that triggered this block.
                      gdBase.AddTransScheduleData(colName, "TS_WEEKLY_SCHED_TRANSFER_SUN_END_M", noText);
                      m_aryMidListSchEM.Add(colName);
                    }
                  }
                }
                // After the last slot, control moves on to the next header key. Any later Sunday
                // sub-keys in the enumeration are still skipped by the first case group.
                continue;
              // The Monday block is the same as Sunday's except for the day prefix and flag index
              // 1. A change to the column layout of one day block has to be repeated in all seven
              // day blocks and in the individual block, or the per-kind lists would hold different
              // sets of columns for different days.
              case "TS_WEEKLY_SCHED_TRANSFER_MON_END_M":
                if (MainDataList.SchedData.TransWeekly[1])
                {
                  noDigits = SSCommon.GetMaximumNumberOfDisplayDigits(12);
                  nodeDigits = SSCommon.GetMaximumNumberOfDisplayDigits(10);
                  // The loop variable name differs from the other blocks, but the bounds and the
                  // inclusive range test against the shared weekly Start and End are the same, so
                  // Monday and Sunday always get the same slot numbers.
                  for (int j = 1; j <= 12; ++j)
                  {
                    if (j >= MainDataList.SchedData.TransWeeklyStart && j <= MainDataList.SchedData.TransWeeklyEnd)
                    {
                      noText = SSCommon.ZeroFillFormat(j, noDigits);
                      colName = "TS_WEEKLY_SCHED_TRANSFER_MON_DST_TOU_NO_CD_" + noText;
                      gdBase.AddTransScheduleData(colName, "TS_WEEKLY_SCHED_TRANSFER_MON_DST_TOU_NO_CD", noText);
                      m_aryMidListSchTouNo.Add(colName);
                      gdBase.Cols[colName].AllowEditing = false;
                      colName = "TS_WEEKLY_SCHED_TRANSFER_MON_DST_ROOM_NO_CD_" + noText;
                      gdBase.AddTransScheduleData(colName, "TS_WEEKLY_SCHED_TRANSFER_MON_DST_ROOM_NO_CD", noText);
                      m_aryMidListSchRoomNo.Add(colName);
                      gdBase.Cols[colName].AllowEditing = false;
                      colName = "TS_WEEKLY_SCHED_TRANSFER_MON_DST_ROOM_NM_" + noText;
                      gdBase.AddTransScheduleData(colName, "TS_WEEKLY_SCHED_TRANSFER_MON_DST_ROOM_NM", noText);
                      m_aryMidListSchRoomNm.Add(colName);
                      gdBase.Cols[colName].AllowEditing = false;
                      colName = "TS_WEEKLY_SCHED_TRANSFER_MON_DST_ROOM_NM_BTN_" + noText;
                      gdBase.AddTransScheduleData(colName, "TS_WEEKLY_SCHED_TRANSFER_MON_DST_ROOM_NM_BTN", noText);
                      m_aryMidListSchRoomNmBtn.Add(colName);
                      gdBase.Cols[colName].AllowEditing = false;
                      gdBase.Cols[colName].AllowSorting = false;
                      gdBase.Cols[colName].AllowFiltering = AllowFiltering.None;
                      colName = "TS_WEEKLY_SCHED_TRANSFER_MON_DST_NODE_NO_BTN_" + noText;
                      gdBase.AddTransScheduleData(colName, "TS_WEEKLY_SCHED_TRANSFER_MON_DST_NODE_NO_BTN", noText);
                      m_aryMidListSchNodeBtn.Add(colName);
                      gdBase.Cols[colName].AllowEditing = false;
                      gdBase.Cols[colName].AllowSorting = false;
                      gdBase.Cols[colName].AllowFiltering = AllowFiltering.None;
                      // Monday's node columns are appended to m_aryMidListSchNode after any Sunday
                      // ones. With Sunday and Monday enabled and one slot, the list holds ten
                      // Sunday names followed by ten Monday names.
                      for (int index = 1; index <= 10; ++index)
                      {
                        colName = "TS_WEEKLY_SCHED_TRANSFER_MON_DST_NODE_NO" + SSCommon.ZeroFillFormat(index, nodeDigits) + "_" + noText;
                        gdBase.AddTransScheduleData(colName, "TS_WEEKLY_SCHED_TRANSFER_MON_DST_NODE_NO" + SSCommon.ZeroFillFormat(index, nodeDigits), noText);
                        m_aryMidListSchNode.Add(colName);
                      }
                      colName = "TS_WEEKLY_SCHED_TRANSFER_MON_DST_MOBILE_TOU_NO_CD_" + noText;
                      gdBase.AddTransScheduleData(colName, "TS_WEEKLY_SCHED_TRANSFER_MON_DST_MOBILE_TOU_NO_CD", noText);
                      m_aryMidListSchMobileTouNo.Add(colName);
                      gdBase.Cols[colName].AllowEditing = false;
                      colName = "TS_WEEKLY_SCHED_TRANSFER_MON_DST_MOBILE_ROOM_NO_CD_" + noText;
                      gdBase.AddTransScheduleData(colName, "TS_WEEKLY_SCHED_TRANSFER_MON_DST_MOBILE_ROOM_NO_CD", noText);
                      m_aryMidListSchMobileRoomNo.Add(colName);
                      gdBase.Cols[colName].AllowEditing = false;
                      colName = "TS_WEEKLY_SCHED_TRANSFER_MON_DST_MOBILE_ROOM_NM_" + noText;
                      gdBase.AddTransScheduleData(colName, "TS_WEEKLY_SCHED_TRANSFER_MON_DST_MOBILE_ROOM_NM", noText);
                      m_aryMidListSchMobileRoomNm.Add(colName);
                      gdBase.Cols[colName].AllowEditing = false;
                      colName = "TS_WEEKLY_SCHED_TRANSFER_MON_DST_MOBILE_ROOM_NM_BTN_" + noText;
                      gdBase.AddTransScheduleData(colName, "TS_WEEKLY_SCHED_TRANSFER_MON_DST_MOBILE_ROOM_NM_BTN", noText);
                      m_aryMidListSchMobileRoomNmBtn.Add(colName);
                      gdBase.Cols[colName].AllowEditing = false;
                      gdBase.Cols[colName].AllowSorting = false;
                      gdBase.Cols[colName].AllowFiltering = AllowFiltering.None;
                      colName = "TS_WEEKLY_SCHED_TRANSFER_MON_RE_DST_NODE_NO_BTN_" + noText;
                      gdBase.AddTransScheduleData(colName, "TS_WEEKLY_SCHED_TRANSFER_MON_RE_DST_NODE_NO_BTN", noText);
                      m_aryMidListSchReNodeBtn.Add(colName);
                      gdBase.Cols[colName].AllowEditing = false;
                      gdBase.Cols[colName].AllowSorting = false;
                      gdBase.Cols[colName].AllowFiltering = AllowFiltering.None;
                      colName = "TS_WEEKLY_SCHED_TRANSFER_MON_RE_DST_NODE_NO_" + noText;
                      gdBase.AddTransScheduleData(colName, "TS_WEEKLY_SCHED_TRANSFER_MON_RE_DST_NODE_NO", noText);
                      m_aryMidListSchReNode.Add(colName);
                      colName = "TS_WEEKLY_SCHED_TRANSFER_MON_RE_TOU_NO_CD_" + noText;
                      gdBase.AddTransScheduleData(colName, "TS_WEEKLY_SCHED_TRANSFER_MON_RE_TOU_NO_CD", noText);
                      m_aryMidListSchReTouNo.Add(colName);
                      gdBase.Cols[colName].AllowEditing = false;
                      colName = "TS_WEEKLY_SCHED_TRANSFER_MON_RE_ROOM_NO_CD_" + noText;
                      gdBase.AddTransScheduleData(colName, "TS_WEEKLY_SCHED_TRANSFER_MON_RE_ROOM_NO_CD", noText);
                      m_aryMidListSchReRoomNo.Add(colName);
                      gdBase.Cols[colName].AllowEditing = false;
                      colName = "TS_WEEKLY_SCHED_TRANSFER_MON_RE_ROOM_NM_" + noText;
                      gdBase.AddTransScheduleData(colName, "TS_WEEKLY_SCHED_TRANSFER_MON_RE_ROOM_NM", noText);
                      m_aryMidListSchReRoomNm.Add(colName);
                      gdBase.Cols[colName].AllowEditing = false;
                      colName = "TS_WEEKLY_SCHED_TRANSFER_MON_RE_ROOM_NM_BTN_" + noText;
                      gdBase.AddTransScheduleData(colName, "TS_WEEKLY_SCHED_TRANSFER_MON_RE_ROOM_NM_BTN", noText);
                      m_aryMidListSchReRoomNmBtn.Add(colName);
                      gdBase.Cols[colName].AllowEditing = false;
                      gdBase.Cols[colName].AllowSorting = false;
                      gdBase.Cols[colName].AllowFiltering = AllowFiltering.None;
                      colName = "TS_WEEKLY_SCHED_TRANSFER_MON_START_H_" + noText;
                      gdBase.AddTransScheduleData(colName, "TS_WEEKLY_SCHED_TRANSFER_MON_START_H", noText);
                      m_aryMidListSchSH.Add(colName);
                      colName = "TS_WEEKLY_SCHED_TRANSFER_MON_START_M_" + noText;
                      gdBase.AddTransScheduleData(colName, "TS_WEEKLY_SCHED_TRANSFER_MON_START_M", noText);
                      m_aryMidListSchSM.Add(colName);
                      colName = "TS_WEEKLY_SCHED_TRANSFER_MON_END_H_" + noText;
                      gdBase.AddTransScheduleData(colName, "TS_WEEKLY_SCHED_TRANSFER_MON_END_H", noText);
                      m_aryMidListSchEH.Add(colName);
                      colName = "TS_WEEKLY_SCHED_TRANSFER_MON_END_M_" + noText;
                      gdBase.AddTransScheduleData(colName, "TS_WEEKLY_SCHED_TRANSFER_MON_END_M", noText);
                      m_aryMidListSchEM.Add(colName);
                    }
                  }
                }
                continue;
              // Tuesday uses flag index 2. When the weekly range is empty, for example Start 8
              // with End 4, this block adds no column even with the flag set, and execution goes
              // straight to the continue.
              case "TS_WEEKLY_SCHED_TRANSFER_TUE_END_M":
                if (MainDataList.SchedData.TransWeekly[2])
                {
                  noDigits = SSCommon.GetMaximumNumberOfDisplayDigits(12);
                  nodeDigits = SSCommon.GetMaximumNumberOfDisplayDigits(10);
                  // With Start and End both 12, only the final iteration passes the range test, so
                  // Tuesday gets exactly one slot group of 29 add calls.
                  for (int k = 1; k <= 12; ++k)
                  {
                    if (k >= MainDataList.SchedData.TransWeeklyStart && k <= MainDataList.SchedData.TransWeeklyEnd)
                    {
                      noText = SSCommon.ZeroFillFormat(k, noDigits);
                      colName = "TS_WEEKLY_SCHED_TRANSFER_TUE_DST_TOU_NO_CD_" + noText;
                      gdBase.AddTransScheduleData(colName, "TS_WEEKLY_SCHED_TRANSFER_TUE_DST_TOU_NO_CD", noText);
                      m_aryMidListSchTouNo.Add(colName);
                      gdBase.Cols[colName].AllowEditing = false;
                      colName = "TS_WEEKLY_SCHED_TRANSFER_TUE_DST_ROOM_NO_CD_" + noText;
                      gdBase.AddTransScheduleData(colName, "TS_WEEKLY_SCHED_TRANSFER_TUE_DST_ROOM_NO_CD", noText);
                      m_aryMidListSchRoomNo.Add(colName);
                      gdBase.Cols[colName].AllowEditing = false;
                      colName = "TS_WEEKLY_SCHED_TRANSFER_TUE_DST_ROOM_NM_" + noText;
                      gdBase.AddTransScheduleData(colName, "TS_WEEKLY_SCHED_TRANSFER_TUE_DST_ROOM_NM", noText);
                      m_aryMidListSchRoomNm.Add(colName);
                      gdBase.Cols[colName].AllowEditing = false;
                      colName = "TS_WEEKLY_SCHED_TRANSFER_TUE_DST_ROOM_NM_BTN_" + noText;
                      gdBase.AddTransScheduleData(colName, "TS_WEEKLY_SCHED_TRANSFER_TUE_DST_ROOM_NM_BTN", noText);
                      m_aryMidListSchRoomNmBtn.Add(colName);
                      gdBase.Cols[colName].AllowEditing = false;
                      gdBase.Cols[colName].AllowSorting = false;
                      gdBase.Cols[colName].AllowFiltering = AllowFiltering.None;
                      colName = "TS_WEEKLY_SCHED_TRANSFER_TUE_DST_NODE_NO_BTN_" + noText;
                      gdBase.AddTransScheduleData(colName, "TS_WEEKLY_SCHED_TRANSFER_TUE_DST_NODE_NO_BTN", noText);
                      m_aryMidListSchNodeBtn.Add(colName);
                      gdBase.Cols[colName].AllowEditing = false;
                      gdBase.Cols[colName].AllowSorting = false;
                      gdBase.Cols[colName].AllowFiltering = AllowFiltering.None;
                      for (int index = 1; index <= 10; ++index)
                      {
                        // Node columns for Tuesday use the same node-then-slot naming, so a name
                        // such as the TUE node key plus node text plus "_" plus slot text is
                        // unique across days because of the day prefix.
                        colName = "TS_WEEKLY_SCHED_TRANSFER_TUE_DST_NODE_NO" + SSCommon.ZeroFillFormat(index, nodeDigits) + "_" + noText;
                        gdBase.AddTransScheduleData(colName, "TS_WEEKLY_SCHED_TRANSFER_TUE_DST_NODE_NO" + SSCommon.ZeroFillFormat(index, nodeDigits), noText);
                        m_aryMidListSchNode.Add(colName);
                      }
                      colName = "TS_WEEKLY_SCHED_TRANSFER_TUE_DST_MOBILE_TOU_NO_CD_" + noText;
                      gdBase.AddTransScheduleData(colName, "TS_WEEKLY_SCHED_TRANSFER_TUE_DST_MOBILE_TOU_NO_CD", noText);
                      m_aryMidListSchMobileTouNo.Add(colName);
                      gdBase.Cols[colName].AllowEditing = false;
                      colName = "TS_WEEKLY_SCHED_TRANSFER_TUE_DST_MOBILE_ROOM_NO_CD_" + noText;
                      gdBase.AddTransScheduleData(colName, "TS_WEEKLY_SCHED_TRANSFER_TUE_DST_MOBILE_ROOM_NO_CD", noText);
                      m_aryMidListSchMobileRoomNo.Add(colName);
                      gdBase.Cols[colName].AllowEditing = false;
                      colName = "TS_WEEKLY_SCHED_TRANSFER_TUE_DST_MOBILE_ROOM_NM_" + noText;
                      gdBase.AddTransScheduleData(colName, "TS_WEEKLY_SCHED_TRANSFER_TUE_DST_MOBILE_ROOM_NM", noText);
                      m_aryMidListSchMobileRoomNm.Add(colName);
                      gdBase.Cols[colName].AllowEditing = false;
                      colName = "TS_WEEKLY_SCHED_TRANSFER_TUE_DST_MOBILE_ROOM_NM_BTN_" + noText;
                      gdBase.AddTransScheduleData(colName, "TS_WEEKLY_SCHED_TRANSFER_TUE_DST_MOBILE_ROOM_NM_BTN", noText);
                      m_aryMidListSchMobileRoomNmBtn.Add(colName);
                      gdBase.Cols[colName].AllowEditing = false;
                      gdBase.Cols[colName].AllowSorting = false;
                      gdBase.Cols[colName].AllowFiltering = AllowFiltering.None;
                      colName = "TS_WEEKLY_SCHED_TRANSFER_TUE_RE_DST_NODE_NO_BTN_" + noText;
                      gdBase.AddTransScheduleData(colName, "TS_WEEKLY_SCHED_TRANSFER_TUE_RE_DST_NODE_NO_BTN", noText);
                      m_aryMidListSchReNodeBtn.Add(colName);
                      gdBase.Cols[colName].AllowEditing = false;
                      gdBase.Cols[colName].AllowSorting = false;
                      gdBase.Cols[colName].AllowFiltering = AllowFiltering.None;
                      colName = "TS_WEEKLY_SCHED_TRANSFER_TUE_RE_DST_NODE_NO_" + noText;
                      gdBase.AddTransScheduleData(colName, "TS_WEEKLY_SCHED_TRANSFER_TUE_RE_DST_NODE_NO", noText);
                      m_aryMidListSchReNode.Add(colName);
                      colName = "TS_WEEKLY_SCHED_TRANSFER_TUE_RE_TOU_NO_CD_" + noText;
                      gdBase.AddTransScheduleData(colName, "TS_WEEKLY_SCHED_TRANSFER_TUE_RE_TOU_NO_CD", noText);
                      m_aryMidListSchReTouNo.Add(colName);
                      gdBase.Cols[colName].AllowEditing = false;
                      colName = "TS_WEEKLY_SCHED_TRANSFER_TUE_RE_ROOM_NO_CD_" + noText;
                      gdBase.AddTransScheduleData(colName, "TS_WEEKLY_SCHED_TRANSFER_TUE_RE_ROOM_NO_CD", noText);
                      m_aryMidListSchReRoomNo.Add(colName);
                      gdBase.Cols[colName].AllowEditing = false;
                      colName = "TS_WEEKLY_SCHED_TRANSFER_TUE_RE_ROOM_NM_" + noText;
                      gdBase.AddTransScheduleData(colName, "TS_WEEKLY_SCHED_TRANSFER_TUE_RE_ROOM_NM", noText);
                      m_aryMidListSchReRoomNm.Add(colName);
                      gdBase.Cols[colName].AllowEditing = false;
                      colName = "TS_WEEKLY_SCHED_TRANSFER_TUE_RE_ROOM_NM_BTN_" + noText;
                      gdBase.AddTransScheduleData(colName, "TS_WEEKLY_SCHED_TRANSFER_TUE_RE_ROOM_NM_BTN", noText);
                      m_aryMidListSchReRoomNmBtn.Add(colName);
                      gdBase.Cols[colName].AllowEditing = false;
                      gdBase.Cols[colName].AllowSorting = false;
                      gdBase.Cols[colName].AllowFiltering = AllowFiltering.None;
                      colName = "TS_WEEKLY_SCHED_TRANSFER_TUE_START_H_" + noText;
                      gdBase.AddTransScheduleData(colName, "TS_WEEKLY_SCHED_TRANSFER_TUE_START_H", noText);
                      m_aryMidListSchSH.Add(colName);
                      colName = "TS_WEEKLY_SCHED_TRANSFER_TUE_START_M_" + noText;
                      gdBase.AddTransScheduleData(colName, "TS_WEEKLY_SCHED_TRANSFER_TUE_START_M", noText);
                      m_aryMidListSchSM.Add(colName);
                      colName = "TS_WEEKLY_SCHED_TRANSFER_TUE_END_H_" + noText;
                      gdBase.AddTransScheduleData(colName, "TS_WEEKLY_SCHED_TRANSFER_TUE_END_H", noText);
                      m_aryMidListSchEH.Add(colName);
                      colName = "TS_WEEKLY_SCHED_TRANSFER_TUE_END_M_" + noText;
                      gdBase.AddTransScheduleData(colName, "TS_WEEKLY_SCHED_TRANSFER_TUE_END_M", noText);
                      m_aryMidListSchEM.Add(colName);
                    }
                  }
                }
                continue;
              // Wednesday uses flag index 3. The flag only decides whether columns are created. It
              // says nothing about the data, which the per-row update calls fill in later.
              case "TS_WEEKLY_SCHED_TRANSFER_WED_END_M":
                if (MainDataList.SchedData.TransWeekly[3])
                {
                  noDigits = SSCommon.GetMaximumNumberOfDisplayDigits(12);
                  nodeDigits = SSCommon.GetMaximumNumberOfDisplayDigits(10);
                  // The same 1 to 12 loop and weekly range apply here. An enabled day with the
                  // full range 1 to 12 makes 12 × 29 = 348 add calls.
                  for (int l = 1; l <= 12; ++l)
                  {
                    if (l >= MainDataList.SchedData.TransWeeklyStart && l <= MainDataList.SchedData.TransWeeklyEnd)
                    {
                      noText = SSCommon.ZeroFillFormat(l, noDigits);
                      colName = "TS_WEEKLY_SCHED_TRANSFER_WED_DST_TOU_NO_CD_" + noText;
                      gdBase.AddTransScheduleData(colName, "TS_WEEKLY_SCHED_TRANSFER_WED_DST_TOU_NO_CD", noText);
                      m_aryMidListSchTouNo.Add(colName);
                      gdBase.Cols[colName].AllowEditing = false;
                      colName = "TS_WEEKLY_SCHED_TRANSFER_WED_DST_ROOM_NO_CD_" + noText;
                      gdBase.AddTransScheduleData(colName, "TS_WEEKLY_SCHED_TRANSFER_WED_DST_ROOM_NO_CD", noText);
                      m_aryMidListSchRoomNo.Add(colName);
                      gdBase.Cols[colName].AllowEditing = false;
                      colName = "TS_WEEKLY_SCHED_TRANSFER_WED_DST_ROOM_NM_" + noText;
                      gdBase.AddTransScheduleData(colName, "TS_WEEKLY_SCHED_TRANSFER_WED_DST_ROOM_NM", noText);
                      m_aryMidListSchRoomNm.Add(colName);
                      gdBase.Cols[colName].AllowEditing = false;
                      colName = "TS_WEEKLY_SCHED_TRANSFER_WED_DST_ROOM_NM_BTN_" + noText;
                      gdBase.AddTransScheduleData(colName, "TS_WEEKLY_SCHED_TRANSFER_WED_DST_ROOM_NM_BTN", noText);
                      m_aryMidListSchRoomNmBtn.Add(colName);
                      gdBase.Cols[colName].AllowEditing = false;
                      gdBase.Cols[colName].AllowSorting = false;
                      gdBase.Cols[colName].AllowFiltering = AllowFiltering.None;
                      // As in the other days, the destination node button precedes Wednesday's ten
                      // node columns and is barred from editing, sorting and filtering.
                      colName = "TS_WEEKLY_SCHED_TRANSFER_WED_DST_NODE_NO_BTN_" + noText;
                      gdBase.AddTransScheduleData(colName, "TS_WEEKLY_SCHED_TRANSFER_WED_DST_NODE_NO_BTN", noText);
                      m_aryMidListSchNodeBtn.Add(colName);
                      gdBase.Cols[colName].AllowEditing = false;
                      gdBase.Cols[colName].AllowSorting = false;
                      gdBase.Cols[colName].AllowFiltering = AllowFiltering.None;
                      for (int index = 1; index <= 10; ++index)
                      {
                        colName = "TS_WEEKLY_SCHED_TRANSFER_WED_DST_NODE_NO" + SSCommon.ZeroFillFormat(index, nodeDigits) + "_" + noText;
                        gdBase.AddTransScheduleData(colName, "TS_WEEKLY_SCHED_TRANSFER_WED_DST_NODE_NO" + SSCommon.ZeroFillFormat(index, nodeDigits), noText);
                        m_aryMidListSchNode.Add(colName);
                      }
                      colName = "TS_WEEKLY_SCHED_TRANSFER_WED_DST_MOBILE_TOU_NO_CD_" + noText;
                      gdBase.AddTransScheduleData(colName, "TS_WEEKLY_SCHED_TRANSFER_WED_DST_MOBILE_TOU_NO_CD", noText);
                      m_aryMidListSchMobileTouNo.Add(colName);
                      gdBase.Cols[colName].AllowEditing = false;
                      colName = "TS_WEEKLY_SCHED_TRANSFER_WED_DST_MOBILE_ROOM_NO_CD_" + noText;
                      gdBase.AddTransScheduleData(colName, "TS_WEEKLY_SCHED_TRANSFER_WED_DST_MOBILE_ROOM_NO_CD", noText);
                      m_aryMidListSchMobileRoomNo.Add(colName);
                      gdBase.Cols[colName].AllowEditing = false;
                      colName = "TS_WEEKLY_SCHED_TRANSFER_WED_DST_MOBILE_ROOM_NM_" + noText;
                      gdBase.AddTransScheduleData(colName, "TS_WEEKLY_SCHED_TRANSFER_WED_DST_MOBILE_ROOM_NM", noText);
                      m_aryMidListSchMobileRoomNm.Add(colName);
                      gdBase.Cols[colName].AllowEditing = false;
                      colName = "TS_WEEKLY_SCHED_TRANSFER_WED_DST_MOBILE_ROOM_NM_BTN_" + noText;
                      gdBase.AddTransScheduleData(colName, "TS_WEEKLY_SCHED_TRANSFER_WED_DST_MOBILE_ROOM_NM_BTN", noText);
                      m_aryMidListSchMobileRoomNmBtn.Add(colName);
                      gdBase.Cols[colName].AllowEditing = false;
                      gdBase.Cols[colName].AllowSorting = false;
                      gdBase.Cols[colName].AllowFiltering = AllowFiltering.None;
                      colName = "TS_WEEKLY_SCHED_TRANSFER_WED_RE_DST_NODE_NO_BTN_" + noText;
                      gdBase.AddTransScheduleData(colName, "TS_WEEKLY_SCHED_TRANSFER_WED_RE_DST_NODE_NO_BTN", noText);
                      m_aryMidListSchReNodeBtn.Add(colName);
                      gdBase.Cols[colName].AllowEditing = false;
                      gdBase.Cols[colName].AllowSorting = false;
                      gdBase.Cols[colName].AllowFiltering = AllowFiltering.None;
                      colName = "TS_WEEKLY_SCHED_TRANSFER_WED_RE_DST_NODE_NO_" + noText;
                      gdBase.AddTransScheduleData(colName, "TS_WEEKLY_SCHED_TRANSFER_WED_RE_DST_NODE_NO", noText);
                      m_aryMidListSchReNode.Add(colName);
                      colName = "TS_WEEKLY_SCHED_TRANSFER_WED_RE_TOU_NO_CD_" + noText;
                      gdBase.AddTransScheduleData(colName, "TS_WEEKLY_SCHED_TRANSFER_WED_RE_TOU_NO_CD", noText);
                      m_aryMidListSchReTouNo.Add(colName);
                      gdBase.Cols[colName].AllowEditing = false;
                      colName = "TS_WEEKLY_SCHED_TRANSFER_WED_RE_ROOM_NO_CD_" + noText;
                      gdBase.AddTransScheduleData(colName, "TS_WEEKLY_SCHED_TRANSFER_WED_RE_ROOM_NO_CD", noText);
                      m_aryMidListSchReRoomNo.Add(colName);
                      gdBase.Cols[colName].AllowEditing = false;
                      colName = "TS_WEEKLY_SCHED_TRANSFER_WED_RE_ROOM_NM_" + noText;
                      gdBase.AddTransScheduleData(colName, "TS_WEEKLY_SCHED_TRANSFER_WED_RE_ROOM_NM", noText);
                      m_aryMidListSchReRoomNm.Add(colName);
                      gdBase.Cols[colName].AllowEditing = false;
                      colName = "TS_WEEKLY_SCHED_TRANSFER_WED_RE_ROOM_NM_BTN_" + noText;
                      gdBase.AddTransScheduleData(colName, "TS_WEEKLY_SCHED_TRANSFER_WED_RE_ROOM_NM_BTN", noText);
                      m_aryMidListSchReRoomNmBtn.Add(colName);
                      gdBase.Cols[colName].AllowEditing = false;
                      gdBase.Cols[colName].AllowSorting = false;
                      gdBase.Cols[colName].AllowFiltering = AllowFiltering.None;
                      colName = "TS_WEEKLY_SCHED_TRANSFER_WED_START_H_" + noText;
                      gdBase.AddTransScheduleData(colName, "TS_WEEKLY_SCHED_TRANSFER_WED_START_H", noText);
                      m_aryMidListSchSH.Add(colName);
                      colName = "TS_WEEKLY_SCHED_TRANSFER_WED_START_M_" + noText;
                      gdBase.AddTransScheduleData(colName, "TS_WEEKLY_SCHED_TRANSFER_WED_START_M", noText);
                      m_aryMidListSchSM.Add(colName);
                      colName = "TS_WEEKLY_SCHED_TRANSFER_WED_END_H_" + noText;
                      gdBase.AddTransScheduleData(colName, "TS_WEEKLY_SCHED_TRANSFER_WED_END_H", noText);
                      m_aryMidListSchEH.Add(colName);
                      colName = "TS_WEEKLY_SCHED_TRANSFER_WED_END_M_" + noText;
                      gdBase.AddTransScheduleData(colName, "TS_WEEKLY_SCHED_TRANSFER_WED_END_M", noText);
                      m_aryMidListSchEM.Add(colName);
                    }
                  }
                }
                continue;
              // Thursday uses flag index 4, and its keys carry the "THR" day code in every column
              // name built here.
              case "TS_WEEKLY_SCHED_TRANSFER_THR_END_M":
                if (MainDataList.SchedData.TransWeekly[4])
                {
                  noDigits = SSCommon.GetMaximumNumberOfDisplayDigits(12);
                  nodeDigits = SSCommon.GetMaximumNumberOfDisplayDigits(10);
                  // The slot numbers and their zero-fill come from the same noDigits value as the
                  // earlier days, so the Thursday suffixes match those of other days for the same
                  // slot number.
                  for (int m = 1; m <= 12; ++m)
                  {
                    if (m >= MainDataList.SchedData.TransWeeklyStart && m <= MainDataList.SchedData.TransWeeklyEnd)
                    {
                      noText = SSCommon.ZeroFillFormat(m, noDigits);
                      colName = "TS_WEEKLY_SCHED_TRANSFER_THR_DST_TOU_NO_CD_" + noText;
                      gdBase.AddTransScheduleData(colName, "TS_WEEKLY_SCHED_TRANSFER_THR_DST_TOU_NO_CD", noText);
                      m_aryMidListSchTouNo.Add(colName);
                      gdBase.Cols[colName].AllowEditing = false;
                      colName = "TS_WEEKLY_SCHED_TRANSFER_THR_DST_ROOM_NO_CD_" + noText;
                      gdBase.AddTransScheduleData(colName, "TS_WEEKLY_SCHED_TRANSFER_THR_DST_ROOM_NO_CD", noText);
                      m_aryMidListSchRoomNo.Add(colName);
                      gdBase.Cols[colName].AllowEditing = false;
                      colName = "TS_WEEKLY_SCHED_TRANSFER_THR_DST_ROOM_NM_" + noText;
                      gdBase.AddTransScheduleData(colName, "TS_WEEKLY_SCHED_TRANSFER_THR_DST_ROOM_NM", noText);
                      m_aryMidListSchRoomNm.Add(colName);
                      gdBase.Cols[colName].AllowEditing = false;
                      colName = "TS_WEEKLY_SCHED_TRANSFER_THR_DST_ROOM_NM_BTN_" + noText;
                      gdBase.AddTransScheduleData(colName, "TS_WEEKLY_SCHED_TRANSFER_THR_DST_ROOM_NM_BTN", noText);
                      m_aryMidListSchRoomNmBtn.Add(colName);
                      gdBase.Cols[colName].AllowEditing = false;
                      gdBase.Cols[colName].AllowSorting = false;
                      gdBase.Cols[colName].AllowFiltering = AllowFiltering.None;
                      colName = "TS_WEEKLY_SCHED_TRANSFER_THR_DST_NODE_NO_BTN_" + noText;
                      gdBase.AddTransScheduleData(colName, "TS_WEEKLY_SCHED_TRANSFER_THR_DST_NODE_NO_BTN", noText);
                      m_aryMidListSchNodeBtn.Add(colName);
                      gdBase.Cols[colName].AllowEditing = false;
                      gdBase.Cols[colName].AllowSorting = false;
                      gdBase.Cols[colName].AllowFiltering = AllowFiltering.None;
                      for (int index = 1; index <= 10; ++index)
                      {
                        colName = "TS_WEEKLY_SCHED_TRANSFER_THR_DST_NODE_NO" + SSCommon.ZeroFillFormat(index, nodeDigits) + "_" + noText;
                        gdBase.AddTransScheduleData(colName, "TS_WEEKLY_SCHED_TRANSFER_THR_DST_NODE_NO" + SSCommon.ZeroFillFormat(index, nodeDigits), noText);
                        m_aryMidListSchNode.Add(colName);
                      }
                      colName = "TS_WEEKLY_SCHED_TRANSFER_THR_DST_MOBILE_TOU_NO_CD_" + noText;
                      gdBase.AddTransScheduleData(colName, "TS_WEEKLY_SCHED_TRANSFER_THR_DST_MOBILE_TOU_NO_CD", noText);
                      m_aryMidListSchMobileTouNo.Add(colName);
                      gdBase.Cols[colName].AllowEditing = false;
                      colName = "TS_WEEKLY_SCHED_TRANSFER_THR_DST_MOBILE_ROOM_NO_CD_" + noText;
                      gdBase.AddTransScheduleData(colName, "TS_WEEKLY_SCHED_TRANSFER_THR_DST_MOBILE_ROOM_NO_CD", noText);
                      m_aryMidListSchMobileRoomNo.Add(colName);
                      gdBase.Cols[colName].AllowEditing = false;
                      colName = "TS_WEEKLY_SCHED_TRANSFER_THR_DST_MOBILE_ROOM_NM_" + noText;
                      gdBase.AddTransScheduleData(colName, "TS_WEEKLY_SCHED_TRANSFER_THR_DST_MOBILE_ROOM_NM", noText);
                      m_aryMidListSchMobileRoomNm.Add(colName);
                      gdBase.Cols[colName].AllowEditing = false;
                      colName = "TS_WEEKLY_SCHED_TRANSFER_THR_DST_MOBILE_ROOM_NM_BTN_" + noText;
                      gdBase.AddTransScheduleData(colName, "TS_WEEKLY_SCHED_TRANSFER_THR_DST_MOBILE_ROOM_NM_BTN", noText);
                      m_aryMidListSchMobileRoomNmBtn.Add(colName);
                      gdBase.Cols[colName].AllowEditing = false;
                      gdBase.Cols[colName].AllowSorting = false;
                      gdBase.Cols[colName].AllowFiltering = AllowFiltering.None;
                      colName = "TS_WEEKLY_SCHED_TRANSFER_THR_RE_DST_NODE_NO_BTN_" + noText;
                      gdBase.AddTransScheduleData(colName, "TS_WEEKLY_SCHED_TRANSFER_THR_RE_DST_NODE_NO_BTN", noText);
                      m_aryMidListSchReNodeBtn.Add(colName);
                      gdBase.Cols[colName].AllowEditing = false;
                      gdBase.Cols[colName].AllowSorting = false;
                      gdBase.Cols[colName].AllowFiltering = AllowFiltering.None;
                      // Thursday's RE node value column stays editable while the RE tou, room code
                      // and room name columns beside it are locked, the same split as in the other
                      // day blocks.
                      colName = "TS_WEEKLY_SCHED_TRANSFER_THR_RE_DST_NODE_NO_" + noText;
                      gdBase.AddTransScheduleData(colName, "TS_WEEKLY_SCHED_TRANSFER_THR_RE_DST_NODE_NO", noText);
                      m_aryMidListSchReNode.Add(colName);
                      colName = "TS_WEEKLY_SCHED_TRANSFER_THR_RE_TOU_NO_CD_" + noText;
                      gdBase.AddTransScheduleData(colName, "TS_WEEKLY_SCHED_TRANSFER_THR_RE_TOU_NO_CD", noText);
                      m_aryMidListSchReTouNo.Add(colName);
                      gdBase.Cols[colName].AllowEditing = false;
                      colName = "TS_WEEKLY_SCHED_TRANSFER_THR_RE_ROOM_NO_CD_" + noText;
                      gdBase.AddTransScheduleData(colName, "TS_WEEKLY_SCHED_TRANSFER_THR_RE_ROOM_NO_CD", noText);
                      m_aryMidListSchReRoomNo.Add(colName);
                      gdBase.Cols[colName].AllowEditing = false;
                      colName = "TS_WEEKLY_SCHED_TRANSFER_THR_RE_ROOM_NM_" + noText;
                      gdBase.AddTransScheduleData(colName, "TS_WEEKLY_SCHED_TRANSFER_THR_RE_ROOM_NM", noText);
                      m_aryMidListSchReRoomNm.Add(colName);
                      gdBase.Cols[colName].AllowEditing = false;
                      colName = "TS_WEEKLY_SCHED_TRANSFER_THR_RE_ROOM_NM_BTN_" + noText;
                      gdBase.AddTransScheduleData(colName, "TS_WEEKLY_SCHED_TRANSFER_THR_RE_ROOM_NM_BTN", noText);
                      m_aryMidListSchReRoomNmBtn.Add(colName);
                      gdBase.Cols[colName].AllowEditing = false;
                      gdBase.Cols[colName].AllowSorting = false;
                      gdBase.Cols[colName].AllowFiltering = AllowFiltering.None;
                      colName = "TS_WEEKLY_SCHED_TRANSFER_THR_START_H_" + noText;
                      gdBase.AddTransScheduleData(colName, "TS_WEEKLY_SCHED_TRANSFER_THR_START_H", noText);
                      m_aryMidListSchSH.Add(colName);
                      colName = "TS_WEEKLY_SCHED_TRANSFER_THR_START_M_" + noText;
                      gdBase.AddTransScheduleData(colName, "TS_WEEKLY_SCHED_TRANSFER_THR_START_M", noText);
                      m_aryMidListSchSM.Add(colName);
                      colName = "TS_WEEKLY_SCHED_TRANSFER_THR_END_H_" + noText;
                      gdBase.AddTransScheduleData(colName, "TS_WEEKLY_SCHED_TRANSFER_THR_END_H", noText);
                      m_aryMidListSchEH.Add(colName);
                      colName = "TS_WEEKLY_SCHED_TRANSFER_THR_END_M_" + noText;
                      gdBase.AddTransScheduleData(colName, "TS_WEEKLY_SCHED_TRANSFER_THR_END_M", noText);
                      m_aryMidListSchEM.Add(colName);
                    }
                  }
                }
                continue;
              // Friday uses flag index 5. Columns are added only when both the flag and the
              // FRI_END_M header's visibility allow it.
              case "TS_WEEKLY_SCHED_TRANSFER_FRI_END_M":
                if (MainDataList.SchedData.TransWeekly[5])
                {
                  noDigits = SSCommon.GetMaximumNumberOfDisplayDigits(12);
                  nodeDigits = SSCommon.GetMaximumNumberOfDisplayDigits(10);
                  // The range check here reads TransWeeklyStart and TransWeeklyEnd again for each
                  // slot, the same shared values used by every other day.
                  for (int n = 1; n <= 12; ++n)
                  {
                    if (n >= MainDataList.SchedData.TransWeeklyStart && n <= MainDataList.SchedData.TransWeeklyEnd)
                    {
                      noText = SSCommon.ZeroFillFormat(n, noDigits);
                      colName = "TS_WEEKLY_SCHED_TRANSFER_FRI_DST_TOU_NO_CD_" + noText;
                      gdBase.AddTransScheduleData(colName, "TS_WEEKLY_SCHED_TRANSFER_FRI_DST_TOU_NO_CD", noText);
                      m_aryMidListSchTouNo.Add(colName);
                      gdBase.Cols[colName].AllowEditing = false;
                      colName = "TS_WEEKLY_SCHED_TRANSFER_FRI_DST_ROOM_NO_CD_" + noText;
                      gdBase.AddTransScheduleData(colName, "TS_WEEKLY_SCHED_TRANSFER_FRI_DST_ROOM_NO_CD", noText);
                      m_aryMidListSchRoomNo.Add(colName);
                      gdBase.Cols[colName].AllowEditing = false;
                      colName = "TS_WEEKLY_SCHED_TRANSFER_FRI_DST_ROOM_NM_" + noText;
                      gdBase.AddTransScheduleData(colName, "TS_WEEKLY_SCHED_TRANSFER_FRI_DST_ROOM_NM", noText);
                      m_aryMidListSchRoomNm.Add(colName);
                      gdBase.Cols[colName].AllowEditing = false;
                      colName = "TS_WEEKLY_SCHED_TRANSFER_FRI_DST_ROOM_NM_BTN_" + noText;
                      gdBase.AddTransScheduleData(colName, "TS_WEEKLY_SCHED_TRANSFER_FRI_DST_ROOM_NM_BTN", noText);
                      m_aryMidListSchRoomNmBtn.Add(colName);
                      gdBase.Cols[colName].AllowEditing = false;
                      gdBase.Cols[colName].AllowSorting = false;
                      gdBase.Cols[colName].AllowFiltering = AllowFiltering.None;
                      // Friday's node button and room-name buttons get the same three restrictions
                      // as the other days: no editing, no sorting and no filtering.
                      colName = "TS_WEEKLY_SCHED_TRANSFER_FRI_DST_NODE_NO_BTN_" + noText;
                      gdBase.AddTransScheduleData(colName, "TS_WEEKLY_SCHED_TRANSFER_FRI_DST_NODE_NO_BTN", noText);
                      m_aryMidListSchNodeBtn.Add(colName);
                      gdBase.Cols[colName].AllowEditing = false;
                      gdBase.Cols[colName].AllowSorting = false;
                      gdBase.Cols[colName].AllowFiltering = AllowFiltering.None;
                      for (int index = 1; index <= 10; ++index)
                      {
                        colName = "TS_WEEKLY_SCHED_TRANSFER_FRI_DST_NODE_NO" + SSCommon.ZeroFillFormat(index, nodeDigits) + "_" + noText;
                        gdBase.AddTransScheduleData(colName, "TS_WEEKLY_SCHED_TRANSFER_FRI_DST_NODE_NO" + SSCommon.ZeroFillFormat(index, nodeDigits), noText);
                        m_aryMidListSchNode.Add(colName);
                      }
                      colName = "TS_WEEKLY_SCHED_TRANSFER_FRI_DST_MOBILE_TOU_NO_CD_" + noText;
                      gdBase.AddTransScheduleData(colName, "TS_WEEKLY_SCHED_TRANSFER_FRI_DST_MOBILE_TOU_NO_CD", noText);
                      m_aryMidListSchMobileTouNo.Add(colName);
                      gdBase.Cols[colName].AllowEditing = false;
                      colName = "TS_WEEKLY_SCHED_TRANSFER_FRI_DST_MOBILE_ROOM_NO_CD_" + noText;
                      gdBase.AddTransScheduleData(colName, "TS_WEEKLY_SCHED_TRANSFER_FRI_DST_MOBILE_ROOM_NO_CD", noText);
                      m_aryMidListSchMobileRoomNo.Add(colName);
                      gdBase.Cols[colName].AllowEditing = false;
                      colName = "TS_WEEKLY_SCHED_TRANSFER_FRI_DST_MOBILE_ROOM_NM_" + noText;
                      gdBase.AddTransScheduleData(colName, "TS_WEEKLY_SCHED_TRANSFER_FRI_DST_MOBILE_ROOM_NM", noText);
                      m_aryMidListSchMobileRoomNm.Add(colName);
                      gdBase.Cols[colName].AllowEditing = false;
                      colName = "TS_WEEKLY_SCHED_TRANSFER_FRI_DST_MOBILE_ROOM_NM_BTN_" + noText;
                      gdBase.AddTransScheduleData(colName, "TS_WEEKLY_SCHED_TRANSFER_FRI_DST_MOBILE_ROOM_NM_BTN", noText);
                      m_aryMidListSchMobileRoomNmBtn.Add(colName);
                      gdBase.Cols[colName].AllowEditing = false;
                      gdBase.Cols[colName].AllowSorting = false;
                      gdBase.Cols[colName].AllowFiltering = AllowFiltering.None;
                      colName = "TS_WEEKLY_SCHED_TRANSFER_FRI_RE_DST_NODE_NO_BTN_" + noText;
                      gdBase.AddTransScheduleData(colName, "TS_WEEKLY_SCHED_TRANSFER_FRI_RE_DST_NODE_NO_BTN", noText);
                      m_aryMidListSchReNodeBtn.Add(colName);
                      gdBase.Cols[colName].AllowEditing = false;
                      gdBase.Cols[colName].AllowSorting = false;
                      gdBase.Cols[colName].AllowFiltering = AllowFiltering.None;
                      colName = "TS_WEEKLY_SCHED_TRANSFER_FRI_RE_DST_NODE_NO_" + noText;
                      gdBase.AddTransScheduleData(colName, "TS_WEEKLY_SCHED_TRANSFER_FRI_RE_DST_NODE_NO", noText);
                      m_aryMidListSchReNode.Add(colName);
                      colName = "TS_WEEKLY_SCHED_TRANSFER_FRI_RE_TOU_NO_CD_" + noText;
                      gdBase.AddTransScheduleData(colName, "TS_WEEKLY_SCHED_TRANSFER_FRI_RE_TOU_NO_CD", noText);
                      m_aryMidListSchReTouNo.Add(colName);
                      gdBase.Cols[colName].AllowEditing = false;
                      colName = "TS_WEEKLY_SCHED_TRANSFER_FRI_RE_ROOM_NO_CD_" + noText;
                      gdBase.AddTransScheduleData(colName, "TS_WEEKLY_SCHED_TRANSFER_FRI_RE_ROOM_NO_CD", noText);
                      m_aryMidListSchReRoomNo.Add(colName);
                      gdBase.Cols[colName].AllowEditing = false;
                      colName = "TS_WEEKLY_SCHED_TRANSFER_FRI_RE_ROOM_NM_" + noText;
                      gdBase.AddTransScheduleData(colName, "TS_WEEKLY_SCHED_TRANSFER_FRI_RE_ROOM_NM", noText);
                      m_aryMidListSchReRoomNm.Add(colName);
                      gdBase.Cols[colName].AllowEditing = false;
                      colName = "TS_WEEKLY_SCHED_TRANSFER_FRI_RE_ROOM_NM_BTN_" + noText;
                      gdBase.AddTransScheduleData(colName, "TS_WEEKLY_SCHED_TRANSFER_FRI_RE_ROOM_NM_BTN", noText);
                      m_aryMidListSchReRoomNmBtn.Add(colName);
                      gdBase.Cols[colName].AllowEditing = false;
                      gdBase.Cols[colName].AllowSorting = false;
                      gdBase.Cols[colName].AllowFiltering = AllowFiltering.None;
                      colName = "TS_WEEKLY_SCHED_TRANSFER_FRI_START_H_" + noText;
                      gdBase.AddTransScheduleData(colName, "TS_WEEKLY_SCHED_TRANSFER_FRI_START_H", noText);
                      m_aryMidListSchSH.Add(colName);
                      colName = "TS_WEEKLY_SCHED_TRANSFER_FRI_START_M_" + noText;
                      gdBase.AddTransScheduleData(colName, "TS_WEEKLY_SCHED_TRANSFER_FRI_START_M", noText);
                      m_aryMidListSchSM.Add(colName);
                      colName = "TS_WEEKLY_SCHED_TRANSFER_FRI_END_H_" + noText;
                      gdBase.AddTransScheduleData(colName, "TS_WEEKLY_SCHED_TRANSFER_FRI_END_H", noText);
                      m_aryMidListSchEH.Add(colName);
                      colName = "TS_WEEKLY_SCHED_TRANSFER_FRI_END_M_" + noText;
                      gdBase.AddTransScheduleData(colName, "TS_WEEKLY_SCHED_TRANSFER_FRI_END_M", noText);
                      m_aryMidListSchEM.Add(colName);
                    }
                  }
                }
                continue;
              // Saturday uses flag index 6, the last entry this method reads from TransWeekly. All
              // seven weekly blocks follow the same day-to-index mapping from 0 to 6.
              case "TS_WEEKLY_SCHED_TRANSFER_SAT_END_M":
                if (MainDataList.SchedData.TransWeekly[6])
                {
                  noDigits = SSCommon.GetMaximumNumberOfDisplayDigits(12);
                  nodeDigits = SSCommon.GetMaximumNumberOfDisplayDigits(10);
                  // Here the outer and inner loop variables are named index1 and index2. The
                  // bounds are still 1 to 12 for slots and 1 to 10 for nodes.
                  for (int index1 = 1; index1 <= 12; ++index1)
                  {
                    if (index1 >= MainDataList.SchedData.TransWeeklyStart && index1 <= MainDataList.SchedData.TransWeeklyEnd)
                    {
                      noText = SSCommon.ZeroFillFormat(index1, noDigits);
                      colName = "TS_WEEKLY_SCHED_TRANSFER_SAT_DST_TOU_NO_CD_" + noText;
                      gdBase.AddTransScheduleData(colName, "TS_WEEKLY_SCHED_TRANSFER_SAT_DST_TOU_NO_CD", noText);
                      m_aryMidListSchTouNo.Add(colName);
                      gdBase.Cols[colName].AllowEditing = false;
                      colName = "TS_WEEKLY_SCHED_TRANSFER_SAT_DST_ROOM_NO_CD_" + noText;
                      gdBase.AddTransScheduleData(colName, "TS_WEEKLY_SCHED_TRANSFER_SAT_DST_ROOM_NO_CD", noText);
                      m_aryMidListSchRoomNo.Add(colName);
                      gdBase.Cols[colName].AllowEditing = false;
                      colName = "TS_WEEKLY_SCHED_TRANSFER_SAT_DST_ROOM_NM_" + noText;
                      gdBase.AddTransScheduleData(colName, "TS_WEEKLY_SCHED_TRANSFER_SAT_DST_ROOM_NM", noText);
                      m_aryMidListSchRoomNm.Add(colName);
                      gdBase.Cols[colName].AllowEditing = false;
                      colName = "TS_WEEKLY_SCHED_TRANSFER_SAT_DST_ROOM_NM_BTN_" + noText;
                      gdBase.AddTransScheduleData(colName, "TS_WEEKLY_SCHED_TRANSFER_SAT_DST_ROOM_NM_BTN", noText);
                      m_aryMidListSchRoomNmBtn.Add(colName);
                      gdBase.Cols[colName].AllowEditing = false;
                      gdBase.Cols[colName].AllowSorting = false;
                      gdBase.Cols[colName].AllowFiltering = AllowFiltering.None;
                      colName = "TS_WEEKLY_SCHED_TRANSFER_SAT_DST_NODE_NO_BTN_" + noText;
                      gdBase.AddTransScheduleData(colName, "TS_WEEKLY_SCHED_TRANSFER_SAT_DST_NODE_NO_BTN", noText);
                      m_aryMidListSchNodeBtn.Add(colName);
                      gdBase.Cols[colName].AllowEditing = false;
                      gdBase.Cols[colName].AllowSorting = false;
                      gdBase.Cols[colName].AllowFiltering = AllowFiltering.None;
                      // Saturday's ten node columns are added after the node button and before the
                      // mobile group, the same order as the other days.
                      for (int index2 = 1; index2 <= 10; ++index2)
                      {
                        colName = "TS_WEEKLY_SCHED_TRANSFER_SAT_DST_NODE_NO" + SSCommon.ZeroFillFormat(index2, nodeDigits) + "_" + noText;
                        gdBase.AddTransScheduleData(colName, "TS_WEEKLY_SCHED_TRANSFER_SAT_DST_NODE_NO" + SSCommon.ZeroFillFormat(index2, nodeDigits), noText);
                        m_aryMidListSchNode.Add(colName);
                      }
                      colName = "TS_WEEKLY_SCHED_TRANSFER_SAT_DST_MOBILE_TOU_NO_CD_" + noText;
                      gdBase.AddTransScheduleData(colName, "TS_WEEKLY_SCHED_TRANSFER_SAT_DST_MOBILE_TOU_NO_CD", noText);
                      m_aryMidListSchMobileTouNo.Add(colName);
                      gdBase.Cols[colName].AllowEditing = false;
                      colName = "TS_WEEKLY_SCHED_TRANSFER_SAT_DST_MOBILE_ROOM_NO_CD_" + noText;
                      gdBase.AddTransScheduleData(colName, "TS_WEEKLY_SCHED_TRANSFER_SAT_DST_MOBILE_ROOM_NO_CD", noText);
                      m_aryMidListSchMobileRoomNo.Add(colName);
                      gdBase.Cols[colName].AllowEditing = false;
                      colName = "TS_WEEKLY_SCHED_TRANSFER_SAT_DST_MOBILE_ROOM_NM_" + noText;
                      gdBase.AddTransScheduleData(colName, "TS_WEEKLY_SCHED_TRANSFER_SAT_DST_MOBILE_ROOM_NM", noText);
                      m_aryMidListSchMobileRoomNm.Add(colName);
                      gdBase.Cols[colName].AllowEditing = false;
                      colName = "TS_WEEKLY_SCHED_TRANSFER_SAT_DST_MOBILE_ROOM_NM_BTN_" + noText;
                      gdBase.AddTransScheduleData(colName, "TS_WEEKLY_SCHED_TRANSFER_SAT_DST_MOBILE_ROOM_NM_BTN", noText);
                      m_aryMidListSchMobileRoomNmBtn.Add(colName);
                      gdBase.Cols[colName].AllowEditing = false;
                      gdBase.Cols[colName].AllowSorting = false;
                      gdBase.Cols[colName].AllowFiltering = AllowFiltering.None;
                      colName = "TS_WEEKLY_SCHED_TRANSFER_SAT_RE_DST_NODE_NO_BTN_" + noText;
                      gdBase.AddTransScheduleData(colName, "TS_WEEKLY_SCHED_TRANSFER_SAT_RE_DST_NODE_NO_BTN", noText);
                      m_aryMidListSchReNodeBtn.Add(colName);
                      gdBase.Cols[colName].AllowEditing = false;
                      gdBase.Cols[colName].AllowSorting = false;
                      gdBase.Cols[colName].AllowFiltering = AllowFiltering.None;
                      colName = "TS_WEEKLY_SCHED_TRANSFER_SAT_RE_DST_NODE_NO_" + noText;
                      gdBase.AddTransScheduleData(colName, "TS_WEEKLY_SCHED_TRANSFER_SAT_RE_DST_NODE_NO", noText);
                      m_aryMidListSchReNode.Add(colName);
                      colName = "TS_WEEKLY_SCHED_TRANSFER_SAT_RE_TOU_NO_CD_" + noText;
                      gdBase.AddTransScheduleData(colName, "TS_WEEKLY_SCHED_TRANSFER_SAT_RE_TOU_NO_CD", noText);
                      m_aryMidListSchReTouNo.Add(colName);
                      gdBase.Cols[colName].AllowEditing = false;
                      colName = "TS_WEEKLY_SCHED_TRANSFER_SAT_RE_ROOM_NO_CD_" + noText;
                      gdBase.AddTransScheduleData(colName, "TS_WEEKLY_SCHED_TRANSFER_SAT_RE_ROOM_NO_CD", noText);
                      m_aryMidListSchReRoomNo.Add(colName);
                      gdBase.Cols[colName].AllowEditing = false;
                      colName = "TS_WEEKLY_SCHED_TRANSFER_SAT_RE_ROOM_NM_" + noText;
                      gdBase.AddTransScheduleData(colName, "TS_WEEKLY_SCHED_TRANSFER_SAT_RE_ROOM_NM", noText);
                      m_aryMidListSchReRoomNm.Add(colName);
                      gdBase.Cols[colName].AllowEditing = false;
                      colName = "TS_WEEKLY_SCHED_TRANSFER_SAT_RE_ROOM_NM_BTN_" + noText;
                      gdBase.AddTransScheduleData(colName, "TS_WEEKLY_SCHED_TRANSFER_SAT_RE_ROOM_NM_BTN", noText);
                      m_aryMidListSchReRoomNmBtn.Add(colName);
                      gdBase.Cols[colName].AllowEditing = false;
                      gdBase.Cols[colName].AllowSorting = false;
                      gdBase.Cols[colName].AllowFiltering = AllowFiltering.None;
                      colName = "TS_WEEKLY_SCHED_TRANSFER_SAT_START_H_" + noText;
                      gdBase.AddTransScheduleData(colName, "TS_WEEKLY_SCHED_TRANSFER_SAT_START_H", noText);
                      m_aryMidListSchSH.Add(colName);
                      colName = "TS_WEEKLY_SCHED_TRANSFER_SAT_START_M_" + noText;
                      gdBase.AddTransScheduleData(colName, "TS_WEEKLY_SCHED_TRANSFER_SAT_START_M", noText);
                      m_aryMidListSchSM.Add(colName);
                      colName = "TS_WEEKLY_SCHED_TRANSFER_SAT_END_H_" + noText;
                      gdBase.AddTransScheduleData(colName, "TS_WEEKLY_SCHED_TRANSFER_SAT_END_H", noText);
                      m_aryMidListSchEH.Add(colName);
                      colName = "TS_WEEKLY_SCHED_TRANSFER_SAT_END_M_" + noText;
                      gdBase.AddTransScheduleData(colName, "TS_WEEKLY_SCHED_TRANSFER_SAT_END_M", noText);
                      m_aryMidListSchEM.Add(colName);
                    }
                  }
                }
                continue;
              // The individual schedule block has no on/off flag. It runs whenever the individual
              // END_M header passes the Code2 and visibility filter, and the only limit on its
              // slots is TransIndiStart and TransIndiEnd.
              case "TS_INDIVIDUAL_SCHED_TRANSFER_END_M":
                // m_IndividualSchedule records the number of columns that exist before this block
                // adds any individual column, which marks where the individual group starts in the
                // column count.
                m_IndividualSchedule = gdBase.Cols.Count;
                noDigits = SSCommon.GetMaximumNumberOfDisplayDigits(12);
                nodeDigits = SSCommon.GetMaximumNumberOfDisplayDigits(10);
                // The calendar date is read once from SSCommon.g_dtCalendarDate. Every individual
                // slot caption built below uses this same date.
                DateTime calendarDate = SSCommon.g_dtCalendarDate;
                string caption = string.Empty;
                // Individual slots run from 1 to 12, bounded by TransIndiStart and TransIndiEnd
                // inclusive. This range is separate from the weekly one. For example, weekly 1 to
                // 3 with individual 2 to 2 gives three slots per enabled day and one individual
                // slot.
                for (int no = 1; no <= 12; ++no)
                {
                  if (no >= MainDataList.SchedData.TransIndiStart && no <= MainDataList.SchedData.TransIndiEnd)
                  {
                    noText = SSCommon.ZeroFillFormat(no, noDigits);
                    // The caption is the month-day text of the calendar date in parentheses, a
                    // space, then the slot text. For slot 7 this is "(" + month-day + ") " + the
                    // zero-filled 7.
                    caption = "(" + SSCommon.GetMonthDayString(calendarDate) + ") " + noText;
                    colName = "TS_INDIVIDUAL_SCHED_TRANSFER_DST_TOU_NO_CD_" + noText;
                    // Individual columns use AddScheduleDataFromString and pass the caption, where
                    // the weekly blocks call AddTransScheduleData with the slot text. The column
                    // names still use the plain slot suffix.
                    gdBase.AddScheduleDataFromString(colName, "TS_INDIVIDUAL_SCHED_TRANSFER_DST_TOU_NO_CD", caption);
                    m_aryMidListSchTouNo.Add(colName);
                    // The individual columns go into the same per-kind lists as the weekly ones.
                    // Each list therefore holds the names of all enabled weekly days first, then
                    // the individual slots, as long as the individual END_M key comes after the
                    // day END_M keys in the enumeration.
                    gdBase.Cols[colName].AllowEditing = false;
                    colName = "TS_INDIVIDUAL_SCHED_TRANSFER_DST_ROOM_NO_CD_" + noText;
                    gdBase.AddScheduleDataFromString(colName, "TS_INDIVIDUAL_SCHED_TRANSFER_DST_ROOM_NO_CD", caption);
                    m_aryMidListSchRoomNo.Add(colName);
                    gdBase.Cols[colName].AllowEditing = false;
                    colName = "TS_INDIVIDUAL_SCHED_TRANSFER_DST_ROOM_NM_" + noText;
                    gdBase.AddScheduleDataFromString(colName, "TS_INDIVIDUAL_SCHED_TRANSFER_DST_ROOM_NM", caption);
                    m_aryMidListSchRoomNm.Add(colName);
                    gdBase.Cols[colName].AllowEditing = false;
                    colName = "TS_INDIVIDUAL_SCHED_TRANSFER_DST_ROOM_NM_BTN_" + noText;
                    gdBase.AddScheduleDataFromString(colName, "TS_INDIVIDUAL_SCHED_TRANSFER_DST_ROOM_NM_BTN", caption);
                    m_aryMidListSchRoomNmBtn.Add(colName);
                    gdBase.Cols[colName].AllowEditing = false;
                    gdBase.Cols[colName].AllowSorting = false;
                    gdBase.Cols[colName].AllowFiltering = AllowFiltering.None;
                    // The individual node button gets the same read-only, no-sort and no-filter
                    // settings as the weekly buttons.
                    colName = "TS_INDIVIDUAL_SCHED_TRANSFER_DST_NODE_NO_BTN_" + noText;
                    gdBase.AddScheduleDataFromString(colName, "TS_INDIVIDUAL_SCHED_TRANSFER_DST_NODE_NO_BTN", caption);
                    m_aryMidListSchNodeBtn.Add(colName);
                    gdBase.Cols[colName].AllowEditing = false;
                    gdBase.Cols[colName].AllowSorting = false;
                    gdBase.Cols[colName].AllowFiltering = AllowFiltering.None;
                    // Ten individual node columns are added per slot, named with the node text
                    // before the slot suffix and each given the same caption as its slot.
                    for (int index = 1; index <= 10; ++index)
                    {
                      colName = "TS_INDIVIDUAL_SCHED_TRANSFER_DST_NODE_NO" + SSCommon.ZeroFillFormat(index, nodeDigits) + "_" + noText;
                      gdBase.AddScheduleDataFromString(colName, "TS_INDIVIDUAL_SCHED_TRANSFER_DST_NODE_NO" + SSCommon.ZeroFillFormat(index, nodeDigits), caption);
                      m_aryMidListSchNode.Add(colName);
                    }
                    // The mobile destination group for the individual schedule locks its tou, room
                    // code and room name columns, matching the weekly layout.
                    colName = "TS_INDIVIDUAL_SCHED_TRANSFER_DST_MOBILE_TOU_NO_CD_" + noText;
                    gdBase.AddScheduleDataFromString(colName, "TS_INDIVIDUAL_SCHED_TRANSFER_DST_MOBILE_TOU_NO_CD", caption);
                    m_aryMidListSchMobileTouNo.Add(colName);
                    gdBase.Cols[colName].AllowEditing = false;
                    colName = "TS_INDIVIDUAL_SCHED_TRANSFER_DST_MOBILE_ROOM_NO_CD_" + noText;
                    gdBase.AddScheduleDataFromString(colName, "TS_INDIVIDUAL_SCHED_TRANSFER_DST_MOBILE_ROOM_NO_CD", caption);
                    m_aryMidListSchMobileRoomNo.Add(colName);
                    gdBase.Cols[colName].AllowEditing = false;
                    colName = "TS_INDIVIDUAL_SCHED_TRANSFER_DST_MOBILE_ROOM_NM_" + noText;
                    gdBase.AddScheduleDataFromString(colName, "TS_INDIVIDUAL_SCHED_TRANSFER_DST_MOBILE_ROOM_NM", caption);
                    m_aryMidListSchMobileRoomNm.Add(colName);
                    gdBase.Cols[colName].AllowEditing = false;
                    colName = "TS_INDIVIDUAL_SCHED_TRANSFER_DST_MOBILE_ROOM_NM_BTN_" + noText;
                    gdBase.AddScheduleDataFromString(colName, "TS_INDIVIDUAL_SCHED_TRANSFER_DST_MOBILE_ROOM_NM_BTN", caption);
                    m_aryMidListSchMobileRoomNmBtn.Add(colName);
                    gdBase.Cols[colName].AllowEditing = false;
                    gdBase.Cols[colName].AllowSorting = false;
                    gdBase.Cols[colName].AllowFiltering = AllowFiltering.None;
                    // The RE button and RE node value column are added in the same order as in the
                    // weekly blocks. The value column is left editable.
                    colName = "TS_INDIVIDUAL_SCHED_TRANSFER_RE_DST_NODE_NO_BTN_" + noText;
                    gdBase.AddScheduleDataFromString(colName, "TS_INDIVIDUAL_SCHED_TRANSFER_RE_DST_NODE_NO_BTN", caption);
                    m_aryMidListSchReNodeBtn.Add(colName);
                    gdBase.Cols[colName].AllowEditing = false;
                    gdBase.Cols[colName].AllowSorting = false;
                    gdBase.Cols[colName].AllowFiltering = AllowFiltering.None;
                    colName = "TS_INDIVIDUAL_SCHED_TRANSFER_RE_DST_NODE_NO_" + noText;
                    gdBase.AddScheduleDataFromString(colName, "TS_INDIVIDUAL_SCHED_TRANSFER_RE_DST_NODE_NO", caption);
                    m_aryMidListSchReNode.Add(colName);
                    colName = "TS_INDIVIDUAL_SCHED_TRANSFER_RE_TOU_NO_CD_" + noText;
                    gdBase.AddScheduleDataFromString(colName, "TS_INDIVIDUAL_SCHED_TRANSFER_RE_TOU_NO_CD", caption);
                    m_aryMidListSchReTouNo.Add(colName);
                    gdBase.Cols[colName].AllowEditing = false;
                    colName = "TS_INDIVIDUAL_SCHED_TRANSFER_RE_ROOM_NO_CD_" + noText;
                    gdBase.AddScheduleDataFromString(colName, "TS_INDIVIDUAL_SCHED_TRANSFER_RE_ROOM_NO_CD", caption);
                    m_aryMidListSchReRoomNo.Add(colName);
                    gdBase.Cols[colName].AllowEditing = false;
                    colName = "TS_INDIVIDUAL_SCHED_TRANSFER_RE_ROOM_NM_" + noText;
                    gdBase.AddScheduleDataFromString(colName, "TS_INDIVIDUAL_SCHED_TRANSFER_RE_ROOM_NM", caption);
                    m_aryMidListSchReRoomNm.Add(colName);
                    gdBase.Cols[colName].AllowEditing = false;
                    colName = "TS_INDIVIDUAL_SCHED_TRANSFER_RE_ROOM_NM_BTN_" + noText;
                    gdBase.AddScheduleDataFromString(colName, "TS_INDIVIDUAL_SCHED_TRANSFER_RE_ROOM_NM_BTN", caption);
                    m_aryMidListSchReRoomNmBtn.Add(colName);
                    gdBase.Cols[colName].AllowEditing = false;
                    gdBase.Cols[colName].AllowSorting = false;
                    gdBase.Cols[colName].AllowFiltering = AllowFiltering.None;
                    // The four time columns close each individual slot, so an individual slot also
                    // makes 29 add calls, all of which share one caption.
                    colName = "TS_INDIVIDUAL_SCHED_TRANSFER_START_H_" + noText;
                    gdBase.AddScheduleDataFromString(colName, "TS_INDIVIDUAL_SCHED_TRANSFER_START_H", caption);
                    m_aryMidListSchSH.Add(colName);
                    colName = "TS_INDIVIDUAL_SCHED_TRANSFER_START_M_" + noText;
                    gdBase.AddScheduleDataFromString(colName, "TS_INDIVIDUAL_SCHED_TRANSFER_START_M", caption);
                    m_aryMidListSchSM.Add(colName);
                    colName = "TS_INDIVIDUAL_SCHED_TRANSFER_END_H_" + noText;
                    gdBase.AddScheduleDataFromString(colName, "TS_INDIVIDUAL_SCHED_TRANSFER_END_H", caption);
                    m_aryMidListSchEH.Add(colName);
                    colName = "TS_INDIVIDUAL_SCHED_TRANSFER_END_M_" + noText;
                    gdBase.AddScheduleDataFromString(colName, "TS_INDIVIDUAL_SCHED_TRANSFER_END_M", caption);
                    m_aryMidListSchEM.Add(colName);
                  }
                }
                // continue goes on to the next header key. The individual columns are never added
                // to m_aryMidList, so MakeListData does not fill them.
                continue;
              // Any kept key that is not a slot sub-key or an END_M key becomes one column through
              // MakeListHeaderCode5. It is also recorded in m_aryMidList, and that list is later
              // passed to MakeListData for every row to fill these columns from the terminal data.
              default:
                gdBase.MakeListHeaderCode5(key);
                m_aryMidList.Add(key);
                continue;
            }
          }
        }
        // Merging is switched on for the first five rows. Every one of rows 0 to 4 must already
        // exist, or the indexer fails inside the try.
        for (int index = 0; index < 5; ++index)
          gdBase.Rows[index].AllowMerging = true;
        // Merging is switched on for every non-fixed column that exists at this point. The
        // EDIT_ROW column added at the end of the method is created afterwards, so it does not get
        // this setting here.
        for (int col = gdBase.Cols.Fixed; col < gdBase.Cols.Count; ++col)
          gdBase.Cols[col].AllowMerging = true;
        // The enable/disable item set is attached to the TS_CALL_REPORT_TRANSFER column, so its
        // cells use that mapping.
        gdBase.SetCellDataMap(ComboBoxItems.UseEnableOrDisable, "TS_CALL_REPORT_TRANSFER");
        // A single terminalDataList instance is reused for every terminal. SettingDataInit resets
        // it at the start of each iteration, so values read for one terminal are not carried into
        // the next row.
        SupportTool.ConfigFiles.TerminalDataList terminalDataList = new SupportTool.ConfigFiles.TerminalDataList();
        SupportTool.ConfigFiles.TerminalBaseDataList terminalBaseDataList = null;
        // flag becomes true once any added row is visible after its per-row calls. It stays false
        // when no terminal falls in the display range or when every added row ends up hidden.
        bool flag = false;
        int row = 0;
        string deviceType = string.Empty;
        string releaseType = string.Empty;
        // The terminal table and the mobile call table are fetched once before the row loop and
        // handed to the per-row style methods, so those methods work from in-memory lists instead
        // of querying again for each row.
        List<QuaviLin.Entities.Setting.M_TERM> termList = DravoDex.Net.System.Data.Common.NorveviaDbEntityLight.SelectFetchToNewInstances<QuaviLin.Entities.Setting.M_TERM>(SqlConn);
        List<QuaviLin.Entities.Setting.T_MOBILE_CALL> mobileCallList = DravoDex.Net.System.Data.Common.NorveviaDbEntityLight.SelectFetchToNewInstances<QuaviLin.Entities.Setting.T_MOBILE_CALL>(SqlConn);
        int ItemNumber1 = 0;
        int ItemNumber2 = 0;
        // The weekly and individual transfer tables are stored on the instance as they stand when
        // the grid is built. Every call to this method replaces both lists with a fresh fetch.
        this._oldWeeklyTransList = DravoDex.Net.System.Data.Common.NorveviaDbEntityLight.SelectFetchToNewInstances<QuaviLin.Entities.Setting.T_WEEKLY_TRANSFER>(SqlConn);
        this._oldIndividualTransList = DravoDex.Net.System.Data.Common.NorveviaDbEntityLight.SelectFetchToNewInstances<QuaviLin.Entities.Setting.T_INDIVIDUAL_TRANSFER>(SqlConn);
        // The terminal rows to show come from DisplayTermFilter using the current selection name
        // in SSCommon.g_NextSelectName. Each element supplies the terminal code and is passed to
        // several per-row helpers.
        SupportTool.Ixg.ConfigFiles.SystemDataList.TermTouRoom[] objTermTouRoom = DisplayTermFilter.TargetRowsGet(SqlConn, SSCommon.g_NextSelectName);
        // GetTermDispRowsIndex sets the bounds of the displayed range by reference, based on the
        // array length. ItemNumber1 is the first index used and ItemNumber2 is the exclusive end.
        SSCommon.GetTermDispRowsIndex(ref ItemNumber1, ref ItemNumber2, objTermTouRoom.Length);
        // Only array entries from ItemNumber1 up to, but not including, ItemNumber2 become grid
        // rows. For example, bounds 0 and 50 add rows for entries 0 to 49, and equal bounds add
        // none.
        for (int index = ItemNumber1; index < ItemNumber2; ++index)
        {
          string termNoCd = objTermTouRoom[index].TERM_NO_CD;
          // The terminal code must exist in TerminalBaseList, and the device type read from it
          // must exist in DeviceTypes. A missing entry at either lookup ends the build through the
          // catch.
          terminalBaseDataList = MainDataList.TerminalBaseList[termNoCd];
          deviceType = SSCommon.TBDataListRead(terminalBaseDataList, "BI_DEVICE_TYPE");
          // keyName is the device type's key name. It is passed to each Sched*GridStyle call, so
          // the styling for a row depends on the terminal's device type.
          string keyName = MainDataList.DeviceTypes[deviceType].KeyName;
          SSCommon.SettingDataInit(ref terminalDataList);
          // After the reset, the terminal's data for TS_CALL_REPORT_TRANSFER is read from the
          // database into terminalDataList for this terminal code, before the row is created.
          SSCommon.IsDBDataMinimumRead(SqlConn, termNoCd, ref terminalDataList, "TS_CALL_REPORT_TRANSFER", false);
          gdBase.Rows.Add();
          // The new row is the last one, so its index is Count minus 1. Every call below addresses
          // this row by that index.
          row = gdBase.Rows.Count - 1;
          releaseType = SSCommon.ChkReleaseType(terminalBaseDataList);
          // Header cells are filled from the terminal base data. CONS_NUMBER goes through
          // TryParseInt32 before it is passed in.
          gdBase.MakeHeaderData(SqlConn, row, terminalBaseDataList, SSCommon.TryParseInt32(terminalBaseDataList.TerminalData["CONS_NUMBER"]));
          // m_aryMidList holds exactly the plain keys collected in the default branch, so only
          // those columns are filled here. releaseType comes from ChkReleaseType on the same base
          // data.
          gdBase.MakeListData(row, terminalDataList, m_aryMidList, releaseType);
          // The style calls run in a fixed order over the slot columns: destination node, mobile
          // call, room call, RE node, RE mobile call, then time. The room call step also receives
          // the connection and the terminal list.
          SchedNodeGridStyle(keyName, row);
          SchedMobileCallGridStyle(objTermTouRoom[index], keyName, row, mobileCallList);
          SchedRoomCallGridStyle(SqlConn, objTermTouRoom[index], keyName, row, mobileCallList, termList);
          SchedReNodeGridStyle(keyName, row);
          SchedReMobileCallGridStyle(objTermTouRoom[index], keyName, row, mobileCallList);
          SchedTimeGridStyle(keyName, row);
          // The weekly schedule update runs after all styling for this row and uses the same
          // terminalDataList that MakeListData just used.
          WeeklySchedUpdate(objTermTouRoom[index], terminalDataList, row);
          // key2 is the calendar date's year, month and day joined with slashes, with month and
          // day passed through ZeroFillFormat at width 2. It is the date key handed to the
          // individual schedule update.
          string key2 = SSCommon.g_dtCalendarDate.Year.ToString() + "/" + SSCommon.ZeroFillFormat(SSCommon.g_dtCalendarDate.Month, 2) + "/" + SSCommon.ZeroFillFormat(SSCommon.g_dtCalendarDate.Day, 2);
          IndividualSchedUpdate(objTermTouRoom[index], terminalDataList, row, key2);
          // Visibility is read only after every per-row call has run, so flag reflects the row's
          // final state.
          if (gdBase.Rows[row].Visible)
            flag = true;
        }
        // The warning appears only when no added row is visible and SSCommon.g_Opening is false.
        // With g_Opening true, an empty result passes silently.
        if (!flag && !SSCommon.g_Opening)
          SSCommon.MessageComplete(MessageCommon.MsgComWarTerminalNotFound);
        // The hidden EDIT_ROW column is added after all data columns and rows, so it is the last
        // column. It gets neither the merge setting nor any entry in the member name lists.
        gdBase.Cols.Add();
        gdBase.Cols[gdBase.Cols.Count - 1].Name = "EDIT_ROW";
        gdBase.Cols[gdBase.Cols.Count - 1].Visible = false;
      }
      catch (Exception ex)
      {
        // The log line joins the class name, the current method name obtained through reflection,
        // and the full exception text, separated by "::".
        SSCommon.WriteLog("Exception::" + nameof (ListScheduleTransfer) + "::" + MethodBase.GetCurrentMethod().Name + "::" + ex.ToString());
        // A bare throw rethrows the same exception with its original stack trace, so callers still
        // see the failure after it is logged.
        throw;
      }
    }
    }
}
