/*
 * Rebuilds the item list of the second or third combo box of the link-setting selection panel,
 * based on the current list mode in m_SelMode and the index passed in. Each branch fills the combo
 * with display captions and fills m_CmbKeyName with the matching setting keys in the same order,
 * so a combo index maps back to a key by position. Weekly schedule entries are added only for days
 * flagged in MainDataList.SchedData, and each one's key gets a zero-filled start suffix. Most
 * branches then resize the combo, raise m_ComboListChangeStatus and select the first item. Any
 * failure is reported and rethrown.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SupportTool.Commons;
using SupportTool.ConfigFiles;

namespace SupportTool.Controls
{
    /// <summary>
    /// リンク設定一覧で対象項目を選択する領域のコントロールクラスです。
    /// リンク設定一覧のみに使用される領域です。
    /// </summary>
    public partial class SelectLinkPanel : BaseSelectPanel
    {
        #region メソッド
        /// <summary>
        /// コンボボックスのリストを作成します。
        /// </summary>
        /// <param name="intIdx">コンボボックスの２番目の項目の位置</param>
        private void SetComboItems(int intIdx)
        {
            // All branches run inside this try, so any exception from a caption lookup, a schedule
            // dictionary access or a combo update is reported through SSCommon.MessageError and
            // then passed on to the caller.
            try
            {
                // These three scratch values are shared by every branch and reassigned inside each
                // one, so nothing carries over from an earlier call. strItem holds a key built
                // from a template, intDigitNo holds a fill width, and strZeroFillFormat holds the
                // "_"-prefixed suffix appended to schedule keys.
                string strItem = string.Empty;
                int intDigitNo = 0;
                string strZeroFillFormat = string.Empty;

                // The list mode decides which combo is rebuilt and which key family is used. A
                // mode not listed here leaves both combos and m_CmbKeyName exactly as they were.
                switch (m_SelMode)
                {
                    // For contact output the buttons, combos and start-date control are enabled
                    // first. The inner switch's default branch then disables them again for
                    // indexes it does not handle, so the enable must stay ahead of that switch.
                    case SSConst.MainPanel.ListContactOutput:
                        //接点出力

                        //クリックボタン系
                        this.btnButton1.Enabled = true;
                        this.btnButton2.Enabled = true;
                        //コンボボックス
                        this.cmbBox2.Enabled = true;
                        this.cmbBox3.Enabled = true;
                        this.cmbBox4.Enabled = true;
                        //開始日
                        this.c1DateEdit1.Enabled = true;

                        // intIdx 0 and 1 each have their own fixed key family (_1_ and _2_).
                        // Indexes 2 to 9 share one branch that derives keys from templates, and
                        // any other value only disables the controls.
                        switch (intIdx)
                        {
                            case 0://交換機側接点出力
                                #region 交換機側接点出力関連
                                // The display-digit count for IO_MAX becomes the fill width for
                                // the weekly start number that is appended to every weekly key
                                // built below.
                                intDigitNo = SSCommon.GetMaximumNumberOfDisplayDigits((int)SSConst.TmConstants.IO_MAX);
                                //コンボボックスをクリアします。
                                strZeroFillFormat = "_" + SSCommon.ZeroFillFormat(MainDataList.SchedData.OutputWeeklyStart, intDigitNo);
                                // The combo items are cleared here and m_CmbKeyName is recreated
                                // two lines later, so both lists start empty. They must then
                                // receive every entry in the same order, or a selected index would
                                // point at the wrong key.
                                this.cmbBox2.Items.Clear();

                                // A new list replaces the reference instead of clearing the old
                                // one, so anything still holding the previous list keeps its old
                                // contents.
                                m_CmbKeyName = new List<string>();
                                //項目名
                                m_CmbKeyName.Add("CU_CONTACT_OUTPUT_1_NAME");
                                // The name entry sits at index 0 in both lists. The caption
                                // variant (Code3, Code4 or Code5) is chosen separately for each
                                // key in this branch, so a copied line must keep its variant along
                                // with its key.
                                this.cmbBox2.Items.Add(MainDataList.HeaderCaptions["CU_CONTACT_OUTPUT_1_NAME"].Code4);

                                //共通周辺コード
                                m_CmbKeyName.Add("CU_CONTACT_OUTPUT_1_ALARM_CALLSEND_USUALLY");
                                // Each key is added immediately before its caption, which keeps
                                // the key list and the combo items aligned one to one.
                                this.cmbBox2.Items.Add(MainDataList.HeaderCaptions["CU_CONTACT_OUTPUT_1_ALARM_CALLSEND_USUALLY"].Code3);
                                m_CmbKeyName.Add("CU_CONTACT_OUTPUT_1_FLASHLIGHT_CALLSEND_USUALLY");
                                this.cmbBox2.Items.Add(MainDataList.HeaderCaptions["CU_CONTACT_OUTPUT_1_FLASHLIGHT_CALLSEND_USUALLY"].Code3);

                                //外部ドア接点
                                m_CmbKeyName.Add("CU_CONTACT_OUTPUT_1_SIF_EVENT_NODE_NO");
                                this.cmbBox2.Items.Add(MainDataList.HeaderCaptions["CU_CONTACT_OUTPUT_1_SIF_EVENT_NODE_NO"].Code4);

                                //出力時間
                                m_CmbKeyName.Add("CU_CONTACT_OUTPUT_1_OUTPUT_TIME_SEL");
                                this.cmbBox2.Items.Add(MainDataList.HeaderCaptions["CU_CONTACT_OUTPUT_1_OUTPUT_TIME_SEL"].Code4);
                                m_CmbKeyName.Add("CU_CONTACT_OUTPUT_1_UNLOCK_SOUND_NO");
                                this.cmbBox2.Items.Add(MainDataList.HeaderCaptions["CU_CONTACT_OUTPUT_1_UNLOCK_SOUND_NO"].Code4);
                                m_CmbKeyName.Add("CU_CONTACT_OUTPUT_1_UNLOCK_QR_CODE");
                                // Of all the entries in this method, only the QR-code entry reads
                                // the Code5 caption variant.
                                this.cmbBox2.Items.Add(MainDataList.HeaderCaptions["CU_CONTACT_OUTPUT_1_UNLOCK_QR_CODE"].Code5);

                                //Weekly
                                foreach (string s in ComboBoxItems.DayOfTheWeek2.Keys)
                                {
                                    // The day-table key is a string, and TryParseInt32 turns it
                                    // into the integer used by OutputWeekly. The ContainsKey guard
                                    // skips days missing from the schedule dictionary, and the
                                    // flag test below skips days that are present but switched
                                    // off.
                                    int key = SSCommon.TryParseInt32(s);
                                    if (MainDataList.SchedData.OutputWeekly.ContainsKey(key))
                                    {
                                        if (MainDataList.SchedData.OutputWeekly[key])
                                        {
                                            // Only parsed values 0 to 6 add an entry. Any other
                                            // value falls through without adding a key or a
                                            // caption, so the two lists stay aligned.
                                            switch (key)
                                            {
                                                // Example: with OutputWeekly[0] true, the key
                                                // becomes
                                                // "CU_CONTACT_OUTPUT_1_WEEKLY_SCHED_SUN_START_H"
                                                // followed by strZeroFillFormat. If that suffix were
                                                // "_01", the key would end in "_SUN_START_H_01".
                                                case 0:
                                                    //日曜日
                                                    m_CmbKeyName.Add(string.Format("CU_CONTACT_OUTPUT_1_WEEKLY_SCHED_SUN_START_H{0}", strZeroFillFormat));
                                                    // The caption comes from the same day table under
                                                    // the same string key s, so the shown day name
                                                    // always matches the day code placed in the key.
                                                    this.cmbBox2.Items.Add(ComboBoxItems.DayOfTheWeek2[s]);
                                                    break;
                                                case 1:
                                                    //月曜日
                                                    m_CmbKeyName.Add(string.Format("CU_CONTACT_OUTPUT_1_WEEKLY_SCHED_MON_START_H{0}", strZeroFillFormat));
                                                    this.cmbBox2.Items.Add(ComboBoxItems.DayOfTheWeek2[s]);
                                                    break;
                                                case 2:
                                                    //火曜日
                                                    m_CmbKeyName.Add(string.Format("CU_CONTACT_OUTPUT_1_WEEKLY_SCHED_TUE_START_H{0}", strZeroFillFormat));
                                                    this.cmbBox2.Items.Add(ComboBoxItems.DayOfTheWeek2[s]);
                                                    break;
                                                case 3:
                                                    //水曜日
                                                    m_CmbKeyName.Add(string.Format("CU_CONTACT_OUTPUT_1_WEEKLY_SCHED_WED_START_H{0}", strZeroFillFormat));
                                                    this.cmbBox2.Items.Add(ComboBoxItems.DayOfTheWeek2[s]);
                                                    break;
                                                case 4:
                                                    //木曜日
                                                    m_CmbKeyName.Add(string.Format("CU_CONTACT_OUTPUT_1_WEEKLY_SCHED_THR_START_H{0}", strZeroFillFormat));
                                                    this.cmbBox2.Items.Add(ComboBoxItems.DayOfTheWeek2[s]);
                                                    break;
                                                case 5:
                                                    //金曜日
                                                    m_CmbKeyName.Add(string.Format("CU_CONTACT_OUTPUT_1_WEEKLY_SCHED_FRI_START_H{0}", strZeroFillFormat));
                                                    this.cmbBox2.Items.Add(ComboBoxItems.DayOfTheWeek2[s]);
                                                    break;
                                                case 6:
                                                    //土曜日
                                                    m_CmbKeyName.Add(string.Format("CU_CONTACT_OUTPUT_1_WEEKLY_SCHED_SAT_START_H{0}", strZeroFillFormat));
                                                    this.cmbBox2.Items.Add(ComboBoxItems.DayOfTheWeek2[s]);
                                                    break;
                                            }
                                        }
                                    }
                                }

                                //Individual
                                intDigitNo = SSCommon.GetMaximumNumberOfDisplayDigits((int)SSConst.TmConstants.IO_MAX);
                                // The suffix is rebuilt from OutputIndiStart instead of
                                // OutputWeeklyStart, so the individual-schedule key can carry a
                                // different start number from the weekly keys above it.
                                strZeroFillFormat = "_" + SSCommon.ZeroFillFormat(MainDataList.SchedData.OutputIndiStart, intDigitNo);
                                m_CmbKeyName.Add(string.Format("CU_CONTACT_OUTPUT_1_INDIVIDUAL_SCHED_START_H{0}", strZeroFillFormat));
                                // This caption comes from the language data rather than
                                // HeaderCaptions. The individual entry is added on every call,
                                // whatever the weekly flags are.
                                this.cmbBox2.Items.Add(SSConstLanguage.LanguageData.CuLblOutTermIndividualSchedule);

                                //共通周辺コード
                                m_CmbKeyName.Add("CU_OPTIONRELAY_KEY");
                                // CU_OPTIONRELAY_KEY has no output number in it, so contact
                                // outputs 1 and 2 and the external outputs below all add this same
                                // last entry.
                                this.cmbBox2.Items.Add(MainDataList.HeaderCaptions["CU_OPTIONRELAY_KEY"].Code3);


                                // The width is measured only after every item has been added, so
                                // the combo fits its longest caption. The height stays fixed at
                                // 20.
                                this.cmbBox2.Size = new Size(AutoComboBoxWidth(this.cmbBox2), 20);
                                // The flag is raised before the selection is set. After Clear the
                                // combo's index is -1, so assigning 0 raises SelectedIndexChanged,
                                // and the flag is already true when that event runs.
                                m_ComboListChangeStatus = true;
                                // At least seven fixed entries were added above, so index 0 is
                                // always in range here.
                                this.cmbBox2.SelectedIndex = 0;
                                #endregion
                                break;
                            // This branch follows the same steps as case 0 but uses the _2_ key
                            // family and leaves out nothing except the differences in comments. A
                            // change to one of these two branches usually has to be repeated in
                            // the other.
                            case 1://電子ロック
                                #region 電子ロック関連
                                // The width is again derived from IO_MAX, because output 2's
                                // schedule numbering uses the same range as output 1.
                                intDigitNo = SSCommon.GetMaximumNumberOfDisplayDigits((int)SSConst.TmConstants.IO_MAX);
                                //コンボボックスをクリアします。
                                strZeroFillFormat = "_" + SSCommon.ZeroFillFormat(MainDataList.SchedData.OutputWeeklyStart, intDigitNo);
                                // The clear and the list reset below start this branch from empty
                                // lists, just as in case 0.
                                this.cmbBox2.Items.Clear();

                                m_CmbKeyName = new List<string>();
                                m_CmbKeyName.Add("CU_CONTACT_OUTPUT_2_NAME");
                                // Output 2's name entry uses Code4, the same variant as output 1's
                                // name.
                                this.cmbBox2.Items.Add(MainDataList.HeaderCaptions["CU_CONTACT_OUTPUT_2_NAME"].Code4);

                                //共通周辺コード
                                m_CmbKeyName.Add("CU_CONTACT_OUTPUT_2_ALARM_CALLSEND_USUALLY");
                                this.cmbBox2.Items.Add(MainDataList.HeaderCaptions["CU_CONTACT_OUTPUT_2_ALARM_CALLSEND_USUALLY"].Code3);
                                m_CmbKeyName.Add("CU_CONTACT_OUTPUT_2_FLASHLIGHT_CALLSEND_USUALLY");
                                this.cmbBox2.Items.Add(MainDataList.HeaderCaptions["CU_CONTACT_OUTPUT_2_FLASHLIGHT_CALLSEND_USUALLY"].Code3);

                                //内部ドア接点出力連動設定
                                m_CmbKeyName.Add("CU_CONTACT_OUTPUT_2_SIF_EVENT_NODE_NO");
                                this.cmbBox2.Items.Add(MainDataList.HeaderCaptions["CU_CONTACT_OUTPUT_2_SIF_EVENT_NODE_NO"].Code4);
                                //出力時間
                                m_CmbKeyName.Add("CU_CONTACT_OUTPUT_2_OUTPUT_TIME_SEL");
                                this.cmbBox2.Items.Add(MainDataList.HeaderCaptions["CU_CONTACT_OUTPUT_2_OUTPUT_TIME_SEL"].Code4);
                                m_CmbKeyName.Add("CU_CONTACT_OUTPUT_2_UNLOCK_SOUND_NO");
                                this.cmbBox2.Items.Add(MainDataList.HeaderCaptions["CU_CONTACT_OUTPUT_2_UNLOCK_SOUND_NO"].Code4);
                                m_CmbKeyName.Add("CU_CONTACT_OUTPUT_2_UNLOCK_QR_CODE");
                                this.cmbBox2.Items.Add(MainDataList.HeaderCaptions["CU_CONTACT_OUTPUT_2_UNLOCK_QR_CODE"].Code5);

                                //Weekly
                                foreach (string s in ComboBoxItems.DayOfTheWeek2.Keys)
                                {
                                    // The day filter works exactly as in case 0. It reads the
                                    // shared OutputWeekly flags, not flags kept per output.
                                    int key = SSCommon.TryParseInt32(s);
                                    if (MainDataList.SchedData.OutputWeekly.ContainsKey(key))
                                    {
                                        if (MainDataList.SchedData.OutputWeekly[key])
                                        {
                                            switch (key)
                                            {
                                                // Sunday adds
                                                // "CU_CONTACT_OUTPUT_2_WEEKLY_SCHED_SUN_START_H"
                                                // plus the weekly suffix, and the other days follow
                                                // the same pattern.
                                                case 0:
                                                    //日曜日
                                                    m_CmbKeyName.Add(string.Format("CU_CONTACT_OUTPUT_2_WEEKLY_SCHED_SUN_START_H{0}", strZeroFillFormat));
                                                    this.cmbBox2.Items.Add(ComboBoxItems.DayOfTheWeek2[s]);
                                                    break;
                                                case 1:
                                                    //月曜日
                                                    m_CmbKeyName.Add(string.Format("CU_CONTACT_OUTPUT_2_WEEKLY_SCHED_MON_START_H{0}", strZeroFillFormat));
                                                    this.cmbBox2.Items.Add(ComboBoxItems.DayOfTheWeek2[s]);
                                                    break;
                                                case 2:
                                                    //火曜日
                                                    m_CmbKeyName.Add(string.Format("CU_CONTACT_OUTPUT_2_WEEKLY_SCHED_TUE_START_H{0}", strZeroFillFormat));
                                                    this.cmbBox2.Items.Add(ComboBoxItems.DayOfTheWeek2[s]);
                                                    break;
                                                case 3:
                                                    //水曜日
                                                    m_CmbKeyName.Add(string.Format("CU_CONTACT_OUTPUT_2_WEEKLY_SCHED_WED_START_H{0}", strZeroFillFormat));
                                                    this.cmbBox2.Items.Add(ComboBoxItems.DayOfTheWeek2[s]);
                                                    break;
                                                case 4:
                                                    //木曜日
                                                    m_CmbKeyName.Add(string.Format("CU_CONTACT_OUTPUT_2_WEEKLY_SCHED_THR_START_H{0}", strZeroFillFormat));
                                                    this.cmbBox2.Items.Add(ComboBoxItems.DayOfTheWeek2[s]);
                                                    break;
                                                case 5:
                                                    //金曜日
                                                    m_CmbKeyName.Add(string.Format("CU_CONTACT_OUTPUT_2_WEEKLY_SCHED_FRI_START_H{0}", strZeroFillFormat));
                                                    this.cmbBox2.Items.Add(ComboBoxItems.DayOfTheWeek2[s]);
                                                    break;
                                                case 6:
                                                    //土曜日
                                                    m_CmbKeyName.Add(string.Format("CU_CONTACT_OUTPUT_2_WEEKLY_SCHED_SAT_START_H{0}", strZeroFillFormat));
                                                    this.cmbBox2.Items.Add(ComboBoxItems.DayOfTheWeek2[s]);
                                                    break;
                                            }
                                        }
                                    }
                                }

                                //Individual
                                intDigitNo = SSCommon.GetMaximumNumberOfDisplayDigits((int)SSConst.TmConstants.IO_MAX);
                                // As in case 0, the individual entry's suffix is rebuilt from
                                // OutputIndiStart.
                                strZeroFillFormat = "_" + SSCommon.ZeroFillFormat(MainDataList.SchedData.OutputIndiStart, intDigitNo);
                                m_CmbKeyName.Add(string.Format("CU_CONTACT_OUTPUT_2_INDIVIDUAL_SCHED_START_H{0}", strZeroFillFormat));
                                this.cmbBox2.Items.Add(SSConstLanguage.LanguageData.CuLblOutTermIndividualSchedule);

                                //共通周辺コード
                                m_CmbKeyName.Add("CU_OPTIONRELAY_KEY");
                                this.cmbBox2.Items.Add(MainDataList.HeaderCaptions["CU_OPTIONRELAY_KEY"].Code3);

                                // The combo is resized, flagged and set to index 0 here in the
                                // same order as in case 0, for the same reasons.
                                this.cmbBox2.Size = new Size(AutoComboBoxWidth(this.cmbBox2), 20);
                                m_ComboListChangeStatus = true;
                                this.cmbBox2.SelectedIndex = 0;
                                #endregion
                                break;
                            // Indexes 2 to 9 share one branch. Each key is built from a "_1_"
                            // template by replacing "_1_" with "_" plus intIdx + 1 plus "_". For
                            // example, intIdx 2 gives "_3_", so "CU_CONTACT_OUTPUT_1_USAGE_VER3"
                            // becomes "CU_CONTACT_OUTPUT_3_USAGE_VER3", and intIdx 9 gives "_10_".
                            case 2://外部コンタクト出力１
                            case 3://外部コンタクト出力２
                            case 4://外部コンタクト出力３
                            case 5://外部コンタクト出力４
                            case 6://外部コンタクト出力５
                            case 7://外部コンタクト出力６
                            case 8://外部コンタクト出力７
                            case 9://外部コンタクト出力８
                                #region 外部コンタクト出力系
                                // The fill width and the weekly suffix are computed the same way
                                // as in cases 0 and 1.
                                intDigitNo = SSCommon.GetMaximumNumberOfDisplayDigits((int)SSConst.TmConstants.IO_MAX);
                                //コンボボックスをクリアします。
                                strZeroFillFormat = "_" + SSCommon.ZeroFillFormat(MainDataList.SchedData.OutputWeeklyStart, intDigitNo);
                                // Both lists start empty here as well, which keeps keys and
                                // captions aligned by index.
                                this.cmbBox2.Items.Clear();

                                m_CmbKeyName = new List<string>();
                                //項目名
                                strItem = "CU_CONTACT_OUTPUT_1_USAGE_VER3".Replace("_1_", string.Format("_{0}_", SSCommon.TryParseString(intIdx + 1)));
                                // strItem is reused for each key. This branch adds only the usage
                                // and output-time entries before the schedule, with no name, alarm
                                // or door entries.
                                m_CmbKeyName.Add(strItem);
                                // The caption lookup uses the key just built, so the renumbered
                                // key must exist in HeaderCaptions. A missing key would raise an
                                // exception that goes to the catch below.
                                this.cmbBox2.Items.Add(MainDataList.HeaderCaptions[strItem].Code4);
                                strItem = "CU_CONTACT_OUTPUT_1_OUTPUT_TIME_SEL".Replace("_1_", string.Format("_{0}_", SSCommon.TryParseString(intIdx + 1)));
                                m_CmbKeyName.Add(strItem);
                                this.cmbBox2.Items.Add(MainDataList.HeaderCaptions[strItem].Code4);

                                //WEEKLYスケジュール
                                foreach (string s in ComboBoxItems.DayOfTheWeek2.Keys)
                                {
                                    // Days are filtered with the same OutputWeekly flags that
                                    // outputs 1 and 2 use.
                                    int key = SSCommon.TryParseInt32(s);
                                    if (MainDataList.SchedData.OutputWeekly.ContainsKey(key))
                                    {
                                        if (MainDataList.SchedData.OutputWeekly[key])
                                        {
                                            switch (key)
                                            {
                                                // The day template is renumbered first, and then
                                                // "_START_H" and the suffix are appended. For intIdx
                                                // 4, Sunday becomes
                                                // "CU_CONTACT_OUTPUT_5_WEEKLY_SCHED_SUN_START_H"
                                                // followed by strZeroFillFormat.
                                                case 0:
                                                    //日曜日
                                                    strItem = "CU_CONTACT_OUTPUT_1_WEEKLY_SCHED_SUN".Replace("_1_", string.Format("_{0}_", SSCommon.TryParseString(intIdx + 1)));
                                                    // The suffix starts with "_" and holds no format
                                                    // braces, so string.Format here only fills {0} with
                                                    // it.
                                                    m_CmbKeyName.Add(string.Format(strItem + "_START_H{0}", strZeroFillFormat));
                                                    this.cmbBox2.Items.Add(ComboBoxItems.DayOfTheWeek2[s]);
                                                    break;
                                                case 1:
                                                    //月曜日
                                                    strItem = "CU_CONTACT_OUTPUT_1_WEEKLY_SCHED_MON".Replace("_1_", string.Format("_{0}_", SSCommon.TryParseString(intIdx + 1)));
                                                    m_CmbKeyName.Add(string.Format(strItem + "_START_H{0}", strZeroFillFormat));
                                                    this.cmbBox2.Items.Add(ComboBoxItems.DayOfTheWeek2[s]);
                                                    break;
                                                case 2:
                                                    //火曜日
                                                    strItem = "CU_CONTACT_OUTPUT_1_WEEKLY_SCHED_TUE".Replace("_1_", string.Format("_{0}_", SSCommon.TryParseString(intIdx + 1)));
                                                    m_CmbKeyName.Add(string.Format(strItem + "_START_H{0}", strZeroFillFormat));
                                                    this.cmbBox2.Items.Add(ComboBoxItems.DayOfTheWeek2[s]);
                                                    break;
                                                case 3:
                                                    //水曜日
                                                    strItem = "CU_CONTACT_OUTPUT_1_WEEKLY_SCHED_WED".Replace("_1_", string.Format("_{0}_", SSCommon.TryParseString(intIdx + 1)));
                                                    m_CmbKeyName.Add(string.Format(strItem + "_START_H{0}", strZeroFillFormat));
                                                    this.cmbBox2.Items.Add(ComboBoxItems.DayOfTheWeek2[s]);
                                                    break;
                                                case 4:
                                                    //木曜日
                                                    strItem = "CU_CONTACT_OUTPUT_1_WEEKLY_SCHED_THR".Replace("_1_", string.Format("_{0}_", SSCommon.TryParseString(intIdx + 1)));
                                                    m_CmbKeyName.Add(string.Format(strItem + "_START_H{0}", strZeroFillFormat));
                                                    this.cmbBox2.Items.Add(ComboBoxItems.DayOfTheWeek2[s]);
                                                    break;
                                                case 5:
                                                    //金曜日
                                                    strItem = "CU_CONTACT_OUTPUT_1_WEEKLY_SCHED_FRI".Replace("_1_", string.Format("_{0}_", SSCommon.TryParseString(intIdx + 1)));
                                                    m_CmbKeyName.Add(string.Format(strItem + "_START_H{0}", strZeroFillFormat));
                                                    this.cmbBox2.Items.Add(ComboBoxItems.DayOfTheWeek2[s]);
                                                    break;
                                                case 6:
                                                    //土曜日
                                                    strItem = "CU_CONTACT_OUTPUT_1_WEEKLY_SCHED_SAT".Replace("_1_", string.Format("_{0}_", SSCommon.TryParseString(intIdx + 1)));
                                                    m_CmbKeyName.Add(string.Format(strItem + "_START_H{0}", strZeroFillFormat));
                                                    this.cmbBox2.Items.Add(ComboBoxItems.DayOfTheWeek2[s]);
                                                    break;
                                            }
                                        }
                                    }
                                }

                                // The suffix is rebuilt from OutputIndiStart before the
                                // individual-schedule key is formed.
                                intDigitNo = SSCommon.GetMaximumNumberOfDisplayDigits((int)SSConst.TmConstants.IO_MAX);
                                strZeroFillFormat = "_" + SSCommon.ZeroFillFormat(MainDataList.SchedData.OutputIndiStart, intDigitNo);
                                // The individual template is renumbered the same way, with intIdx
                                // + 1 replacing the 1 inside "_1_".
                                strItem = "CU_CONTACT_OUTPUT_1_INDIVIDUAL_SCHED".Replace("_1_", string.Format("_{0}_", SSCommon.TryParseString(intIdx + 1)));
                                m_CmbKeyName.Add(string.Format(strItem + "_START_H{0}", strZeroFillFormat));
                                this.cmbBox2.Items.Add(SSConstLanguage.LanguageData.CuLblOutTermIndividualSchedule);

                                //共通周辺コード
                                m_CmbKeyName.Add("CU_OPTIONRELAY_KEY");
                                // The final shared option-relay entry is added without
                                // renumbering, because its key has no output number.
                                this.cmbBox2.Items.Add(MainDataList.HeaderCaptions["CU_OPTIONRELAY_KEY"].Code3);

                                this.cmbBox2.Size = new Size(AutoComboBoxWidth(this.cmbBox2), 20);
                                m_ComboListChangeStatus = true;
                                // The usage, output-time and individual entries always exist, so
                                // index 0 is in range.
                                this.cmbBox2.SelectedIndex = 0;
                                #endregion
                                break;
                            // For any other index the controls enabled at the top are disabled
                            // again. cmbBox2's items and m_CmbKeyName are not touched, so they
                            // keep whatever the previous call built.
                            default:
                                #region その他（なし）
                                //クリックボタン系
                                this.btnButton1.Enabled = false;
                                this.btnButton2.Enabled = false;
                                //コンボボックス
                                this.cmbBox2.Enabled = false;
                                this.cmbBox3.Enabled = false;
                                this.cmbBox4.Enabled = false;
                                //開始日
                                this.c1DateEdit1.Enabled = false;
                                #endregion
                                break;
                        }
                        break;
                    // The call-send mode never changes which controls are enabled. intIdx 0
                    // selects the normal mode and 1 to 8 select trigger modes. Any other index
                    // matches no case, so both lists are left as they were.
                    case SSConst.MainPanel.ListCallSend:
                        //コールセンド
                        switch (intIdx)
                        {
                            case 0://通常モード
                                #region 通常モード
                                // The fill width here comes from CALL_SEND_MAX instead of IO_MAX,
                                // so call-send keys can carry a different number of digits.
                                intDigitNo = SSCommon.GetMaximumNumberOfDisplayDigits((int)SSConst.TmConstants.CALL_SEND_MAX);
                                //コンボボックスをクリアします。
                                strZeroFillFormat = "_" + SSCommon.ZeroFillFormat(MainDataList.SchedData.CallSendWeeklyStart, intDigitNo);
                                // The clear and the list reset that follow keep captions and keys
                                // aligned from index 0.
                                this.cmbBox2.Items.Clear();

                                m_CmbKeyName = new List<string>();
                                //項目名
                                m_CmbKeyName.Add("CA_CALL_MODE");
                                // CA_CALL_MODE is the first entry in both lists, with the Code4
                                // caption variant.
                                this.cmbBox2.Items.Add(MainDataList.HeaderCaptions["CA_CALL_MODE"].Code4);

                                //Weekly
                                foreach (string s in ComboBoxItems.DayOfTheWeek2.Keys)
                                {
                                    int key = SSCommon.TryParseInt32(s);
                                    // The weekly flags for call send come from CallSendWeekly,
                                    // which is separate from the contact-output flags.
                                    if (MainDataList.SchedData.CallSendWeekly.ContainsKey(key))
                                    {
                                        if (MainDataList.SchedData.CallSendWeekly[key])
                                        {
                                            switch (key)
                                            {
                                                // Sunday produces "CA_CALL_WEEKLY_SCHED_SUN_START_H"
                                                // plus the CallSendWeeklyStart suffix, and the other
                                                // days follow the same pattern.
                                                case 0:
                                                    //日曜日
                                                    m_CmbKeyName.Add(string.Format("CA_CALL_WEEKLY_SCHED_SUN_START_H{0}", strZeroFillFormat));
                                                    this.cmbBox2.Items.Add(ComboBoxItems.DayOfTheWeek2[s]);
                                                    break;
                                                case 1:
                                                    //月曜日
                                                    m_CmbKeyName.Add(string.Format("CA_CALL_WEEKLY_SCHED_MON_START_H{0}", strZeroFillFormat));
                                                    this.cmbBox2.Items.Add(ComboBoxItems.DayOfTheWeek2[s]);
                                                    break;
                                                case 2:
                                                    //火曜日
                                                    m_CmbKeyName.Add(string.Format("CA_CALL_WEEKLY_SCHED_TUE_START_H{0}", strZeroFillFormat));
                                                    this.cmbBox2.Items.Add(ComboBoxItems.DayOfTheWeek2[s]);
                                                    break;
                                                case 3:
                                                    //水曜日
                                                    m_CmbKeyName.Add(string.Format("CA_CALL_WEEKLY_SCHED_WED_START_H{0}", strZeroFillFormat));
                                                    this.cmbBox2.Items.Add(ComboBoxItems.DayOfTheWeek2[s]);
                                                    break;
                                                case 4:
                                                    //木曜日
                                                    m_CmbKeyName.Add(string.Format("CA_CALL_WEEKLY_SCHED_THR_START_H{0}", strZeroFillFormat));
                                                    this.cmbBox2.Items.Add(ComboBoxItems.DayOfTheWeek2[s]);
                                                    break;
                                                case 5:
                                                    //金曜日
                                                    m_CmbKeyName.Add(string.Format("CA_CALL_WEEKLY_SCHED_FRI_START_H{0}", strZeroFillFormat));
                                                    this.cmbBox2.Items.Add(ComboBoxItems.DayOfTheWeek2[s]);
                                                    break;
                                                case 6:
                                                    //土曜日
                                                    m_CmbKeyName.Add(string.Format("CA_CALL_WEEKLY_SCHED_SAT_START_H{0}", strZeroFillFormat));
                                                    this.cmbBox2.Items.Add(ComboBoxItems.DayOfTheWeek2[s]);
                                                    break;
                                            }
                                        }
                                    }
                                }

                                intDigitNo = SSCommon.GetMaximumNumberOfDisplayDigits((int)SSConst.TmConstants.CALL_SEND_MAX);
                                // The individual suffix is built from CallSendIndiStart with the
                                // same CALL_SEND_MAX width.
                                strZeroFillFormat = "_" + SSCommon.ZeroFillFormat(MainDataList.SchedData.CallSendIndiStart, intDigitNo);
                                m_CmbKeyName.Add(string.Format("CA_CALL_INDIVIDUAL_SCHED_START_H{0}", strZeroFillFormat));
                                // Call send uses its own language caption for the
                                // individual-schedule entry.
                                this.cmbBox2.Items.Add(SSConstLanguage.LanguageData.CaLblTransIndividualSchedule);

                                //共通周辺コード
                                m_CmbKeyName.Add("CA_CALL_BUSY_TONE_VER3_NO");
                                // CA_CALL_BUSY_TONE_VER3_NO is added as the last entry in both the
                                // normal and the trigger branches.
                                this.cmbBox2.Items.Add(MainDataList.HeaderCaptions["CA_CALL_BUSY_TONE_VER3_NO"].Code3);

                                this.cmbBox2.Size = new Size(AutoComboBoxWidth(this.cmbBox2), 20);
                                m_ComboListChangeStatus = true;
                                this.cmbBox2.SelectedIndex = 0;
                                #endregion
                                break;
                            // Unlike the external contact outputs, trigger keys use intIdx itself,
                            // not intIdx + 1, and replace "INPUT1" instead of "_1_". For example,
                            // intIdx 3 turns "CA_CONTACT_INPUT1_MODE" into
                            // "CA_CONTACT_INPUT3_MODE", and intIdx 1 leaves the template key
                            // unchanged.
                            case 1:    //トリガーモード 1
                            case 2:    //トリガーモード 2
                            case 3:    //トリガーモード 3
                            case 4:    //トリガーモード 4
                            case 5:    //トリガーモード 5
                            case 6:    //トリガーモード 6
                            case 7:    //トリガーモード 7
                            case 8:    //トリガーモード 8
                                #region トリガーモード
                                // The width and the weekly suffix are computed exactly as in the
                                // normal call-send branch.
                                intDigitNo = SSCommon.GetMaximumNumberOfDisplayDigits((int)SSConst.TmConstants.CALL_SEND_MAX);
                                //コンボボックスをクリアします。
                                strZeroFillFormat = "_" + SSCommon.ZeroFillFormat(MainDataList.SchedData.CallSendWeeklyStart, intDigitNo);
                                // Clearing here, together with the list reset below, keeps the
                                // caption list and the key list the same length.
                                this.cmbBox2.Items.Clear();

                                m_CmbKeyName = new List<string>();
                                //項目名
                                strItem = "CA_CONTACT_INPUT1_MODE".Replace("INPUT1", "INPUT" + SSCommon.TryParseString(intIdx));
                                m_CmbKeyName.Add(strItem);
                                // The renumbered mode key must exist in HeaderCaptions, and its
                                // Code4 caption becomes the first combo item.
                                this.cmbBox2.Items.Add(MainDataList.HeaderCaptions[strItem].Code4);

                                //Weekly
                                foreach (string s in ComboBoxItems.DayOfTheWeek2.Keys)
                                {
                                    int key = SSCommon.TryParseInt32(s);
                                    // Trigger modes share the CallSendWeekly flags with the normal
                                    // mode.
                                    if (MainDataList.SchedData.CallSendWeekly.ContainsKey(key))
                                    {
                                        if (MainDataList.SchedData.CallSendWeekly[key])
                                        {
                                            switch (key)
                                            {
                                                // The day template is renumbered and then formatted
                                                // as "{0}_START_H{1}". For intIdx 2, Sunday becomes
                                                // "CA_CONTACT_INPUT2_WEEKLY_SCHED_SUN_START_H"
                                                // followed by the weekly suffix.
                                                case 0:
                                                    //日曜日
                                                    strItem = "CA_CONTACT_INPUT1_WEEKLY_SCHED_SUN".Replace("INPUT1", "INPUT" + SSCommon.TryParseString(intIdx));
                                                    m_CmbKeyName.Add(string.Format("{0}_START_H{1}", strItem, strZeroFillFormat));
                                                    this.cmbBox2.Items.Add(ComboBoxItems.DayOfTheWeek2[s]);
                                                    break;
                                                case 1:
                                                    //月曜日
                                                    strItem = "CA_CONTACT_INPUT1_WEEKLY_SCHED_MON".Replace("INPUT1", "INPUT" + SSCommon.TryParseString(intIdx));
                                                    m_CmbKeyName.Add(string.Format("{0}_START_H{1}", strItem, strZeroFillFormat));
                                                    this.cmbBox2.Items.Add(ComboBoxItems.DayOfTheWeek2[s]);
                                                    break;
                                                case 2:
                                                    //火曜日
                                                    strItem = "CA_CONTACT_INPUT1_WEEKLY_SCHED_TUE".Replace("INPUT1", "INPUT" + SSCommon.TryParseString(intIdx));
                                                    m_CmbKeyName.Add(string.Format("{0}_START_H{1}", strItem, strZeroFillFormat));
                                                    this.cmbBox2.Items.Add(ComboBoxItems.DayOfTheWeek2[s]);
                                                    break;
                                                case 3:
                                                    //水曜日
                                                    strItem = "CA_CONTACT_INPUT1_WEEKLY_SCHED_WED".Replace("INPUT1", "INPUT" + SSCommon.TryParseString(intIdx));
                                                    m_CmbKeyName.Add(string.Format("{0}_START_H{1}", strItem, strZeroFillFormat));
                                                    this.cmbBox2.Items.Add(ComboBoxItems.DayOfTheWeek2[s]);
                                                    break;
                                                case 4:
                                                    //木曜日
                                                    strItem = "CA_CONTACT_INPUT1_WEEKLY_SCHED_THR".Replace("INPUT1", "INPUT" + SSCommon.TryParseString(intIdx));
                                                    m_CmbKeyName.Add(string.Format("{0}_START_H{1}", strItem, strZeroFillFormat));
                                                    this.cmbBox2.Items.Add(ComboBoxItems.DayOfTheWeek2[s]);
                                                    break;
                                                case 5:
                                                    //金曜日
                                                    strItem = "CA_CONTACT_INPUT1_WEEKLY_SCHED_FRI".Replace("INPUT1", "INPUT" + SSCommon.TryParseString(intIdx));
                                                    m_CmbKeyName.Add(string.Format("{0}_START_H{1}", strItem, strZeroFillFormat));
                                                    this.cmbBox2.Items.Add(ComboBoxItems.DayOfTheWeek2[s]);
                                                    break;
                                                case 6:
                                                    //土曜日
                                                    strItem = "CA_CONTACT_INPUT1_WEEKLY_SCHED_SAT".Replace("INPUT1", "INPUT" + SSCommon.TryParseString(intIdx));
                                                    m_CmbKeyName.Add(string.Format("{0}_START_H{1}", strItem, strZeroFillFormat));
                                                    this.cmbBox2.Items.Add(ComboBoxItems.DayOfTheWeek2[s]);
                                                    break;
                                            }
                                        }
                                    }
                                }

                                intDigitNo = SSCommon.GetMaximumNumberOfDisplayDigits((int)SSConst.TmConstants.CALL_SEND_MAX);
                                // The suffix switches to CallSendIndiStart for the individual
                                // entry.
                                strZeroFillFormat = "_" + SSCommon.ZeroFillFormat(MainDataList.SchedData.CallSendIndiStart, intDigitNo);
                                // The individual template is renumbered with intIdx, following the
                                // same rule as the mode and day keys above.
                                strItem = "CA_CONTACT_INPUT1_INDIVIDUAL_SCHED".Replace("INPUT1", "INPUT" + SSCommon.TryParseString(intIdx));
                                m_CmbKeyName.Add(string.Format("{0}_START_H{1}", strItem, strZeroFillFormat));
                                this.cmbBox2.Items.Add(SSConstLanguage.LanguageData.CaLblTransIndividualSchedule);

                                //共通周辺コード
                                m_CmbKeyName.Add("CA_CALL_BUSY_TONE_VER3_NO");
                                this.cmbBox2.Items.Add(MainDataList.HeaderCaptions["CA_CALL_BUSY_TONE_VER3_NO"].Code3);

                                // The mode and individual entries always exist, so index 0 is in
                                // range when the resize, flag and selection run.
                                this.cmbBox2.Size = new Size(AutoComboBoxWidth(this.cmbBox2), 20);
                                m_ComboListChangeStatus = true;
                                this.cmbBox2.SelectedIndex = 0;
                                #endregion
                                break;
                        }
                        break;
                    // The recording setting rebuilds cmbBox3 instead of cmbBox2, and none of its
                    // keys depend on intIdx.
                    case SSConst.MainPanel.ListRecordingSetting:
                        //録音設定
                        intDigitNo = SSCommon.GetMaximumNumberOfDisplayDigits((int)SSConst.TmConstants.REC_MAX);
                        //コンボボックスをクリアします。
                        strZeroFillFormat = "_" + SSCommon.ZeroFillFormat(MainDataList.SchedData.RecWeeklyStart, intDigitNo);
                        // Only cmbBox3 is cleared here, so cmbBox2 keeps its current contents.
                        this.cmbBox3.Items.Clear();

                        // The eight fixed keys are collected first, and their captions are added
                        // in a single loop afterwards.
                        m_CmbKeyName = new List<string>();
                        //項目名
                        m_CmbKeyName.Add("FU_REC_MODE");

                        m_CmbKeyName.Add("FU_REC_SUPERVISION_TRIGGER");

                        m_CmbKeyName.Add("FU_REC_CHANNEL");

                        m_CmbKeyName.Add("FU_REC_OVERWRITTEN_FUNC");

                        m_CmbKeyName.Add("FU_REC_DIVIDETIME");

                        m_CmbKeyName.Add("FU_REC_AUTOSTOP_TIME");

                        m_CmbKeyName.Add("FU_REC_MANUAL_CONTROL_FUNC");

                        m_CmbKeyName.Add("FU_REC_ADD_FUNC");

                        // The loop runs after the fixed keys and before any weekly keys are added,
                        // so only the eight fixed keys get HeaderCaptions lookups. If the weekly
                        // keys were added earlier, the loop would look up captions for them too.
                        for (int i = 0; i < m_CmbKeyName.Count; i++)
                        {
                            this.cmbBox3.Items.Add(MainDataList.HeaderCaptions[m_CmbKeyName[i]].Code3);
                        }

                        //Weekly
                        foreach (string s in ComboBoxItems.DayOfTheWeek2.Keys)
                        {
                            int key = SSCommon.TryParseInt32(s);
                            // The weekly flags come from RecWeekly, and the suffix uses
                            // RecWeeklyStart with the REC_MAX width.
                            if (MainDataList.SchedData.RecWeekly.ContainsKey(key))
                            {
                                if (MainDataList.SchedData.RecWeekly[key])
                                {
                                    switch (key)
                                    {
                                        // Sunday produces "FU_REC_WEEKLY_SCHED_SUN_START_H" plus
                                        // the suffix. Its caption goes to cmbBox3, matching the
                                        // fixed entries.
                                        case 0:
                                            //日曜日
                                            m_CmbKeyName.Add(string.Format("FU_REC_WEEKLY_SCHED_SUN_START_H{0}", strZeroFillFormat));
                                            this.cmbBox3.Items.Add(ComboBoxItems.DayOfTheWeek2[s]);
                                            break;
                                        case 1:
                                            //月曜日
                                            m_CmbKeyName.Add(string.Format("FU_REC_WEEKLY_SCHED_MON_START_H{0}", strZeroFillFormat));
                                            this.cmbBox3.Items.Add(ComboBoxItems.DayOfTheWeek2[s]);
                                            break;
                                        case 2:
                                            //火曜日
                                            m_CmbKeyName.Add(string.Format("FU_REC_WEEKLY_SCHED_TUE_START_H{0}", strZeroFillFormat));
                                            this.cmbBox3.Items.Add(ComboBoxItems.DayOfTheWeek2[s]);
                                            break;
                                        case 3:
                                            //水曜日
                                            m_CmbKeyName.Add(string.Format("FU_REC_WEEKLY_SCHED_WED_START_H{0}", strZeroFillFormat));
                                            this.cmbBox3.Items.Add(ComboBoxItems.DayOfTheWeek2[s]);
                                            break;
                                        case 4:
                                            //木曜日
                                            m_CmbKeyName.Add(string.Format("FU_REC_WEEKLY_SCHED_THR_START_H{0}", strZeroFillFormat));
                                            this.cmbBox3.Items.Add(ComboBoxItems.DayOfTheWeek2[s]);
                                            break;
                                        case 5:
                                            //金曜日
                                            m_CmbKeyName.Add(string.Format("FU_REC_WEEKLY_SCHED_FRI_START_H{0}", strZeroFillFormat));
                                            this.cmbBox3.Items.Add(ComboBoxItems.DayOfTheWeek2[s]);
                                            break;
                                        case 6:
                                            //土曜日
                                            m_CmbKeyName.Add(string.Format("FU_REC_WEEKLY_SCHED_SAT_START_H{0}", strZeroFillFormat));
                                            this.cmbBox3.Items.Add(ComboBoxItems.DayOfTheWeek2[s]);
                                            break;
                                    }
                                }
                            }
                        }

                        // Recording adds no individual-schedule entry. The eight fixed items keep
                        // index 0 in range even when no day is flagged.
                        this.cmbBox3.Size = new Size(AutoComboBoxWidth(this.cmbBox3), 20);
                        m_ComboListChangeStatus = true;
                        this.cmbBox3.SelectedIndex = 0;
                        break;
                    // The chime setting has no fixed leading items, so its list holds the flagged
                    // days plus one individual entry.
                    case SSConst.MainPanel.ListChimeSetting:
                        //チャイム設定
                        intDigitNo = SSCommon.GetMaximumNumberOfDisplayDigits((int)SSConst.TmConstants.CHIME_MAX);
                        // The suffix is computed before the combo is cleared and uses CHIME_MAX
                        // for its width.
                        strZeroFillFormat = "_" + SSCommon.ZeroFillFormat(MainDataList.SchedData.ChimeWeeklyStart, intDigitNo);

                        //コンボボックスをクリアします。
                        this.cmbBox2.Items.Clear();

                        m_CmbKeyName = new List<string>();
                        //Weekly
                        foreach (string s in ComboBoxItems.DayOfTheWeek2.Keys)
                        {
                            // The weekly flags come from ChimeWeekly. Days that are missing or
                            // switched off add nothing to either list.
                            int key = SSCommon.TryParseInt32(s);
                            if (MainDataList.SchedData.ChimeWeekly.ContainsKey(key))
                            {
                                if (MainDataList.SchedData.ChimeWeekly[key])
                                {
                                    switch (key)
                                    {
                                        // Sunday produces "FU_CHIME_WEEKLY_SCHED_SUN_START_H" plus
                                        // the ChimeWeeklyStart suffix.
                                        case 0:
                                            //日曜日
                                            m_CmbKeyName.Add(string.Format("FU_CHIME_WEEKLY_SCHED_SUN_START_H{0}", strZeroFillFormat));
                                            this.cmbBox2.Items.Add(ComboBoxItems.DayOfTheWeek2[s]);
                                            break;
                                        case 1:
                                            //月曜日
                                            m_CmbKeyName.Add(string.Format("FU_CHIME_WEEKLY_SCHED_MON_START_H{0}", strZeroFillFormat));
                                            this.cmbBox2.Items.Add(ComboBoxItems.DayOfTheWeek2[s]);
                                            break;
                                        case 2:
                                            //火曜日
                                            m_CmbKeyName.Add(string.Format("FU_CHIME_WEEKLY_SCHED_TUE_START_H{0}", strZeroFillFormat));
                                            this.cmbBox2.Items.Add(ComboBoxItems.DayOfTheWeek2[s]);
                                            break;
                                        case 3:
                                            //水曜日
                                            m_CmbKeyName.Add(string.Format("FU_CHIME_WEEKLY_SCHED_WED_START_H{0}", strZeroFillFormat));
                                            this.cmbBox2.Items.Add(ComboBoxItems.DayOfTheWeek2[s]);
                                            break;
                                        case 4:
                                            //木曜日
                                            m_CmbKeyName.Add(string.Format("FU_CHIME_WEEKLY_SCHED_THR_START_H{0}", strZeroFillFormat));
                                            this.cmbBox2.Items.Add(ComboBoxItems.DayOfTheWeek2[s]);
                                            break;
                                        case 5:
                                            //金曜日
                                            m_CmbKeyName.Add(string.Format("FU_CHIME_WEEKLY_SCHED_FRI_START_H{0}", strZeroFillFormat));
                                            this.cmbBox2.Items.Add(ComboBoxItems.DayOfTheWeek2[s]);
                                            break;
                                        case 6:
                                            //土曜日
                                            m_CmbKeyName.Add(string.Format("FU_CHIME_WEEKLY_SCHED_SAT_START_H{0}", strZeroFillFormat));
                                            this.cmbBox2.Items.Add(ComboBoxItems.DayOfTheWeek2[s]);
                                            break;
                                    }
                                }
                            }
                        }

                        intDigitNo = SSCommon.GetMaximumNumberOfDisplayDigits((int)SSConst.TmConstants.CHIME_MAX);
                        // The suffix switches to ChimeIndiStart for the individual entry.
                        strZeroFillFormat = "_" + SSCommon.ZeroFillFormat(MainDataList.SchedData.ChimeIndiStart, intDigitNo);
                        m_CmbKeyName.Add(string.Format("FU_CHIME_INDIVIDUAL_SCHED_START_H{0}", strZeroFillFormat));
                        // This entry is added on every call, so the chime list always has at least
                        // one item even when no weekly day is flagged.
                        this.cmbBox2.Items.Add(SSConstLanguage.LanguageData.FuLblChimeIndividualSchedule);

                        this.cmbBox2.Size = new Size(AutoComboBoxWidth(this.cmbBox2), 20);
                        m_ComboListChangeStatus = true;
                        // Index 0 is therefore always valid, and it selects the first flagged day,
                        // or the individual entry when no day is flagged.
                        this.cmbBox2.SelectedIndex = 0;
                        break;
                    // The SIF link setting fills cmbBox3. Indexes below 16 get a third entry that
                    // depends on the index, while any other index gets a fixed third entry.
                    case SSConst.MainPanel.ListSIFSetting:
                        //SIFリンク設定
                        //SIFリンク設定１～１６の場合はボタンを有効にします。
                        if (intIdx < 16)
                        {
                            // btnButton3 is enabled only in this branch and disabled in the else
                            // branch, so its state follows intIdx on every call.
                            this.btnButton3.Enabled = true;
                            // The key is made by replacing, in the template
                            // "FU_SIF_COMM_PROGRAM_KIND_01", the result of ZeroFillFormat(1, 2)
                            // with ZeroFillFormat(intIdx + 1, 2). For intIdx 4, the formatted 1 is
                            // swapped for the formatted 5.
                            string _strOrgZeroFillFormat = SSCommon.ZeroFillFormat(1, 2);
                            string _strFormKey = "FU_SIF_COMM_PROGRAM_KIND_01".Replace(_strOrgZeroFillFormat, SSCommon.ZeroFillFormat(intIdx + 1, 2));

                            //コンボボックスをクリアします。
                            this.cmbBox3.Items.Clear();

                            // The key list is rebuilt from empty with three keys, in the same
                            // order as the captions added below.
                            m_CmbKeyName = new List<string>();
                            //項目名
                            m_CmbKeyName.Add("FU_USE_SIF");

                            m_CmbKeyName.Add("FU_USE_SIP_URI");

                            m_CmbKeyName.Add(_strFormKey);

                            // Here the captions are added one by one instead of in a loop, because
                            // the third entry uses Code4 while the first two use Code3. They must
                            // keep the same order as the keys.
                            this.cmbBox3.Items.Add(MainDataList.HeaderCaptions["FU_USE_SIF"].Code3);
                            this.cmbBox3.Items.Add(MainDataList.HeaderCaptions["FU_USE_SIP_URI"].Code3);
                            this.cmbBox3.Items.Add(MainDataList.HeaderCaptions[_strFormKey].Code4);
                            // Three items were just added, so index 0 is in range.
                            this.cmbBox3.SelectedIndex = 0;
                        }
                        else
                        {
                            //それ以外の場合はボタンを無効にします。
                            this.btnButton3.Enabled = false;
                            //コンボボックスをクリアします。
                            this.cmbBox3.Items.Clear();

                            // For indexes of 16 and above, the third key is
                            // FU_SIF_PERIOD_SEND_INTERVAL_UNIT instead of a key built from the
                            // index.
                            m_CmbKeyName = new List<string>();
                            //項目名
                            m_CmbKeyName.Add("FU_USE_SIF");

                            m_CmbKeyName.Add("FU_USE_SIP_URI");

                            m_CmbKeyName.Add("FU_SIF_PERIOD_SEND_INTERVAL_UNIT");

                            // All three keys in this branch use the Code3 variant, so a single
                            // loop adds their captions in key order.
                            for (int i = 0; i < m_CmbKeyName.Count; i++)
                            {
                                this.cmbBox3.Items.Add(MainDataList.HeaderCaptions[m_CmbKeyName[i]].Code3);
                            }

                            this.cmbBox3.SelectedIndex = 0;
                        }
                        // The resize is done once after either branch. SetLocation is called only
                        // in this mode, after cmbBox3's width changes.
                        this.cmbBox3.Size = new Size(AutoComboBoxWidth(this.cmbBox3), 20);
                        SetLocation();
                        break;
                    // The schedule-transfer setting fills cmbBox2. Its keys carry two fill values:
                    // a destination number and the schedule start.
                    case SSConst.MainPanel.ListScheduleTransfer:
                        //スケジュール転送設定
                        intDigitNo = SSCommon.GetMaximumNumberOfDisplayDigits((int)SSConst.TmConstants.TRANS_MAX);
                        // _intDigitNoN is the display width derived from MARGIN_INTERVAL. It is
                        // used only to fill the fixed destination number 1 in each key.
                        int _intDigitNoN = SSCommon.GetMaximumNumberOfDisplayDigits(MARGIN_INTERVAL);

                        // The weekly suffix uses TransWeeklyStart with the TRANS_MAX width.
                        strZeroFillFormat = "_" + SSCommon.ZeroFillFormat(MainDataList.SchedData.TransWeeklyStart, intDigitNo);
                        //コンボボックスをクリアします。
                        this.cmbBox2.Items.Clear();

                        m_CmbKeyName = new List<string>();
                        //項目名
                        m_CmbKeyName.Add("TS_CALL_REPORT_TRANSFER");

                        // The loop runs while only the one fixed key is present, so it adds only
                        // that key's Code3 caption.
                        for (int i = 0; i < m_CmbKeyName.Count; i++)
                        {
                            this.cmbBox2.Items.Add(MainDataList.HeaderCaptions[m_CmbKeyName[i]].Code3);
                        }

                        //Weekly
                        foreach (string s in ComboBoxItems.DayOfTheWeek2.Keys)
                        {
                            int key = SSCommon.TryParseInt32(s);
                            // The weekly flags come from TransWeekly. Days that are missing or
                            // switched off add nothing.
                            if (MainDataList.SchedData.TransWeekly.ContainsKey(key))
                            {
                                if (MainDataList.SchedData.TransWeekly[key])
                                {
                                    switch (key)
                                    {
                                        // In the Sunday key, {0} is ZeroFillFormat(1,
                                        // _intDigitNoN), placed directly after "NODE_NO" with no
                                        // separator, and {1} is the "_"-prefixed start suffix.
                                        case 0:
                                            //日曜日
                                            m_CmbKeyName.Add(string.Format("TS_WEEKLY_SCHED_TRANSFER_SUN_DST_NODE_NO{0}{1}", SSCommon.ZeroFillFormat(1, _intDigitNoN), strZeroFillFormat));
                                            // The day caption is added next to the key, as in the
                                            // other modes, so both lists stay aligned.
                                            this.cmbBox2.Items.Add(ComboBoxItems.DayOfTheWeek2[s]);
                                            break;
                                        case 1:
                                            //月曜日
                                            m_CmbKeyName.Add(string.Format("TS_WEEKLY_SCHED_TRANSFER_MON_DST_NODE_NO{0}{1}", SSCommon.ZeroFillFormat(1, _intDigitNoN), strZeroFillFormat));
                                            this.cmbBox2.Items.Add(ComboBoxItems.DayOfTheWeek2[s]);
                                            break;
                                        case 2:
                                            //火曜日
                                            m_CmbKeyName.Add(string.Format("TS_WEEKLY_SCHED_TRANSFER_TUE_DST_NODE_NO{0}{1}", SSCommon.ZeroFillFormat(1, _intDigitNoN), strZeroFillFormat));
                                            this.cmbBox2.Items.Add(ComboBoxItems.DayOfTheWeek2[s]);
                                            break;
                                        case 3:
                                            //水曜日
                                            m_CmbKeyName.Add(string.Format("TS_WEEKLY_SCHED_TRANSFER_WED_DST_NODE_NO{0}{1}", SSCommon.ZeroFillFormat(1, _intDigitNoN), strZeroFillFormat));
                                            this.cmbBox2.Items.Add(ComboBoxItems.DayOfTheWeek2[s]);
                                            break;
                                        case 4:
                                            //木曜日
                                            m_CmbKeyName.Add(string.Format("TS_WEEKLY_SCHED_TRANSFER_THR_DST_NODE_NO{0}{1}", SSCommon.ZeroFillFormat(1, _intDigitNoN), strZeroFillFormat));
                                            this.cmbBox2.Items.Add(ComboBoxItems.DayOfTheWeek2[s]);
                                            break;
                                        case 5:
                                            //金曜日
                                            m_CmbKeyName.Add(string.Format("TS_WEEKLY_SCHED_TRANSFER_FRI_DST_NODE_NO{0}{1}", SSCommon.ZeroFillFormat(1, _intDigitNoN), strZeroFillFormat));
                                            this.cmbBox2.Items.Add(ComboBoxItems.DayOfTheWeek2[s]);
                                            break;
                                        case 6:
                                            //土曜日
                                            m_CmbKeyName.Add(string.Format("TS_WEEKLY_SCHED_TRANSFER_SAT_DST_NODE_NO{0}{1}", SSCommon.ZeroFillFormat(1, _intDigitNoN), strZeroFillFormat));
                                            this.cmbBox2.Items.Add(ComboBoxItems.DayOfTheWeek2[s]);
                                            break;
                                    }
                                }
                            }
                        }

                        intDigitNo = SSCommon.GetMaximumNumberOfDisplayDigits((int)SSConst.TmConstants.TRANS_MAX);
                        // The suffix switches to TransIndiStart for the individual entry.
                        strZeroFillFormat = "_" + SSCommon.ZeroFillFormat(MainDataList.SchedData.TransIndiStart, intDigitNo);
                        // The individual key follows the same two-value layout as the weekly keys,
                        // again with destination number 1.
                        m_CmbKeyName.Add(string.Format("TS_INDIVIDUAL_SCHED_TRANSFER_DST_NODE_NO{0}{1}", SSCommon.ZeroFillFormat(1, _intDigitNoN), strZeroFillFormat));
                        // This caption is taken from FuLblChimeIndividualSchedule.
                        this.cmbBox2.Items.Add(SSConstLanguage.LanguageData.FuLblChimeIndividualSchedule);

                        this.cmbBox2.Size = new Size(AutoComboBoxWidth(this.cmbBox2), 20);
                        m_ComboListChangeStatus = true;
                        // The fixed entry and the individual entry always exist, so index 0 is in
                        // range.
                        this.cmbBox2.SelectedIndex = 0;
                        break;
                }
            }
            catch (Exception ex)
            {
                // The error is reported with this type's name and the current method's name.
                SSCommon.MessageError(GetType().Name, System.Reflection.MethodInfo.GetCurrentMethod().Name, ex);
                // A bare throw rethrows the same exception and keeps its stack trace, so the
                // caller still sees the failure after it has been reported.
                throw;
            }
        }
        #endregion
    }
}
