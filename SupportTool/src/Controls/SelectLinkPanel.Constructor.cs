/*
 * Sets up the selector strip for one settings list screen, chosen by the MainPanel mode passed to
 * the constructor. Shared setup runs first: the date picker and its one-year range, fonts, numeric
 * key filtering on the base panel's text boxes, and moving the base panel's group boxes and
 * caution label onto this control. A switch on m_SelMode then fills the combo boxes, button
 * captions and click handlers, condition labels and caution lines for that screen. For jump
 * combos, m_CmbKeyName is rebuilt in the same order as the combo items, so an item's index also
 * indexes its key. Every named case calls SetPanelDispAndEvent, and most also call CautionListSet
 * and SetLocation; any exception goes to MessageError and is rethrown.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using C1.Win.C1Input;
using QuaviLin.Controls;
using SupportTool.Commons;
using SupportTool.ConfigFiles;
using static SupportTool.Commons.SSConst;
using static SupportTool.Commons.SSCommon;
using static SupportTool.Commons.SSConstLanguage;

namespace SupportTool.Controls
{
    public partial class SelectLinkPanel : BaseSelectPanel
    {
        /// <summary>
        /// Keys that run parallel to the items of whichever combo a case wires to
        /// SelectLinkPanel_ComboJumpChanged. Each case that uses it assigns a fresh list and adds
        /// one key per item in the same order, so position i of the list and item i of that combo
        /// always describe the same entry. Most entries are header caption keys or key prefixes
        /// with a suffix, but the unlock case stores a display text as its first entry.
        /// </summary>
        private List<string> m_CmbKeyName = new List<string>();

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SelectLinkPanel(MainPanel tselMode, OnCautionListChangedDelegate onCautionListChangedHandler) : base(onCautionListChangedHandler)
        {
            // The whole constructor runs inside this try, so a failure in any mode branch (a
            // missing dictionary key, or SelectedIndex = 0 on an empty combo) reaches the catch at
            // the end.
            try
            {
                // Stored before any setup because the switch below dispatches on this field, and
                // the default branch also logs it.
                m_SelMode = tselMode;

                // InitializeComponent creates the child controls used below. Touching c1DateEdit1,
                // the labels or the buttons before this call would hit null fields.
                InitializeComponent();

                // 日付コントロール設定
                this.c1DateEdit1.CalendarType = CalendarType.Calendar;
                // With DataType set to DateTime, Value holds a DateTime. This matters because the
                // same control is given DateTime values for Value, MinDate and MaxDate just below.
                this.c1DateEdit1.DataType = typeof(DateTime);       // 日付型を指定
                this.c1DateEdit1.FormatType = FormatTypeEnum.LongDate;   // 日付表示形式指定
                this.c1DateEdit1.Calendar.ShowToday = true;
                this.c1DateEdit1.Calendar.ShowTodayCircle = true;
                this.c1DateEdit1.Calendar.ShowTodayButton = false;
                this.c1DateEdit1.Calendar.ShowClearButton = false;
                this.c1DateEdit1.Calendar.ShowWeekNumbers = false;
                // The calendar marks today with a circle but shows no today, clear or week-number
                // buttons. Only the today caption comes from the language table, so it follows the
                // selected UI language.
                this.c1DateEdit1.Calendar.TodayText = LanguageData.DtlCommonTxtToday;
                // All extra buttons on the edit box are hidden, so the calendar drop-down is the
                // only way to pick a date with the mouse.
                this.c1DateEdit1.ShowCustomButton = false;
                this.c1DateEdit1.ShowModalButton = false;
                this.c1DateEdit1.ShowUpDownButtons = false;

                // 日付の指定
                DateTime dateTimeNow = DateTime.Today;
                // DateTime.Today has no time part, so the initial value is midnight of the current
                // day. It also lies inside the range set on the next two lines.
                this.c1DateEdit1.Value = dateTimeNow;
                // The lower bound is day 1 of the current month, so earlier days of this month
                // stay selectable while earlier months do not.
                this.c1DateEdit1.Calendar.MinDate = new DateTime(dateTimeNow.Year, dateTimeNow.Month, 1);
                // The upper bound is the last day of the same month one year later. For any day in
                // March, the first of the month is March 1; AddYears(1) gives March 1 next year,
                // AddMonths(1) gives April 1, and AddDays(-1) gives March 31 next year. Stepping
                // back one day from the following month's first day handles months of 28, 30 or 31
                // days without a table.
                this.c1DateEdit1.Calendar.MaxDate = new DateTime(dateTimeNow.Year, dateTimeNow.Month, 1).AddYears(1).AddMonths(1).AddDays(-1);

                /// CA-4627,CA-5085
                /// 本体装置管理ガイド準拠対応
                this.lblCondition_T1.Font = new Font(SSCommon.g_DefaultFont, 9);
                // Each of these fifteen labels, link labels and text boxes gets its own new
                // 9-point Font built from SSCommon.g_DefaultFont. This replaces whatever font
                // InitializeComponent gave them, so the strip looks uniform whatever the mode.
                this.lblCondition_T2.Font = new Font(SSCommon.g_DefaultFont, 9);
                this.linkLabel_L1.Font = new Font(SSCommon.g_DefaultFont, 9);
                this.lblCondition_M1.Font = new Font(SSCommon.g_DefaultFont, 9);
                this.linkLabel_L2.Font = new Font(SSCommon.g_DefaultFont, 9);
                this.lblCondition_L1.Font = new Font(SSCommon.g_DefaultFont, 9);
                this.linkLabel_L3.Font = new Font(SSCommon.g_DefaultFont, 9);
                this.lblCondition_M2.Font = new Font(SSCommon.g_DefaultFont, 9);
                this.linkLabel_L9.Font = new Font(SSCommon.g_DefaultFont, 9);
                this.linkLabel_L10.Font = new Font(SSCommon.g_DefaultFont, 9);
                this.lblCondition_L2.Font = new Font(SSCommon.g_DefaultFont, 9);
                this.linkLabel_L11.Font = new Font(SSCommon.g_DefaultFont, 9);
                // The two text boxes get the same 9-point font as the labels, so their height and
                // text metrics match the rest of the strip.
                this.txtBox1.Font = new Font(SSCommon.g_DefaultFont, 9);
                this.txtBox2.Font = new Font(SSCommon.g_DefaultFont, 9);
                this.lblCondition_T3.Font = new Font(SSCommon.g_DefaultFont, 9);
                /// CA-4627,CA-5085_ここまで

                // 回線数にキー押下イベント追加
                this.m_BasePanel.txtBoxTermRowsNo.KeyPress += new KeyPressEventHandler(this.txtNumeric_KeyPress);
                // The same txtNumeric_KeyPress handler is attached to all three term-number text
                // boxes that belong to m_BasePanel. Typed characters in each box are therefore
                // filtered by one shared routine, whatever mode is chosen below.
                this.m_BasePanel.txtBoxTermColsNo.KeyPress += new KeyPressEventHandler(this.txtNumeric_KeyPress);
                this.m_BasePanel.txtBoxTermColsNo2.KeyPress += new KeyPressEventHandler(this.txtNumeric_KeyPress);

                // 各画面GroupBoxを配置
                this.Controls.Add(this.m_BasePanel.gpDispRows);
                // Adding controls that belong to m_BasePanel to this control's Controls moves
                // them. A WinForms control has one parent, so the row, column and second column
                // group boxes and the caution label now live on this panel.
                this.Controls.Add(this.m_BasePanel.gpDispCols);
                this.Controls.Add(this.m_BasePanel.gpDispCols2);
                this.Controls.Add(this.m_BasePanel.lblCaution);

                // 対象番号初期化
                if (string.IsNullOrEmpty(this.m_BasePanel.txtBoxTermRowsNo.Text))
                {
                    // When the row box is empty, it is turned into a placeholder: a thin colour
                    // plus an input prompt. Several cases below repeat this pattern for the column
                    // boxes. Code that reads these boxes must tell prompt text from a real number,
                    // and the thin colour is the visible marker.
                    this.m_BasePanel.txtBoxTermRowsNo.ForeColor = SSConst.m_ColorThin;
                    // The prompt template contains the token [ReplaceString], which is swapped for
                    // the localized label naming what to enter, here the term number.
                    this.m_BasePanel.txtBoxTermRowsNo.Text = LanguageData.DtlCmnTxtInputmsg.Replace("[ReplaceString]", LanguageData.DtlCommonLblTermNo);
                }

                // One caution list serves every case. Each case clears it and adds its own lines
                // before handing it to CautionListSet, so lines from one branch never carry into
                // another.
                List<string> lstCautionText = new List<string>();
                // Reused two ways inside a case: first as the digit count from
                // GetMaximumNumberOfDisplayDigits, then as the day number parsed from each weekday
                // key. That double use is why several cases recompute it after their weekday loop.
                int iTempNo = 0;
                // Holds the "_" + zero-filled start number suffix that is appended to schedule key
                // names, so the stored key points at the first hour item of the configured start
                // schedule.
                string strWeek = string.Empty;

                // フォントサイズ取得
                double dblFontSize = Math.Ceiling(this.c1DateEdit1.Font.Size);
                string strFontSize = dblFontSize.ToString();

                // Each case configures only the controls its screen needs; controls a case never
                // touches keep their InitializeComponent state. The default branch handles modes
                // with no case of their own.
                switch (m_SelMode)
                {
                    // ユーザー音設定画面から
                    case MainPanel.ListUserSound:
                        // The custom sound screen uses the column box for a custom number, so its
                        // placeholder names that instead of a term number.
                        if (string.IsNullOrEmpty(this.m_BasePanel.txtBoxTermColsNo.Text))
                        {
                            this.m_BasePanel.txtBoxTermColsNo.ForeColor = SSConst.m_ColorThin;
                            this.m_BasePanel.txtBoxTermColsNo.Text = LanguageData.DtlCmnTxtInputmsg.Replace("[ReplaceString]", LanguageData.DtlCmnLblCustomNo);
                        }
                        this.btnButton1.Text = LanguageData.SelLinkUserSound;
                        this.btnButton1.Visible = true;
                        // The button opens the user sound setting dialog. Its click handler is
                        // attached here in the constructor, once per panel instance.
                        this.btnButton1.Click += new EventHandler(this.UserSoundSettingDialogButton_Click);
                        // The button width is the measured caption width cast to int plus 20
                        // pixels of padding, and the height is kept. For example, a caption
                        // measuring 83.6 pixels gives (int)83.6 = 83, so the width becomes 103.
                        // This lets long translations fit without a fixed width.
                        btnButton1.Size = new Size(((int)btnButton1.CreateGraphics().MeasureString(btnButton1.Text, btnButton1.Font).Width) + 20, btnButton1.Height);
                        lstCautionText.Clear();
                        // Four caution lines are shown for this screen. The last is looked up by
                        // its language key through LanguageData.Get rather than through a named
                        // property.
                        lstCautionText.Add(LanguageData.SiLblCustomSoundNotes);
                        lstCautionText.Add(LanguageData.SiLblCustomSoundDeleteNotes);
                        lstCautionText.Add(LanguageData.SelLinkUploadUserSound);
                        lstCautionText.Add(LanguageData.Get("SI_LBL_CUSTOMSOUND_NOT_DISP_CORRECT"));
                        CautionListSet(lstCautionText);

                        // 入力上限値引きが品番引きを超えたら変える
                        if (ConfigFiles.MainDataList.InputStyle["SI_USR_SOUND_SET_NO"].MaxInput > MARGIN_INTERVAL_LINK)
                        {
                            // The only difference between the two calls is the second flag. It is
                            // true when the largest allowed custom sound number, read from the
                            // input style table, exceeds MARGIN_INTERVAL_LINK, and false
                            // otherwise.
                            SetPanelDispAndEvent(true, true, false, true);
                        }
                        else
                        {
                            SetPanelDispAndEvent(true, false, false, true);
                        }

						// The function label is turned on only in this branch's layout.
						// SetLocation follows, after all texts and visibility for this mode are
						// final.
						lblCondition_T1.Text = LanguageData.SelLinkFunction;
						lblCondition_T1.Visible = true;
                        SetLocation();

                        break;
                    // 連絡先入力設定画面から
                    case MainPanel.ListContactInput:
                        // The contact-input combo lists the eight input name captions (Code3
                        // column) in input-number order 1 to 8. Position in the combo therefore
                        // matches the input number minus one.
                        cmbBox1.Items.Clear();
                        cmbBox1.Items.Add(MainDataList.HeaderCaptions["CU_CONTACT_INPUT_1_NAME"].Code3);
                        cmbBox1.Items.Add(MainDataList.HeaderCaptions["CU_CONTACT_INPUT_2_NAME"].Code3);
						cmbBox1.Items.Add(MainDataList.HeaderCaptions["CU_CONTACT_INPUT_3_NAME"].Code3);
						cmbBox1.Items.Add(MainDataList.HeaderCaptions["CU_CONTACT_INPUT_4_NAME"].Code3);
						cmbBox1.Items.Add(MainDataList.HeaderCaptions["CU_CONTACT_INPUT_5_NAME"].Code3);
                        cmbBox1.Items.Add(MainDataList.HeaderCaptions["CU_CONTACT_INPUT_6_NAME"].Code3);
                        cmbBox1.Items.Add(MainDataList.HeaderCaptions["CU_CONTACT_INPUT_7_NAME"].Code3);
                        cmbBox1.Items.Add(MainDataList.HeaderCaptions["CU_CONTACT_INPUT_8_NAME"].Code3);
                        // The first input is selected by value, not by index. If two captions had
                        // equal text, the combo would select the first matching item.
                        cmbBox1.SelectedItem = MainDataList.HeaderCaptions["CU_CONTACT_INPUT_1_NAME"].Code3;
                        cmbBox1.Visible = true;
                        // AutoComboBoxWidth sizes the width from the items, and the height is
                        // passed as a fixed 20.
                        cmbBox1.Size = new Size(AutoComboBoxWidth(cmbBox1), 20);
                        // The handler is attached only after the initial selection, so choosing
                        // the first item above does not raise SelectLinkPanel_ComboItemChanged
                        // during construction. The same order (select, then subscribe) is used in
                        // every combo setup below.
                        cmbBox1.SelectedIndexChanged += new EventHandler(this.SelectLinkPanel_ComboItemChanged);
                        // The entry with key "6" from InputUseVer3 is inserted into the first
                        // caution line in place of [ReplaceString].
                        string strLanguageType = ComboBoxItems.InputUseVer3["6"];
                        lstCautionText.Clear();
                        lstCautionText.Add(LanguageData.SelListOnlyOneContactSetting.Replace("[ReplaceString]", strLanguageType));
                        lstCautionText.Add(LanguageData.CuLblIntermDvAttention);
                        lstCautionText.Add(LanguageData.CuLblIntermAsaAttention);
                        CautionListSet(lstCautionText);
                        // The fourth flag is false here, as in the toilet screens, unlike most
                        // other cases.
                        SetPanelDispAndEvent(true, false, false, false);
						this.lblCondition_T2.Text = LanguageData.SelLinkChange;
						this.lblCondition_T2.Visible = true;
                        SetLocation();
                        break;
                    // 連絡先出力設定画面から
                    case MainPanel.ListContactOutput:
                        // Digit count for the weekly schedule number, derived from the upper bound
                        // 12. It is used to zero-fill the configured weekly start when forming key
                        // suffixes.
                        iTempNo = GetMaximumNumberOfDisplayDigits(12);
                        // Built once from the weekly start and appended to every weekday key added
                        // in the loop below.
                        strWeek = "_" + ZeroFillFormat(ConfigFiles.MainDataList.SchedData.OutputWeeklyStart, iTempNo);
                        this.cmbBox1.Items.Clear();
                        // cmbBox1 lists the contact output numbers in the dictionary's value
                        // order. It is wired to the index-changed handler, not the jump handler,
                        // so m_CmbKeyName does not describe it.
                        foreach (var contactOutputNumber in ComboBoxItems.ContactOutputNumber.Values)
                        {
                            this.cmbBox1.Items.Add(contactOutputNumber);
                        }
                        // Setting SelectedIndex to 0 throws if the combo is empty, so this relies
                        // on ContactOutputNumber having at least one value. A failure would go to
                        // the constructor's catch.
                        this.cmbBox1.SelectedIndex = 0;
                        this.cmbBox1.Visible = true;
                        this.cmbBox1.Size = new Size(AutoComboBoxWidth(cmbBox1), 20);
                        // The index-changed handler serves the number selectors (output numbers,
                        // group numbers, button numbers), while jump combos use
                        // SelectLinkPanel_ComboJumpChanged.
                        this.cmbBox1.SelectedIndexChanged += new EventHandler(this.SelectLinkPanel_ComboIndexChanged);
                        this.lblCondition_M1.Text = LanguageData.SelLinkWeeklySchedule;
                        this.lblCondition_M1.AutoSize = true;
                        this.lblCondition_M1.Visible = true;
                        this.btnButton1.Text = LanguageData.SelLinkScheduleSelect;
                        this.btnButton1.Visible = true;
                        this.btnButton1.Click += new EventHandler(this.ScheduleSelectButton_Click);
                        // Same width rule as the other buttons: measured caption width truncated
                        // to int, plus 20 pixels.
                        this.btnButton1.Size = new Size(((int)btnButton1.CreateGraphics().MeasureString(btnButton1.Text, btnButton1.Font).Width) + 20, btnButton1.Height);
                        this.lblCondition_M2.Text = LanguageData.SelLinkIndividualSchedule;
                        this.lblCondition_M2.AutoSize = true;
                        this.lblCondition_M2.Visible = true;
                        this.c1DateEdit1.Visible = true;
                        // The date edit was hidden until now; its width is recomputed for its
                        // current font and format by AutoC1DateEditWidth.
                        this.c1DateEdit1.Width = AutoC1DateEditWidth(this.c1DateEdit1);
                        this.lblCondition_M3.Text = LanguageData.SelLinkRange;
                        this.lblCondition_M3.AutoSize = true;
                        this.lblCondition_M3.Visible = true;
                        this.cmbBox3.Items.Clear();
                        this.cmbBox4.Items.Clear();
                        // The range combos get the texts for 1 to 12, built by TryParseString from
                        // i + 1, so index 0 holds 1 and index 11 holds 12.
                        for (int i = 0; i < 12; i++)
                        {
                            this.cmbBox3.Items.Add(TryParseString(i + 1));
                            this.cmbBox4.Items.Add(TryParseString(i + 1));
                        }
                        this.cmbBox3.Visible = true;
                        this.cmbBox3.Size = new Size(AutoComboBoxWidth(cmbBox3), 20);
                        // The range start and end are shown as text from the stored individual
                        // schedule values, not by selecting an index.
                        this.cmbBox3.Text = TryParseString(ConfigFiles.MainDataList.SchedData.OutputIndiStart);
                        this.cmbBox4.Visible = true;
                        this.cmbBox4.Size = new Size(AutoComboBoxWidth(cmbBox4), 20);
                        this.cmbBox4.Text = TryParseString(ConfigFiles.MainDataList.SchedData.OutputIndiEnd);
						// CA-3098対応
						this.lblCondition_L1.Text = g_ADD_RANGE;
                        this.lblCondition_L1.AutoSize = true;
                        this.lblCondition_L1.Visible = true;
                        this.btnButton2.Text = LanguageData.SelLinkSchedulechange;
                        this.btnButton2.Size = new Size(((int)btnButton2.CreateGraphics().MeasureString(btnButton2.Text, btnButton2.Font).Width) + 20, btnButton2.Height);
                        // This button opens the individual schedule change handling, while
                        // btnButton1 above handles the weekly schedule selection.
                        this.btnButton2.Click += new EventHandler(this.IndividualScheduleButton_Click);
                        this.btnButton2.Visible = true;
                        this.cmbBox2.Items.Clear();
                        // A fresh list is assigned so that the keys added below line up with
                        // cmbBox2's items from index 0.
                        this.m_CmbKeyName = new List<string>();
                        this.m_CmbKeyName.Add("CU_CONTACT_OUTPUT_1_NAME");
                        // Each key is added immediately before its caption so the two lists stay
                        // the same length and order. The caption column differs per entry: Code4
                        // for most, Code3 for the alarm and flashlight entries, and Code5 for the
                        // QR code entry.
                        this.cmbBox2.Items.Add(MainDataList.HeaderCaptions["CU_CONTACT_OUTPUT_1_NAME"].Code4);
                        this.m_CmbKeyName.Add("CU_CONTACT_OUTPUT_1_ALARM_CALLSEND_USUALLY");
                        this.cmbBox2.Items.Add(MainDataList.HeaderCaptions["CU_CONTACT_OUTPUT_1_ALARM_CALLSEND_USUALLY"].Code3);
                        this.m_CmbKeyName.Add("CU_CONTACT_OUTPUT_1_FLASHLIGHT_CALLSEND_USUALLY");
                        this.cmbBox2.Items.Add(MainDataList.HeaderCaptions["CU_CONTACT_OUTPUT_1_FLASHLIGHT_CALLSEND_USUALLY"].Code3);
                        this.m_CmbKeyName.Add("CU_CONTACT_OUTPUT_1_SIF_EVENT_NODE_NO");
                        this.cmbBox2.Items.Add(MainDataList.HeaderCaptions["CU_CONTACT_OUTPUT_1_SIF_EVENT_NODE_NO"].Code4);
                        this.m_CmbKeyName.Add("CU_CONTACT_OUTPUT_1_OUTPUT_TIME_SEL");
                        this.cmbBox2.Items.Add(MainDataList.HeaderCaptions["CU_CONTACT_OUTPUT_1_OUTPUT_TIME_SEL"].Code4);
                        this.m_CmbKeyName.Add("CU_CONTACT_OUTPUT_1_UNLOCK_SOUND_NO");
                        this.cmbBox2.Items.Add(MainDataList.HeaderCaptions["CU_CONTACT_OUTPUT_1_UNLOCK_SOUND_NO"].Code4);
                        this.m_CmbKeyName.Add("CU_CONTACT_OUTPUT_1_UNLOCK_QR_CODE");
                        this.cmbBox2.Items.Add(MainDataList.HeaderCaptions["CU_CONTACT_OUTPUT_1_UNLOCK_QR_CODE"].Code5);
                        // One entry is appended per enabled weekday, in the key order of
                        // DayOfTheWeek2. The combo text is the day name from that dictionary, and
                        // the key is the day's start-hour key plus strWeek.
                        foreach (string strKey in ComboBoxItems.DayOfTheWeek2.Keys)
                        {
                            iTempNo = TryParseInt32(strKey);
                            // ContainsKey guards the indexer: a day missing from OutputWeekly is
                            // skipped instead of throwing KeyNotFoundException. The day must also
                            // be set to true. For example, if only Monday (1) and Friday (5) are
                            // enabled, exactly two entries are added, Monday before Friday if that
                            // is the dictionary's order.
                            if (ConfigFiles.MainDataList.SchedData.OutputWeekly.ContainsKey(iTempNo) && ConfigFiles.MainDataList.SchedData.OutputWeekly[iTempNo] == true)
                            {
                                // Only day numbers 0 (Sunday) to 6 (Saturday) have a case. Any
                                // other parsed key, including a non-numeric one, adds nothing even
                                // if enabled.
                                switch (iTempNo)
                                {
                                    case 0:
                                        this.m_CmbKeyName.Add("CU_CONTACT_OUTPUT_1_WEEKLY_SCHED_SUN_START_H" + strWeek);
                                        this.cmbBox2.Items.Add(ComboBoxItems.DayOfTheWeek2[strKey]);
                                        break;
                                    case 1:
                                        this.m_CmbKeyName.Add("CU_CONTACT_OUTPUT_1_WEEKLY_SCHED_MON_START_H" + strWeek);
                                        this.cmbBox2.Items.Add(ComboBoxItems.DayOfTheWeek2[strKey]);
                                        break;
                                    case 2:
                                        this.m_CmbKeyName.Add("CU_CONTACT_OUTPUT_1_WEEKLY_SCHED_TUE_START_H" + strWeek);
                                        this.cmbBox2.Items.Add(ComboBoxItems.DayOfTheWeek2[strKey]);
                                        break;
                                    case 3:
                                        this.m_CmbKeyName.Add("CU_CONTACT_OUTPUT_1_WEEKLY_SCHED_WED_START_H" + strWeek);
                                        this.cmbBox2.Items.Add(ComboBoxItems.DayOfTheWeek2[strKey]);
                                        break;
                                    case 4:
                                        this.m_CmbKeyName.Add("CU_CONTACT_OUTPUT_1_WEEKLY_SCHED_THR_START_H" + strWeek);
                                        this.cmbBox2.Items.Add(ComboBoxItems.DayOfTheWeek2[strKey]);
                                        break;
                                    case 5:
                                        this.m_CmbKeyName.Add("CU_CONTACT_OUTPUT_1_WEEKLY_SCHED_FRI_START_H" + strWeek);
                                        this.cmbBox2.Items.Add(ComboBoxItems.DayOfTheWeek2[strKey]);
                                        break;
                                    case 6:
                                        this.m_CmbKeyName.Add("CU_CONTACT_OUTPUT_1_WEEKLY_SCHED_SAT_START_H" + strWeek);
                                        this.cmbBox2.Items.Add(ComboBoxItems.DayOfTheWeek2[strKey]);
                                        break;
                                }
                            }
                        }
                        // The weekday loop overwrote iTempNo with parsed day numbers, so the digit
                        // count is recomputed before building the individual schedule suffix.
                        iTempNo = GetMaximumNumberOfDisplayDigits(12);
                        // strWeek now carries the individual schedule start instead of the weekly
                        // start, so only the single individual entry added next uses it.
                        strWeek = "_" + ZeroFillFormat(ConfigFiles.MainDataList.SchedData.OutputIndiStart, iTempNo);
                        this.m_CmbKeyName.Add("CU_CONTACT_OUTPUT_1_INDIVIDUAL_SCHED_START_H" + strWeek);
                        // The individual schedule entry's combo text comes from the language
                        // table, not from a header caption.
                        this.cmbBox2.Items.Add(LanguageData.CuLblOutTermIndividualSchedule);
                        // CA-5071対応_Here
                        this.m_CmbKeyName.Add("CU_OPTIONRELAY_KEY");
                        this.cmbBox2.Items.Add(MainDataList.HeaderCaptions["CU_OPTIONRELAY_KEY"].Code3);
                        // CA-5071対応_Here
                        this.cmbBox2.SelectedIndex = 0;
                        this.cmbBox2.Visible = true;
                        this.cmbBox2.Size = new Size(AutoComboBoxWidth(cmbBox2), 20);
                        // cmbBox2 is the jump combo in this mode, so its items line up with
                        // m_CmbKeyName.
                        this.cmbBox2.SelectedIndexChanged += new EventHandler(this.SelectLinkPanel_ComboJumpChanged);
                        lstCautionText.Clear();
                        lstCautionText.Add(LanguageData.CuLblOutTermSifLinkNotes1);
                        lstCautionText.Add(LanguageData.CuLblOutTermSifLinkNotes2);
                        lstCautionText.Add(LanguageData.SelLinkContactOutputCaution_1);
                        // The sort caution names the Sunday weekly start caption (Code5 column) in
                        // place of [ReplaceString].
                        lstCautionText.Add(LanguageData.SelLinkScheduleSort.Replace("[ReplaceString]"
                            , ConfigFiles.MainDataList.HeaderCaptions["CU_CONTACT_OUTPUT_1_WEEKLY_SCHED_SUN_START"].Code5));
                        // The placeholder receives weekly label + closing bracket + separator +
                        // opening bracket + individual label, joined in that order into one
                        // string.
                        lstCautionText.Add(LanguageData.SelLinkUploadSchedule
                            .Replace("[ReplaceString]", LanguageData.CuLblOutTermWeeklySchedule
                            + LanguageData.CmnBracketsClose + LanguageData.CmnSeparator + LanguageData.CmnBracketsOpen + LanguageData.CuLblOutTermIndividualSchedule));
                        CautionListSet(lstCautionText);
                        // Same flags as the other schedule screens: first and fourth true, middle
                        // two false.
                        SetPanelDispAndEvent(true, false, false, true);
                        this.lblCondition_T2.Text = LanguageData.SelLinkChange;
                        this.lblCondition_T2.Visible = true;
                        // Turns on the jump label, which goes with the cmbBox2 jump combo
                        // configured above.
                        this.lblCondition_T3.Text = LanguageData.SelLinkJump;
                        this.lblCondition_T3.Visible = true;
                        SetLocation();
                        break;
                    // ドアホングループ設定一覧画面から
                    case MainPanel.ListDoorphoneContactGroup:
                        // The doorphone group screen takes a term number in the column box, so the
                        // prompt names the term number.
                        if (string.IsNullOrEmpty(this.m_BasePanel.txtBoxTermColsNo.Text))
                        {
                            this.m_BasePanel.txtBoxTermColsNo.ForeColor = SSConst.m_ColorThin;
                            this.m_BasePanel.txtBoxTermColsNo.Text = LanguageData.DtlCmnTxtInputmsg.Replace("[ReplaceString]", LanguageData.DtlCommonLblTermNo);
                        }
                        this.cmbBox1.Items.Clear();
                        this.m_CmbKeyName = new List<string>();
                        // The first key is CA_DP_CONTACT_GROUP_VER3_TOTAL, while its caption is
                        // read from CA_DP_CONTACT_GROUP01_VER3. The key list and caption source
                        // are not the same string for this entry; only the order ties them
                        // together.
                        this.m_CmbKeyName.Add("CA_DP_CONTACT_GROUP_VER3_TOTAL");
                        this.cmbBox1.Items.Add(MainDataList.HeaderCaptions["CA_DP_CONTACT_GROUP01_VER3"].Code4);
                        this.m_CmbKeyName.Add("CA_DP_CONTACT_GROUP01_TOU_NO_CD");
                        this.cmbBox1.Items.Add(MainDataList.HeaderCaptions["CA_DP_CONTACT_GROUP01_TOU_NO_CD"].Code4);
                        this.cmbBox1.SelectedIndex = 0;
                        this.cmbBox1.Visible = true;
                        this.cmbBox1.Size = new Size(AutoComboBoxWidth(cmbBox1), 20);
                        // In this mode cmbBox1 is the jump combo, matching m_CmbKeyName, and
                        // cmbBox2 below selects the group number.
                        this.cmbBox1.SelectedIndexChanged += new EventHandler(this.SelectLinkPanel_ComboJumpChanged);
                        this.cmbBox2.Items.Clear();
                        // Group numbers come from the shared GroupNumber values, also used by the
                        // unlock screen.
                        foreach (var groupNumber in ComboBoxItems.GroupNumber.Values)
                        {
                            this.cmbBox2.Items.Add(groupNumber);
                        }
                        this.cmbBox2.SelectedIndex = 0;
                        this.cmbBox2.Visible = true;
                        this.cmbBox2.Size = new Size(AutoComboBoxWidth(cmbBox2), 20);
                        this.cmbBox2.SelectedIndexChanged += new EventHandler(this.SelectLinkPanel_ComboIndexChanged);
                        lstCautionText.Clear();
                        // Five caution lines are shown, in this order, for the doorphone group
                        // screen.
                        lstCautionText.Add(LanguageData.SelListCommon_2);
                        lstCautionText.Add(LanguageData.SelLinkDoorPhoneCaution_1);
                        lstCautionText.Add(LanguageData.SelLinkRSCaution_1);
                        lstCautionText.Add(LanguageData.SelListIPTermAnnotation);
                        lstCautionText.Add(LanguageData.SelListIPTermCount);
                        CautionListSet(lstCautionText);
                        // CA-5101対応
                        SetPanelDispAndEvent(true, true, false, true);
                        // The jump label sits with T1 here because the jump combo in this mode is
                        // cmbBox1.
                        this.lblCondition_T1.Text = LanguageData.SelLinkJump;
						this.lblCondition_T1.Visible = true;
						this.lblCondition_T2.Text = LanguageData.SelLinkChange;
						this.lblCondition_T2.Visible = true;
                        SetLocation();

                        break;
                    // 呼出グループ設定一覧画面から
                    case MainPanel.CallGroup:
                        if (string.IsNullOrEmpty(this.m_BasePanel.txtBoxTermColsNo.Text))
                        {
                            this.m_BasePanel.txtBoxTermColsNo.ForeColor = SSConst.m_ColorThin;
                            this.m_BasePanel.txtBoxTermColsNo.Text = LanguageData.DtlCmnTxtInputmsg.Replace("[ReplaceString]", LanguageData.DtlCommonLblTermNo);
                        }
                        // The call group screen has no jump combo; cmbBox1 is hidden and cmbBox2
                        // selects the group.
                        this.lblCondition_M1.Text = LanguageData.SelLinkGroupchange;
                        this.lblCondition_M1.AutoSize = true;
                        this.lblCondition_M1.Visible = true;
                        this.cmbBox1.Visible = false;
                        this.cmbBox2.Items.Clear();
                        int iMax = 0;

                        // With the extend mode present the list runs to 99 groups; otherwise it
                        // runs to MARGIN_LABEL_NOT_EXIST_LIST.
                        if (IsExistExtendMode())
                        {
                            iMax = 99;
                        }
                        else
                        {
                            iMax = MARGIN_LABEL_NOT_EXIST_LIST;
                        }

                        // Adds one zero-filled two-digit text per group number from 1 up to and
                        // including iMax. With iMax = 99 that is 99 items, the first made from 1
                        // and the last from 99. If iMax were 0 the combo would stay empty and
                        // SelectedIndex = 0 below would throw.
                        for (int i = 1; i <= iMax; i++)
                        {
                            this.cmbBox2.Items.Add(ZeroFillFormat(i, 2));
                        }
                        this.cmbBox2.SelectedIndex = 0;
                        this.cmbBox2.Visible = true;
                        this.cmbBox2.Size = new Size(AutoComboBoxWidth(cmbBox2), 20);
                        this.cmbBox2.SelectedIndexChanged += new EventHandler(this.SelectLinkPanel_ComboIndexChanged);
                        // Second flag true here, like the other term-number screens.
                        SetPanelDispAndEvent(true, true, false, true);
                        lstCautionText.Clear();
                        lstCautionText.Add(LanguageData.SiLblGroupIpNotes);
                        // The generic "not displayed correctly" caution gets the group name column
                        // title in place of [ReplaceString].
                        lstCautionText.Add(LanguageData.Get("DTL_LBL_CAUTION_NOT_DISP_CORRECT").Replace("[ReplaceString]", LanguageData.DlgGridGroupName));
                        CautionListSet(lstCautionText);
						// T1 is hidden explicitly, so only the change label shows on this screen.
						this.lblCondition_T1.Visible = false;
						this.lblCondition_T2.Text = LanguageData.SelLinkChange;
						this.lblCondition_T2.Visible = true;
                        SetLocation();
                        break;
                    // 呼出送出設定画面から
                    case MainPanel.ListCallSend:
                        // Call send settings use the same weekly and individual schedule layout as
                        // contact output, with CallSend schedule values.
                        iTempNo = GetMaximumNumberOfDisplayDigits(12);
                        strWeek = "_" + ZeroFillFormat(ConfigFiles.MainDataList.SchedData.CallSendWeeklyStart, iTempNo);
                        // Call-send button functions fill cmbBox1 in dictionary value order; this
                        // branch does not clear the combo first.
                        foreach (var callSendButtonFunc in ComboBoxItems.CallSendButtonFunc.Values)
                        {
                            this.cmbBox1.Items.Add(callSendButtonFunc);
                        }
                        this.cmbBox1.SelectedIndex = 0;
                        this.cmbBox1.Size = new Size(AutoComboBoxWidth(cmbBox1), 20);
                        this.cmbBox1.Visible = true;
                        this.cmbBox1.SelectedIndexChanged += new EventHandler(this.SelectLinkPanel_ComboIndexChanged);
                        this.lblCondition_M1.Text = LanguageData.SelLinkWeeklySchedule;
                        this.lblCondition_M1.AutoSize = true;
                        this.lblCondition_M1.Visible = true;
                        this.btnButton1.Text = LanguageData.SelLinkScheduleSelect;
                        this.btnButton1.Size = new Size(((int)btnButton1.CreateGraphics().MeasureString(btnButton1.Text, btnButton1.Font).Width) + 20, btnButton1.Height);
                        this.btnButton1.Visible = true;
                        this.btnButton1.Click += new EventHandler(this.ScheduleSelectButton_Click);
                        this.lblCondition_M2.Text = LanguageData.SelLinkIndividualSchedule;
                        this.lblCondition_M2.AutoSize = true;
                        this.lblCondition_M2.Visible = true;
                        this.c1DateEdit1.Visible = true;
                        this.c1DateEdit1.Width = AutoC1DateEditWidth(this.c1DateEdit1);
                        this.lblCondition_M3.Text = LanguageData.SelLinkRange;
                        this.lblCondition_M3.AutoSize = true;
                        this.lblCondition_M3.Visible = true;
                        this.cmbBox3.Items.Clear();
                        this.cmbBox4.Items.Clear();
                        for (int i = 0; i < 12; i++)
                        {
                            this.cmbBox3.Items.Add(TryParseString(i + 1));
                            this.cmbBox4.Items.Add(TryParseString(i + 1));
                        }
                        this.cmbBox3.Visible = true;
                        this.cmbBox3.Size = new Size(AutoComboBoxWidth(cmbBox3), 20);
                        this.cmbBox3.Text = TryParseString(ConfigFiles.MainDataList.SchedData.CallSendIndiStart);
                        this.cmbBox4.Visible = true;
                        this.cmbBox4.Size = new Size(AutoComboBoxWidth(cmbBox4), 20);
                        this.cmbBox4.Text = TryParseString(ConfigFiles.MainDataList.SchedData.CallSendIndiEnd);
                        // CA-3098対応
                        this.lblCondition_L1.Text = g_ADD_RANGE;
                        this.lblCondition_L1.AutoSize = true;
                        this.lblCondition_L1.Visible = true;
                        this.btnButton2.Text = LanguageData.SelLinkSchedulechange;
                        this.btnButton2.Click += new EventHandler(this.IndividualScheduleButton_Click);
                        this.btnButton2.Visible = true;
                        this.btnButton2.Size = new Size(((int)btnButton2.CreateGraphics().MeasureString(btnButton2.Text, btnButton2.Font).Width) + 20, btnButton2.Height);
                        this.cmbBox2.Items.Clear();
                        this.m_CmbKeyName = new List<string>();
                        // The call mode key is the single fixed entry before the weekdays.
                        this.m_CmbKeyName.Add("CA_CALL_MODE");
                        this.cmbBox2.Items.Add(MainDataList.HeaderCaptions["CA_CALL_MODE"].Code4);
                        foreach (string strKey in ComboBoxItems.DayOfTheWeek2.Keys)
                        {
                            iTempNo = TryParseInt32(strKey);
                            // Same rule as the other weekday loops: only days present and true in
                            // CallSendWeekly, numbered 0 to 6, add an entry.
                            if (ConfigFiles.MainDataList.SchedData.CallSendWeekly.ContainsKey(iTempNo) && ConfigFiles.MainDataList.SchedData.CallSendWeekly[iTempNo] == true)
                            {
                                switch (iTempNo)
                                {
                                    case 0:
                                        this.m_CmbKeyName.Add("CA_CALL_WEEKLY_SCHED_SUN_START_H" + strWeek);
                                        this.cmbBox2.Items.Add(ComboBoxItems.DayOfTheWeek2[strKey]);
                                        break;
                                    case 1:
                                        this.m_CmbKeyName.Add("CA_CALL_WEEKLY_SCHED_MON_START_H" + strWeek);
                                        this.cmbBox2.Items.Add(ComboBoxItems.DayOfTheWeek2[strKey]);
                                        break;
                                    case 2:
                                        this.m_CmbKeyName.Add("CA_CALL_WEEKLY_SCHED_TUE_START_H" + strWeek);
                                        this.cmbBox2.Items.Add(ComboBoxItems.DayOfTheWeek2[strKey]);
                                        break;
                                    case 3:
                                        this.m_CmbKeyName.Add("CA_CALL_WEEKLY_SCHED_WED_START_H" + strWeek);
                                        this.cmbBox2.Items.Add(ComboBoxItems.DayOfTheWeek2[strKey]);
                                        break;
                                    case 4:
                                        this.m_CmbKeyName.Add("CA_CALL_WEEKLY_SCHED_THR_START_H" + strWeek);
                                        this.cmbBox2.Items.Add(ComboBoxItems.DayOfTheWeek2[strKey]);
                                        break;
                                    case 5:
                                        this.m_CmbKeyName.Add("CA_CALL_WEEKLY_SCHED_FRI_START_H" + strWeek);
                                        this.cmbBox2.Items.Add(ComboBoxItems.DayOfTheWeek2[strKey]);
                                        break;
                                    case 6:
                                        this.m_CmbKeyName.Add("CA_CALL_WEEKLY_SCHED_SAT_START_H" + strWeek);
                                        this.cmbBox2.Items.Add(ComboBoxItems.DayOfTheWeek2[strKey]);
                                        break;
                                }
                            }
                        }
                        // Digit count recomputed because the loop overwrote iTempNo.
                        iTempNo = GetMaximumNumberOfDisplayDigits(12);
                        strWeek = "_" + ZeroFillFormat(ConfigFiles.MainDataList.SchedData.CallSendIndiStart, iTempNo);
                        // Suffix built from the call send individual start.
                        this.m_CmbKeyName.Add("CA_CALL_INDIVIDUAL_SCHED_START_H" + strWeek);
                        this.cmbBox2.Items.Add(LanguageData.CaLblTransIndividualSchedule);
                        // CA-5071対応_Here
                        this.m_CmbKeyName.Add("CA_CALL_BUSY_TONE_VER3_NO");
                        this.cmbBox2.Items.Add(MainDataList.HeaderCaptions["CA_CALL_BUSY_TONE_VER3_NO"].Code3);
                        // CA-5071対応_Here
                        this.cmbBox2.SelectedIndex = 0;
                        this.cmbBox2.Visible = true;
                        this.cmbBox2.Size = new Size(AutoComboBoxWidth(cmbBox2), 20);
                        this.cmbBox2.SelectedIndexChanged += new EventHandler(this.SelectLinkPanel_ComboJumpChanged);
                        // No CautionListSet call occurs in this branch, so the list passed
                        // earlier, if any, stays as it was.
                        SetPanelDispAndEvent(true, false, false, true);
						this.lblCondition_T2.Text = LanguageData.SelLinkChange;
						this.lblCondition_T2.Visible = true;
                        this.lblCondition_T3.Text = LanguageData.SelLinkJump;
						// CA-5071対応
						this.lblCondition_T3.Visible = true;
                        SetLocation();

                        break;
                    // 呼出音設定画面から
                    case MainPanel.ListCallToneRegist:
                        // The call tone screen only sets the column box prompt and the panel
                        // flags; it adds no combos, labels or cautions and does not call
                        // SetLocation.
                        if (string.IsNullOrEmpty(this.m_BasePanel.txtBoxTermColsNo.Text))
                        {
                            this.m_BasePanel.txtBoxTermColsNo.ForeColor = SSConst.m_ColorThin;
                            this.m_BasePanel.txtBoxTermColsNo.Text = LanguageData.DtlCmnTxtInputmsg.Replace("[ReplaceString]", LanguageData.DtlCommonLblTermNo);
                        }
                        // CA-5101対応
                        SetPanelDispAndEvent(true, true, false, true);
                        break;
                    // ネットワークカメラ設定一覧画面から
                    case MainPanel.ListNwCameraEvent:
                        // 回線区分
                        if (string.IsNullOrEmpty(this.m_BasePanel.txtBoxTermColsNo.Text))
                        {
                            // The network camera screen uses both column boxes: the first prompts
                            // for a camera number, the second for an event number. Each is filled
                            // only while empty.
                            this.m_BasePanel.txtBoxTermColsNo.ForeColor = SSConst.m_ColorThin;
                            this.m_BasePanel.txtBoxTermColsNo.Text = LanguageData.DtlCmnTxtInputmsg.Replace("[ReplaceString]", LanguageData.SelLinkNwCamNo);
                        }
                        // 対象区分
                        if (string.IsNullOrEmpty(this.m_BasePanel.txtBoxTermColsNo2.Text))
                        {
                            // txtBoxTermColsNo2 is used only by this mode, which is why the second
                            // column group box was moved onto this panel at the start.
                            this.m_BasePanel.txtBoxTermColsNo2.ForeColor = SSConst.m_ColorThin;
                            this.m_BasePanel.txtBoxTermColsNo2.Text = LanguageData.DtlCmnTxtInputmsg.Replace("[ReplaceString]", LanguageData.SelLinkEventNo);
                        }

                        this.btnButton1.Text = LanguageData.SelListNetworkCamera_1;
                        this.btnButton1.Visible = true;
                        // The button opens the network camera event handling defined by
                        // SelectLinkPanel_NwCameraEventButton_Click.
                        this.btnButton1.Click += new EventHandler(this.SelectLinkPanel_NwCameraEventButton_Click);
                        this.btnButton1.Size = new Size(((int)btnButton1.CreateGraphics().MeasureString(btnButton1.Text, btnButton1.Font).Width) + 20, btnButton1.Height);
                        this.cmbBox1.Items.Clear();
                        this.m_CmbKeyName = new List<string>();
                        // Filled by IsReadRegistedCamera through ref; only its count is used here.
                        Dictionary<int, List<string>> dicNwCameraData = new Dictionary<int, List<string>>();
                        // The second argument is passed as true.
                        IsReadRegistedCamera(ref dicNwCameraData, true);

                        // The video-set and interlock name entries are offered only when at least
                        // one registered camera was read.
                        if (dicNwCameraData.Count > 0)
                        {
                            this.m_CmbKeyName.Add("FU_NW_CAMERA_VIDEO_SET_NAME");
                            this.m_CmbKeyName.Add("FU_NW_CAMERA_INTERLOCK_NAME");
                        }
                        // The report tone entry is always present, so the combo has either one or
                        // three items and index 0 below is always valid.
                        this.m_CmbKeyName.Add("FU_NW_CAMERA_REPORT_TONE_COUNT");

                        // Captions are taken from the Code3 column for each key in list order, so
                        // combo item i matches m_CmbKeyName[i].
                        for (int i =0; i < this.m_CmbKeyName.Count; i++)
                        {
                            this.cmbBox1.Items.Add(MainDataList.HeaderCaptions[this.m_CmbKeyName[i]].Code3);
                        }
                        this.cmbBox1.SelectedIndex = 0;
                        this.cmbBox1.Visible = true;
                        this.cmbBox1.Size = new Size(AutoComboBoxWidth(cmbBox1), 20);
                        this.cmbBox1.SelectedIndexChanged += new EventHandler(this.SelectLinkPanel_ComboJumpChanged);
                        lstCautionText.Clear();
                        lstCautionText.Add(LanguageData.FuLblNwCamTopicDelete);
                        CautionListSet(lstCautionText);
                        // CA-5101対応
                        if (ConfigFiles.MainDataList.SupportData.iCols_interval_NwCamera_Event >= MARGIN_LABEL_NOT_EXIST_LIST)
                        {
                            // When the network camera column interval is at least
                            // MARGIN_LABEL_NOT_EXIST_LIST the third flag is false; below that
                            // value it is true.
                            SetPanelDispAndEvent(true, true, false, true);
                        }
                        else
                        {
                            SetPanelDispAndEvent(true, true, true, true);
                        }
						this.lblCondition_T1.Text = LanguageData.SelLinkFunction;
						this.lblCondition_T1.Visible = true;
                        this.lblCondition_T3.Text = LanguageData.SelLinkJump;
                        this.lblCondition_T3.Visible = true;
                        SetLocation();

                        break;
                    // SIF設定画面から
                    case MainPanel.ListSIFSetting:
                        // The SIF screen has two file buttons, upload and download, each sized by
                        // its measured caption plus 20 pixels.
                        this.btnButton1.Text = LanguageData.SelListSIFUploadBtn;
                        this.btnButton1.Visible = true;
                        this.btnButton1.Click += new EventHandler(this.SIFFileUploadButton_Click);
                        this.btnButton1.Size = new Size(((int)btnButton1.CreateGraphics().MeasureString(btnButton1.Text, btnButton1.Font).Width) + 20, btnButton1.Height);
                        this.btnButton2.Text = LanguageData.SelListSIFDownloadBtn;
                        this.btnButton2.Visible = true;
                        this.btnButton2.Click += new EventHandler(this.SIFFileDownButton_Click);
                        this.btnButton2.Size = new Size(((int)btnButton2.CreateGraphics().MeasureString(btnButton2.Text, btnButton2.Font).Width) + 20, btnButton2.Height);
                        this.cmbBox1.Items.Clear();
                        // SIF group numbers fill cmbBox1, and the periodic send interval unit
                        // caption is appended after them as the final item.
                        foreach (var siFGroupNo in ComboBoxItems.SIFGroupNo.Values)
                        {
                            this.cmbBox1.Items.Add(siFGroupNo);
                        }
                        this.cmbBox1.Items.Add(MainDataList.HeaderCaptions["FU_SIF_PERIOD_SEND_INTERVAL_UNIT"].Code3);
                        this.cmbBox1.SelectedIndex = 0;
                        this.cmbBox1.Visible = true;
                        this.cmbBox1.Size = new Size(AutoComboBoxWidth(cmbBox1), 20);
                        this.cmbBox1.SelectedIndexChanged += new EventHandler(this.SelectLinkPanel_ComboIndexChanged);
                        // A third button opens the trigger selection.
                        this.btnButton3.Text = LanguageData.SelLinkTriggerSelect;
                        this.btnButton3.Visible = true;
                        this.btnButton3.Click += new EventHandler(this.TriggerSelectButton_Click);
                        this.btnButton3.Size = new Size(((int)btnButton3.CreateGraphics().MeasureString(btnButton3.Text, btnButton3.Font).Width) + 20, btnButton3.Height);
                        this.cmbBox3.Items.Clear();
                        // Three keys are added before their captions, in the same order, so
                        // cmbBox3's items still line up with them. The third caption uses the
                        // Code4 column rather than Code3.
                        this.m_CmbKeyName = new List<string>();
                        this.m_CmbKeyName.Add("FU_USE_SIF");
                        this.m_CmbKeyName.Add("FU_USE_SIP_URI");
                        this.m_CmbKeyName.Add("FU_SIF_COMM_PROGRAM_KIND_01");
                        this.cmbBox3.Items.Add(MainDataList.HeaderCaptions["FU_USE_SIF"].Code3);
                        this.cmbBox3.Items.Add(MainDataList.HeaderCaptions["FU_USE_SIP_URI"].Code3);
                        this.cmbBox3.Items.Add(MainDataList.HeaderCaptions["FU_SIF_COMM_PROGRAM_KIND_01"].Code4);
                        this.cmbBox3.SelectedIndex = 0;
                        this.cmbBox3.Visible = true;
                        this.cmbBox3.Size = new Size(AutoComboBoxWidth(cmbBox3), 20);
                        this.cmbBox3.SelectedIndexChanged += new EventHandler(this.SelectLinkPanel_ComboJumpChanged);
                        lstCautionText.Clear();
                        lstCautionText.Add(LanguageData.FuLblSifSendCommentSoftNotes8);
                        // The second caution line is looked up directly by its language key.
                        lstCautionText.Add(LanguageData.Get("FU_LBL_SIF_MA_ADDRESS"));
                        CautionListSet(lstCautionText);
                        SetPanelDispAndEvent(true, false, false, true);
						this.lblCondition_T1.Text = LanguageData.SelLinkFunction;
						this.lblCondition_T1.Visible = true;
						this.lblCondition_T2.Text = LanguageData.SelLinkChange;
						this.lblCondition_T2.Visible = true;
                        this.lblCondition_T3.Text = LanguageData.SelLinkJump;
						// CA-5071対応
						this.lblCondition_T3.Visible = true;
                        SetLocation();

                        break;
                    // 録音設定画面から
                    case MainPanel.ListRecordingSetting:
                        // The recording screen has weekly schedules only; no individual schedule
                        // entry or range combos are set up here.
                        iTempNo = GetMaximumNumberOfDisplayDigits(12);
                        strWeek = "_" + ZeroFillFormat(ConfigFiles.MainDataList.SchedData.RecWeeklyStart, iTempNo);
                        this.lblCondition_M1.Text = LanguageData.SelLinkWeeklySchedule;
                        this.lblCondition_M1.AutoSize = true;
                        this.lblCondition_M1.Visible = true;
                        this.btnButton1.Text = LanguageData.SelLinkScheduleSelect;
                        this.btnButton1.Visible = true;
                        this.btnButton1.Click += new EventHandler(this.ScheduleSelectButton_Click);
                        this.btnButton1.Size = new Size(((int)btnButton1.CreateGraphics().MeasureString(btnButton1.Text, btnButton1.Font).Width) + 20, btnButton1.Height);
                        this.cmbBox3.Items.Clear();
                        this.m_CmbKeyName = new List<string>();
                        // Eight fixed recording setting keys come first in the list.
                        this.m_CmbKeyName.Add("FU_REC_MODE");
                        this.m_CmbKeyName.Add("FU_REC_SUPERVISION_TRIGGER");
                        this.m_CmbKeyName.Add("FU_REC_CHANNEL");
                        this.m_CmbKeyName.Add("FU_REC_OVERWRITTEN_FUNC");
                        this.m_CmbKeyName.Add("FU_REC_DIVIDETIME");
                        this.m_CmbKeyName.Add("FU_REC_AUTOSTOP_TIME");
                        this.m_CmbKeyName.Add("FU_REC_MANUAL_CONTROL_FUNC");
                        this.m_CmbKeyName.Add("FU_REC_ADD_FUNC");
                        // Captions for the fixed keys are added before the weekday loop, so the
                        // fixed entries occupy indexes 0 to 7 and any enabled weekdays follow.
                        for (int i = 0; i < this.m_CmbKeyName.Count; i++)
                        {
                            this.cmbBox3.Items.Add(MainDataList.HeaderCaptions[this.m_CmbKeyName[i]].Code3);
                        }
                        // Weekday entries for recording use RecWeekly and the weekly start suffix.
                        foreach (string strKey in ComboBoxItems.DayOfTheWeek2.Keys)
                        {
                            iTempNo = TryParseInt32(strKey);
                            if (ConfigFiles.MainDataList.SchedData.RecWeekly.ContainsKey(iTempNo) && ConfigFiles.MainDataList.SchedData.RecWeekly[iTempNo] == true)
                            {
                                switch (iTempNo)
                                {
                                    case 0:
                                        this.m_CmbKeyName.Add("FU_REC_WEEKLY_SCHED_SUN_START_H" + strWeek);
                                        this.cmbBox3.Items.Add(ComboBoxItems.DayOfTheWeek2[strKey]);
                                        break;
                                    case 1:
                                        this.m_CmbKeyName.Add("FU_REC_WEEKLY_SCHED_MON_START_H" + strWeek);
                                        this.cmbBox3.Items.Add(ComboBoxItems.DayOfTheWeek2[strKey]);
                                        break;
                                    case 2:
                                        this.m_CmbKeyName.Add("FU_REC_WEEKLY_SCHED_TUE_START_H" + strWeek);
                                        this.cmbBox3.Items.Add(ComboBoxItems.DayOfTheWeek2[strKey]);
                                        break;
                                    case 3:
                                        this.m_CmbKeyName.Add("FU_REC_WEEKLY_SCHED_WED_START_H" + strWeek);
                                        this.cmbBox3.Items.Add(ComboBoxItems.DayOfTheWeek2[strKey]);
                                        break;
                                    case 4:
                                        this.m_CmbKeyName.Add("FU_REC_WEEKLY_SCHED_THR_START_H" + strWeek);
                                        this.cmbBox3.Items.Add(ComboBoxItems.DayOfTheWeek2[strKey]);
                                        break;
                                    case 5:
                                        this.m_CmbKeyName.Add("FU_REC_WEEKLY_SCHED_FRI_START_H" + strWeek);
                                        this.cmbBox3.Items.Add(ComboBoxItems.DayOfTheWeek2[strKey]);
                                        break;
                                    case 6:
                                        this.m_CmbKeyName.Add("FU_REC_WEEKLY_SCHED_SAT_START_H" + strWeek);
                                        this.cmbBox3.Items.Add(ComboBoxItems.DayOfTheWeek2[strKey]);
                                        break;
                                }
                            }
                        }
                        this.cmbBox3.SelectedIndex = 0;
                        this.cmbBox3.Visible = true;
                        this.cmbBox3.Size = new Size(AutoComboBoxWidth(cmbBox3), 20);
                        this.cmbBox3.SelectedIndexChanged += new EventHandler(this.SelectLinkPanel_ComboJumpChanged);
                        lstCautionText.Clear();
                        // Three cautions: the sort note naming the Sunday start caption, the
                        // upload note naming the recording weekly schedule, and the recording mode
                        // annotation.
                        lstCautionText.Add(LanguageData.SelLinkScheduleSort.Replace("[ReplaceString]"
                            , ConfigFiles.MainDataList.HeaderCaptions["FU_REC_WEEKLY_SCHED_SUN_START"].Code5));
                        lstCautionText.Add(LanguageData.SelLinkUploadSchedule
                            .Replace("[ReplaceString]", LanguageData.FuLblRecWeeklySchedule));
                        lstCautionText.Add(LanguageData.Get("FU_REC_MODE_ANNOTATION"));
                        CautionListSet(lstCautionText);
                        SetPanelDispAndEvent(true, false, false, true);
						this.lblCondition_T2.Text = LanguageData.SelLinkChange;
						this.lblCondition_T2.Visible = true;
						this.lblCondition_T3.Text = LanguageData.SelLinkJump;
						// CA-5071対応
						this.lblCondition_T3.Visible = true;
                        SetLocation();

                        break;
                    // 外線モニター設定画面から
                    case MainPanel.ListMonitoring:
                        // The monitoring screen prompts for a monitoring number in the column box.
                        if (string.IsNullOrEmpty(this.m_BasePanel.txtBoxTermColsNo.Text))
                        {
                            this.m_BasePanel.txtBoxTermColsNo.ForeColor = SSConst.m_ColorThin;
                            this.m_BasePanel.txtBoxTermColsNo.Text = LanguageData.DtlCmnTxtInputmsg.Replace("[ReplaceString]", LanguageData.SelLinkMonitoringNo);
                        }
                        this.cmbBox3.Items.Clear();
                        this.m_CmbKeyName = new List<string>();
                        // Four fixed monitoring keys; cmbBox3 gets their Code3 captions in the
                        // same order.
                        this.m_CmbKeyName.Add("DS_MAX_MONITOR_TIME_SELECT");
                        this.m_CmbKeyName.Add("DS_SCAN_MONITORING_TYPE");
                        this.m_CmbKeyName.Add("DS_MONITORING_REFUSE_SET");
                        this.m_CmbKeyName.Add("DS_MONITORING_NOTICE_TONE_KIND_NO");
                        for (int i = 0; i < this.m_CmbKeyName.Count; i++)
                        {
                            this.cmbBox3.Items.Add(MainDataList.HeaderCaptions[this.m_CmbKeyName[i]].Code3);
                        }
                        this.cmbBox3.SelectedIndex = 0;
                        this.cmbBox3.Visible = true;
                        this.cmbBox3.Size = new Size(AutoComboBoxWidth(cmbBox3), 20);
                        this.cmbBox3.SelectedIndexChanged += new EventHandler(this.SelectLinkPanel_ComboJumpChanged);
                        // CA-5101対応
                        SetPanelDispAndEvent(true, true, false, true);
                        // This branch sets no caution list.
                        this.lblCondition_T1.Text = LanguageData.SelLinkJump;
                        this.lblCondition_T1.Visible = true;
						SetLocation();

                        break;
                    // 解除設定画面から
                    case MainPanel.ListUnlockSetting:
                        // The unlock screen selects a group number in cmbBox1 and jumps in
                        // cmbBox3.
                        this.cmbBox1.Items.Clear();
                        foreach (var groupNumber in ComboBoxItems.GroupNumber.Values)
                        {
                            this.cmbBox1.Items.Add(groupNumber);
                        }
                        this.cmbBox1.SelectedIndex = 0;
                        this.cmbBox1.Visible = true;
                        this.cmbBox1.Size = new Size(AutoComboBoxWidth(cmbBox1), 20);
                        this.cmbBox1.SelectedIndexChanged += new EventHandler(this.SelectLinkPanel_ComboIndexChanged);
                        this.cmbBox3.Items.Clear();
                        this.m_CmbKeyName = new List<string>();
                        // The first key stored is the localized group-number column title itself,
                        // not a header caption key, and the same text is the first combo item.
                        this.m_CmbKeyName.Add(LanguageData.DlgGridGroupNo);
                        this.m_CmbKeyName.Add("DS_UNLOCK_LEAVE");
                        this.cmbBox3.Items.Add(LanguageData.DlgGridGroupNo);
                        this.cmbBox3.Items.Add(MainDataList.HeaderCaptions["DS_UNLOCK_LEAVE"].Code3);
                        this.cmbBox3.SelectedIndex = 0;
                        this.cmbBox3.Visible = true;
                        this.cmbBox3.Size = new Size(AutoComboBoxWidth(cmbBox3), 20);
                        this.cmbBox3.SelectedIndexChanged += new EventHandler(this.SelectLinkPanel_ComboJumpChanged);
                        // Fourth flag true, with the change and jump labels shown.
                        SetPanelDispAndEvent(true, false, false, true);
						this.lblCondition_T2.Text = LanguageData.SelLinkChange;
						this.lblCondition_T2.Visible = true;
						this.lblCondition_T3.Text = LanguageData.SelLinkJump;
						// CA-5071対応
						this.lblCondition_T3.Visible = true;
                        SetLocation();

                        break;
                    // トイレ入室案内音設定画面から
                    case MainPanel.ListToiletNotice:
                        // The toilet notice screen lists four contact input captions, and the
                        // first is selected by its caption value.
                        this.cmbBox1.Items.Clear();
                        this.cmbBox1.Items.Add(MainDataList.HeaderCaptions["FU_TOILET_CONTACT_INPUT1_SET"].Code3);
                        this.cmbBox1.Items.Add(MainDataList.HeaderCaptions["FU_TOILET_CONTACT_INPUT2_SET"].Code3);
                        this.cmbBox1.Items.Add(MainDataList.HeaderCaptions["FU_TOILET_CONTACT_INPUT3_SET"].Code3);
                        this.cmbBox1.Items.Add(MainDataList.HeaderCaptions["FU_TOILET_CONTACT_INPUT4_SET"].Code3);
                        this.cmbBox1.SelectedItem = MainDataList.HeaderCaptions["FU_TOILET_CONTACT_INPUT1_SET"].Code3;
                        this.cmbBox1.Visible = true;
                        this.cmbBox1.Size = new Size(AutoComboBoxWidth(cmbBox1), 20);
                        this.cmbBox1.SelectedIndexChanged += new EventHandler(this.SelectLinkPanel_ComboItemChanged);
                        lstCautionText.Clear();
                        // These locals are declared in this section but stay in scope for the
                        // whole switch block, which is why the toilet-connected branch below can
                        // assign and reuse them.
                        string strFuLblLinkToiletNotice = LanguageData.SelLinkToiletNotice;
                        string strFuLblLinkToiletNotifiSetting = LanguageData.SelLinkToiletNoticeSetting;
                        // Key numbers for two device types are fetched by GetKeyNo, then used to
                        // index DeviceTypes for their display names.
                        string strIXW_MAKeyNo = SSCommon.GetKeyNo("IXW-MA");
                        string strIXSPMICKeyNo = SSCommon.GetKeyNo("IX-SPMIC");
                        // The first caution names the first looked-up device type in place of
                        // [ReplaceString].
                        lstCautionText.Add(strFuLblLinkToiletNotice.Replace("[ReplaceString]", ConfigFiles.MainDataList.DeviceTypes[strIXW_MAKeyNo].TypeName));
                        // The second caution fills two tokens: [strReplace1] with the second
                        // device type name and [strReplace2] with the toilet-connected caption in
                        // the Code2 column.
                        lstCautionText.Add(strFuLblLinkToiletNotifiSetting.Replace("[strReplace1]", ConfigFiles.MainDataList.DeviceTypes[strIXSPMICKeyNo].TypeName).Replace("[strReplace2]", ConfigFiles.MainDataList.HeaderCaptions["FU_TOILET_CONNECTED"].Code2));
                        CautionListSet(lstCautionText);
                        // Fourth flag false, as in the contact input screen.
                        SetPanelDispAndEvent(true, false, false, false);
						this.lblCondition_T2.Text = LanguageData.SelLinkChange;
						this.lblCondition_T2.Visible = true;
                        SetLocation();

                        break;
                    // チャイム連動設定一覧画面から
                    case MainPanel.ListChimeSetting:
                        // The chime screen uses MARGIN_LABEL_NOT_EXIST_LIST instead of 12, both
                        // for the suffix digit count and for the number of range entries.
                        iTempNo = GetMaximumNumberOfDisplayDigits(MARGIN_LABEL_NOT_EXIST_LIST);
                        strWeek = "_" + ZeroFillFormat(ConfigFiles.MainDataList.SchedData.ChimeWeeklyStart, iTempNo);
                        this.lblCondition_M1.Text = LanguageData.SelLinkWeeklySchedule;
                        this.lblCondition_M1.AutoSize = true;
                        this.lblCondition_M1.Visible = true;
                        this.btnButton1.Text = LanguageData.SelLinkScheduleSelect;
                        this.btnButton1.Visible = true;
                        this.btnButton1.Click += new EventHandler(this.ScheduleSelectButton_Click);
                        this.btnButton1.Size = new Size(((int)btnButton1.CreateGraphics().MeasureString(btnButton1.Text, btnButton1.Font).Width) + 20, btnButton1.Height);
                        this.lblCondition_M2.Text = LanguageData.SelLinkIndividualSchedule;
                        this.lblCondition_M2.AutoSize = true;
                        this.lblCondition_M2.Visible = true;
                        this.c1DateEdit1.Visible = true;
                        this.c1DateEdit1.Width = AutoC1DateEditWidth(this.c1DateEdit1);
                        this.lblCondition_M3.Text = LanguageData.SelLinkRange;
                        this.lblCondition_M3.AutoSize = true;
                        this.lblCondition_M3.Visible = true;
                        this.cmbBox3.Items.Clear();
                        this.cmbBox4.Items.Clear();
                        // The range combos get the texts for 1 up to MARGIN_LABEL_NOT_EXIST_LIST.
                        for (int i = 0; i < MARGIN_LABEL_NOT_EXIST_LIST; i++)
                        {
                            this.cmbBox3.Items.Add(TryParseString(i + 1));
                            this.cmbBox4.Items.Add(TryParseString(i + 1));
                        }
                        this.cmbBox3.Visible = true;
                        this.cmbBox3.Size = new Size(AutoComboBoxWidth(cmbBox3), 20);
                        this.cmbBox3.Text = TryParseString(ConfigFiles.MainDataList.SchedData.ChimeIndiStart);
                        this.cmbBox4.Visible = true;
                        this.cmbBox4.Size = new Size(AutoComboBoxWidth(cmbBox4), 20);
                        this.cmbBox4.Text = TryParseString(ConfigFiles.MainDataList.SchedData.ChimeIndiEnd);
                        // CA-3098対応
                        this.lblCondition_L1.Text = g_ADD_RANGE;
                        this.lblCondition_L1.AutoSize = true;
                        this.lblCondition_L1.Visible = true;
                        this.btnButton2.Text = LanguageData.SelLinkSchedulechange;
                        this.btnButton2.Click += new EventHandler(this.IndividualScheduleButton_Click);
                        this.btnButton2.Visible = true;
                        this.btnButton2.Size = new Size(((int)btnButton2.CreateGraphics().MeasureString(btnButton2.Text, btnButton2.Font).Width) + 20, btnButton2.Height);
                        this.cmbBox2.Items.Clear();
                        // No fixed entry comes before the weekdays here, so index 0 is the first
                        // enabled day. If no day is enabled, the individual schedule entry becomes
                        // index 0.
                        this.m_CmbKeyName = new List<string>();
                        foreach (string strKey in ComboBoxItems.DayOfTheWeek2.Keys)
                        {
                            iTempNo = TryParseInt32(strKey);
                            if (ConfigFiles.MainDataList.SchedData.ChimeWeekly.ContainsKey(iTempNo) && ConfigFiles.MainDataList.SchedData.ChimeWeekly[iTempNo] == true)
                            {
                                switch (iTempNo)
                                {
                                    case 0:
                                        this.m_CmbKeyName.Add("FU_CHIME_WEEKLY_SCHED_SUN_START_H" + strWeek);
                                        this.cmbBox2.Items.Add(ComboBoxItems.DayOfTheWeek2[strKey]);
                                        break;
                                    case 1:
                                        this.m_CmbKeyName.Add("FU_CHIME_WEEKLY_SCHED_MON_START_H" + strWeek);
                                        this.cmbBox2.Items.Add(ComboBoxItems.DayOfTheWeek2[strKey]);
                                        break;
                                    case 2:
                                        this.m_CmbKeyName.Add("FU_CHIME_WEEKLY_SCHED_TUE_START_H" + strWeek);
                                        this.cmbBox2.Items.Add(ComboBoxItems.DayOfTheWeek2[strKey]);
                                        break;
                                    case 3:
                                        this.m_CmbKeyName.Add("FU_CHIME_WEEKLY_SCHED_WED_START_H" + strWeek);
                                        this.cmbBox2.Items.Add(ComboBoxItems.DayOfTheWeek2[strKey]);
                                        break;
                                    case 4:
                                        this.m_CmbKeyName.Add("FU_CHIME_WEEKLY_SCHED_THR_START_H" + strWeek);
                                        this.cmbBox2.Items.Add(ComboBoxItems.DayOfTheWeek2[strKey]);
                                        break;
                                    case 5:
                                        this.m_CmbKeyName.Add("FU_CHIME_WEEKLY_SCHED_FRI_START_H" + strWeek);
                                        this.cmbBox2.Items.Add(ComboBoxItems.DayOfTheWeek2[strKey]);
                                        break;
                                    case 6:
                                        this.m_CmbKeyName.Add("FU_CHIME_WEEKLY_SCHED_SAT_START_H" + strWeek);
                                        this.cmbBox2.Items.Add(ComboBoxItems.DayOfTheWeek2[strKey]);
                                        break;
                                }
                            }
                        }
                        // The digit count is recomputed with the same MARGIN_LABEL_NOT_EXIST_LIST
                        // bound after the loop changed iTempNo.
                        iTempNo = GetMaximumNumberOfDisplayDigits(MARGIN_LABEL_NOT_EXIST_LIST);
                        strWeek = "_" + ZeroFillFormat(ConfigFiles.MainDataList.SchedData.ChimeIndiStart, iTempNo);
                        // The individual schedule key uses the chime individual start suffix.
                        this.m_CmbKeyName.Add("FU_CHIME_INDIVIDUAL_SCHED_START_H" + strWeek);
                        this.cmbBox2.Items.Add(LanguageData.FuLblChimeIndividualSchedule);
                        this.cmbBox2.SelectedIndex = 0;
                        this.cmbBox2.Visible = true;
                        this.cmbBox2.Size = new Size(AutoComboBoxWidth(cmbBox2), 20);
                        this.cmbBox2.SelectedIndexChanged += new EventHandler(this.SelectLinkPanel_ComboJumpChanged);
                        lstCautionText.Clear();
                        // The sort caution names the chime Sunday start caption (Code5 column).
                        lstCautionText.Add(LanguageData.SelLinkScheduleSort.Replace("[ReplaceString]"
                            , ConfigFiles.MainDataList.HeaderCaptions["FU_CHIME_WEEKLY_SCHED_SUN_START"].Code5));
                        lstCautionText.Add(LanguageData.SelLinkUploadSchedule
                            .Replace("[ReplaceString]", LanguageData.FuLblChimeWeeklySchedule
                            + LanguageData.CmnBracketsClose + LanguageData.CmnSeparator + LanguageData.CmnBracketsOpen + LanguageData.FuLblChimeIndividualSchedule));
                        CautionListSet(lstCautionText);
                        SetPanelDispAndEvent(true, false, false, true);
						this.lblCondition_T2.Text = LanguageData.SelLinkChange;
						this.lblCondition_T2.Visible = true;
						this.lblCondition_T3.Text = LanguageData.SelLinkJump;
						// CA-5071対応
						this.lblCondition_T3.Visible = true;
                        SetLocation();

                        break;
                    // トイレ接続設定画面から
                    case MainPanel.ListToiletConnected:
                        // Only the flags and two cautions are set here, with no combos, labels or
                        // SetLocation call. The locals reused from the toilet notice section are
                        // assigned again before use, as definite assignment requires.
                        SetPanelDispAndEvent(true, false, false, false);
                        lstCautionText.Clear();
                        strFuLblLinkToiletNotice = LanguageData.SelLinkToiletNotice;
                        strFuLblLinkToiletNotifiSetting = LanguageData.SelLinkToiletNoticeSetting;
                        strIXW_MAKeyNo = SSCommon.GetKeyNo("IXW-MA");
                        strIXSPMICKeyNo = SSCommon.GetKeyNo("IX-SPMIC");
                        // Compared with the toilet notice screen the two device type names are
                        // swapped between the cautions. The second caution's [strReplace2] is
                        // filled with the toilet notice caption instead.
                        lstCautionText.Add(strFuLblLinkToiletNotice.Replace("[ReplaceString]", ConfigFiles.MainDataList.DeviceTypes[strIXSPMICKeyNo].TypeName));
                        lstCautionText.Add(strFuLblLinkToiletNotifiSetting.Replace("[strReplace1]", ConfigFiles.MainDataList.DeviceTypes[strIXW_MAKeyNo].TypeName).Replace("[strReplace2]", ConfigFiles.MainDataList.HeaderCaptions["FU_TOILET_NOTICE_1_SET"].Code2));
                        CautionListSet(lstCautionText);
                        break;
                    // 予定割込記録再生設定画面から
                    case MainPanel.ListScheduleTransfer:
                        // iTempNo sizes the weekly start suffix from the bound 12.
                        iTempNo = GetMaximumNumberOfDisplayDigits(12);
                        // A separate digit count from MARGIN_INTERVAL zero-fills the destination
                        // number 1 inserted into each transfer key.
                        int iTempNo1 = GetMaximumNumberOfDisplayDigits(MARGIN_INTERVAL);
                        strWeek = "_" + ZeroFillFormat(ConfigFiles.MainDataList.SchedData.TransWeeklyStart, iTempNo);
                        this.lblCondition_M1.Text = LanguageData.SelLinkWeeklySchedule;
                        this.lblCondition_M1.AutoSize = true;
                        this.lblCondition_M1.Visible = true;
                        this.btnButton1.Text = LanguageData.SelLinkScheduleSelect;
                        this.btnButton1.Visible = true;
                        this.btnButton1.Click += new EventHandler(this.ScheduleSelectButton_Click);
                        this.btnButton1.Size = new Size(((int)btnButton1.CreateGraphics().MeasureString(btnButton1.Text, btnButton1.Font).Width) + 20, btnButton1.Height);
                        this.lblCondition_M2.Text = LanguageData.SelLinkIndividualSchedule;
                        this.lblCondition_M2.AutoSize = true;
                        this.lblCondition_M2.Visible = true;
                        this.c1DateEdit1.Visible = true;
                        this.c1DateEdit1.Width = AutoC1DateEditWidth(this.c1DateEdit1);
                        this.lblCondition_M3.Text = LanguageData.SelLinkRange;
                        this.lblCondition_M3.AutoSize = true;
                        this.lblCondition_M3.Visible = true;
                        this.cmbBox3.Items.Clear();
                        this.cmbBox4.Items.Clear();
                        // CA-4134対策
                        for (int i = 0; i < 12; i++)
                        {
                            // The range combos get the texts for 1 to 12, as in the other schedule
                            // screens.
                            this.cmbBox3.Items.Add(TryParseString(i + 1));
                            this.cmbBox4.Items.Add(TryParseString(i + 1));
                        }
						// CA-3720対策
						this.cmbBox3.Visible = true;
                        // The range combos show the stored transfer individual start and end
                        // values.
                        this.cmbBox3.Size = new Size(AutoComboBoxWidth(cmbBox3), 20);
                        this.cmbBox3.Text = TryParseString(ConfigFiles.MainDataList.SchedData.TransIndiStart);
                        this.cmbBox4.Visible = true;
                        this.cmbBox4.Size = new Size(AutoComboBoxWidth(cmbBox4), 20);
                        this.cmbBox4.Text = TryParseString(ConfigFiles.MainDataList.SchedData.TransIndiEnd);
                        // CA-3098対応
                        this.lblCondition_L1.Text = g_ADD_RANGE;
                        this.lblCondition_L1.AutoSize = true;
                        this.lblCondition_L1.Visible = true;
                        this.btnButton2.Text = LanguageData.SelLinkSchedulechange;
                        this.btnButton2.Click += new EventHandler(this.IndividualScheduleButton_Click);
                        this.btnButton2.Visible = true;
                        this.btnButton2.Size = new Size(((int)btnButton2.CreateGraphics().MeasureString(btnButton2.Text, btnButton2.Font).Width) + 20, btnButton2.Height);
                        this.cmbBox2.Items.Clear();
                        this.m_CmbKeyName = new List<string>();
                        // A single fixed key is added, and its Code3 caption is added by the loop
                        // that follows, so it sits at index 0.
                        this.m_CmbKeyName.Add("TS_CALL_REPORT_TRANSFER");
                        for (int i = 0; i < this.m_CmbKeyName.Count; i++)
                        {
                            this.cmbBox2.Items.Add(MainDataList.HeaderCaptions[this.m_CmbKeyName[i]].Code3);
                        }
                        foreach (string strKey in ComboBoxItems.DayOfTheWeek2.Keys)
                        {
                            iTempNo = TryParseInt32(strKey);
                            if (ConfigFiles.MainDataList.SchedData.TransWeekly.ContainsKey(iTempNo) && ConfigFiles.MainDataList.SchedData.TransWeekly[iTempNo] == true)
                            {
                                switch (iTempNo)
                                {
                                    case 0:
                                        // Each weekday key is prefix + zero-filled destination
                                        // number 1 + weekly suffix, so it names the first
                                        // destination of that day's first schedule.
                                        this.m_CmbKeyName.Add("TS_WEEKLY_SCHED_TRANSFER_SUN_DST_NODE_NO" + ZeroFillFormat(1, iTempNo1) + strWeek);
                                        this.cmbBox2.Items.Add(ComboBoxItems.DayOfTheWeek2[strKey]);
                                        break;
                                    case 1:
                                        this.m_CmbKeyName.Add("TS_WEEKLY_SCHED_TRANSFER_MON_DST_NODE_NO" + ZeroFillFormat(1, iTempNo1) + strWeek);
                                        this.cmbBox2.Items.Add(ComboBoxItems.DayOfTheWeek2[strKey]);
                                        break;
                                    case 2:
                                        this.m_CmbKeyName.Add("TS_WEEKLY_SCHED_TRANSFER_TUE_DST_NODE_NO" + ZeroFillFormat(1, iTempNo1) + strWeek);
                                        this.cmbBox2.Items.Add(ComboBoxItems.DayOfTheWeek2[strKey]);
                                        break;
                                    case 3:
                                        this.m_CmbKeyName.Add("TS_WEEKLY_SCHED_TRANSFER_WED_DST_NODE_NO" + ZeroFillFormat(1, iTempNo1) + strWeek);
                                        this.cmbBox2.Items.Add(ComboBoxItems.DayOfTheWeek2[strKey]);
                                        break;
                                    case 4:
                                        this.m_CmbKeyName.Add("TS_WEEKLY_SCHED_TRANSFER_THR_DST_NODE_NO" + ZeroFillFormat(1, iTempNo1) + strWeek);
                                        this.cmbBox2.Items.Add(ComboBoxItems.DayOfTheWeek2[strKey]);
                                        break;
                                    case 5:
                                        this.m_CmbKeyName.Add("TS_WEEKLY_SCHED_TRANSFER_FRI_DST_NODE_NO" + ZeroFillFormat(1, iTempNo1) + strWeek);
                                        this.cmbBox2.Items.Add(ComboBoxItems.DayOfTheWeek2[strKey]);
                                        break;
                                    case 6:
                                        this.m_CmbKeyName.Add("TS_WEEKLY_SCHED_TRANSFER_SAT_DST_NODE_NO" + ZeroFillFormat(1, iTempNo1) + strWeek);
                                        this.cmbBox2.Items.Add(ComboBoxItems.DayOfTheWeek2[strKey]);
                                        break;
                                }
                            }
                        }
                        // The digit count is recomputed after the loop overwrote iTempNo; iTempNo1
                        // was not touched and is reused.
                        iTempNo = GetMaximumNumberOfDisplayDigits(12);
                        strWeek = "_" + ZeroFillFormat(ConfigFiles.MainDataList.SchedData.TransIndiStart, iTempNo);
                        // The individual entry follows the same prefix + destination 1 + suffix
                        // pattern, with the individual start suffix.
                        this.m_CmbKeyName.Add("TS_INDIVIDUAL_SCHED_TRANSFER_DST_NODE_NO" + ZeroFillFormat(1, iTempNo1) + strWeek);
                        this.cmbBox2.Items.Add(LanguageData.TsLblScheduleIndividual);
                        this.cmbBox2.SelectedIndex = 0;
                        this.cmbBox2.Visible = true;
                        this.cmbBox2.Size = new Size(AutoComboBoxWidth(cmbBox2), 20);
                        this.cmbBox2.SelectedIndexChanged += new EventHandler(this.SelectLinkPanel_ComboJumpChanged);
                        // The variable declared for the toilet notice text is reused here to hold
                        // a joined list of device type names.
                        strFuLblLinkToiletNotice = string.Empty;
                        lstCautionText.Clear();
                        lstCautionText.Add(LanguageData.SelListTransScSettingNewIX);
                        lstCautionText.Add(LanguageData.SelLinkScheduleSort.Replace("[ReplaceString]"
                            , ConfigFiles.MainDataList.HeaderCaptions["TS_WEEKLY_SCHED_TRANSFER_SUN_START_H"].Code4));
                        // Three device type names, each found by a GetKeyNo lookup, are joined
                        // with the language separator.
                        strFuLblLinkToiletNotice = ConfigFiles.MainDataList.DeviceTypes[SSCommon.GetKeyNo("IX-MV7")].TypeName +
                            LanguageData.CmnSeparator + ConfigFiles.MainDataList.DeviceTypes[SSCommon.GetKeyNo("IXG-MK")].TypeName +
                            LanguageData.CmnSeparator + ConfigFiles.MainDataList.DeviceTypes[SSCommon.GetKeyNo("IX-SOFT")].TypeName;
                        // [strReplace2] is filled first with weekly label + closing bracket +
                        // separator + opening bracket + individual label.
                        string strFuLblLinkFinalNotice = LanguageData.SelLinkUploadScheduleMv7
                            .Replace("[strReplace2]", LanguageData.TsLblScheduleWeek
                            + LanguageData.CmnBracketsClose + LanguageData.CmnSeparator + LanguageData.CmnBracketsOpen + LanguageData.TsLblScheduleIndividual);
                        // [strReplace1] is then filled with the joined device names to give the
                        // final caution line.
                        lstCautionText.Add(strFuLblLinkFinalNotice.Replace("[strReplace1]", strFuLblLinkToiletNotice));
                        CautionListSet(lstCautionText);
                        SetPanelDispAndEvent(true, false, false, true);
						this.lblCondition_T2.Text = LanguageData.SelLinkChange;
						this.lblCondition_T2.Visible = true;
						this.lblCondition_T3.Text = LanguageData.SelLinkJump;
						// CA-5071対応
						this.lblCondition_T3.Visible = true;
						SetLocation();

                        break;
                    // 短縮ボタン設定画面から
                    case MainPanel.ListSpeedDialBtn:
						// Speed dial button numbers fill cmbBox1 in dictionary value order.
						foreach (string speedDialBtn in ComboBoxItems.ShortButtonNo.Values)
						{
                            this.cmbBox1.Items.Add(speedDialBtn);
                        }
                        this.cmbBox1.SelectedIndex = 0;
                        this.cmbBox1.Visible = true;
                        this.cmbBox1.Size = new Size(AutoComboBoxWidth(cmbBox1), 20);
                        this.cmbBox1.SelectedIndexChanged += new EventHandler(this.SelectLinkPanel_ComboIndexChanged);
						// CA-3822=>小さめのIXG-DMを表示した場合にリストが見切れる現象の対応
						this.cmbBox1.DropDownHeight = 106;
                        // The fixed DropDownHeight set just above caps the open list in pixels, so
                        // a long list scrolls inside the drop-down.
                        SetPanelDispAndEvent(true, false, false, true);
						lstCautionText.Clear();
						// CA-3029対策
						lstCautionText.Add(LanguageData.Get("DTL_LBL_CAUTION_NOT_DISP_CORRECT").Replace("[ReplaceString]", MainDataList.HeaderCaptions["DS_SPEEDDIAL_BTN_1_NAME"].Code5));
						// The one caution line names the speed dial button name caption (Code5
						// column) as the column that may not display correctly.
						CautionListSet(lstCautionText);
						this.lblCondition_T2.Text = LanguageData.SelLinkChange;
						this.lblCondition_T2.Visible = true;
						SetLocation();

                        break;
                    // 電気錠操作設定画面から
                    case MainPanel.ListElectricKeySetting:
                        // 回線区分
                        if (string.IsNullOrEmpty(this.m_BasePanel.txtBoxTermColsNo.Text))
                        {
                            // The electric key screen prompts for a term number in the column box.
                            this.m_BasePanel.txtBoxTermColsNo.ForeColor = SSConst.m_ColorThin;
                            this.m_BasePanel.txtBoxTermColsNo.Text = LanguageData.DtlCmnTxtInputmsg.Replace("[ReplaceString]", LanguageData.DtlCommonLblTermNo);
                        }
                        // IX混在アシストコメント
                        if (ConfigFiles.MainDataList.SystemData.IxStationExist && ConfigFiles.MainDataList.SystemData.NewIxStationExist)
                        {
                            // The manual caution line is added only when both station-exists flags
                            // are true.
                            lstCautionText.Clear();
                            lstCautionText.Add(SSConstLanguage.CmnZeroManual);
                        }
                        // Called in either case; when the flags are not both set, the list is
                        // still empty and an empty list is passed.
                        CautionListSet(lstCautionText);
                        // CA-5101対応
                        SetPanelDispAndEvent(true, true, false, true);
                        break;

                    // ex.Item #5056 対応
                    // "部屋連動"フォルダからこのフォームを表示した時のみ、ラベルを表示させる。
                    default:
                        // The room-delete warning is placed and shown here; every other unmatched
                        // mode hides the whole panel.
                        if (m_SelMode == MainPanel.ListRoomDelete) {
                            // The warning text is looked up by its language key and shown in the
                            // low label.
                            this.lblCondition_L1.Text = LanguageData.Get("SEL_LINK_DELETE_ROOM_WARNING");
                            this.lblCondition_L1.AutoSize = true;
                            this.lblCondition_L1.Visible = true;
                            // The label takes btnButton1's X position and the fixed
                            // LOW_LABEL_Y_POSITION, because no SetLocation call is made in this
                            // branch.
                            this.lblCondition_L1.Location = new Point(this.btnButton1.Location.X, LOW_LABEL_Y_POSITION);
                        }
                        else
                        {
                            // The panel is hidden for any other unmatched mode, so no partly
                            // configured strip is shown.
                            this.Visible = false;
                            // MethodBase.GetCurrentMethod().Name inside a constructor yields
                            // ".ctor", so the log line carries that name and the unmatched mode
                            // value.
                            SSCommon.WriteLog("Error::SelectLinkPanal::" + MethodBase.GetCurrentMethod().Name + "::m_SelMode=[" + m_SelMode + "] Nothing");
                        }
                        break;
                }

                // The height is fixed for every mode, including the hidden default case, after the
                // switch has finished.
                this.Height = 120;
            }
            catch (Exception ex)
            {
                // The class name and the method name, ".ctor" here, go to MessageError together
                // with the exception.
                MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
                // A bare throw rethrows the same exception with its stack trace kept, so the code
                // that creates the panel still sees the failure after MessageError runs.
                throw;
            }
        }
    }
}
