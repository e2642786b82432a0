/*
 * Handles the selection buttons of a panel that sits above the list screens, and lays out its
 * filter controls for whichever list mode m_SelMode names. Each click handler finds the hosting
 * Parent form, opens a SQLite connection and lets the parent check for unsaved edits. It then
 * either shows a modal selection dialog or validates a start/end range, and asks the parent to
 * switch or refresh the child list; CloseDataBese runs in finally on every path. The handlers
 * share panel state with the rest of the class: dtCalendarDate, the date edit c1DateEdit1, the
 * combo boxes, and SetComboItems, which rebuilds the filter choices after a switch. SetLocation
 * places labels, combos, buttons and the date edit at x positions built from fixed offsets,
 * control widths and MARGIN_INTERVAL, and sets the tab order for the chosen mode.
 */
using System;
using System.Data.SQLite;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using static SupportTool.Commons.SSConst;

namespace SupportTool.Controls
{
    public partial class SelectLinkPanel : BaseSelectPanel
    {
        #region 画面操作イベント
        /// <summary>
        /// 選択ボタンをクリック
        /// </summary>
        private void TriggerSelectButton_Click(object sender, EventArgs e)
        {
            // Declared outside the try so the finally block can hand it to CloseDataBese; it is
            // still null if an exception is thrown before the connection is opened.
            SQLiteConnection objCon = null;

            try
            {
                // The panel must be hosted on a Parent form; if FindForm returns any other form
                // type, the cast throws and the catch below reports the error.
                SupportTool.Displays.Parent parentForm = (SupportTool.Displays.Parent)this.FindForm();
                // The edit flag is captured before IsFinishSave runs, so it can be put back if the
                // user declines saving and then backs out of the trigger dialog.
                bool bCommonEditFlag = Commons.SSCommon.g_EditFlag;

                // DBオープン
                objCon = Sql.SQLCommon.OpenDataBese(true);

                // 編集されているかチェックする
                DialogResult DialogResult = parentForm.IsFinishSave(objCon);
                // Cancel from the unsaved-changes check aborts the whole action before any dialog
                // is shown; the finally block still closes the connection.
                if (DialogResult == DialogResult.Cancel)
                {
                    // 処理を終了する
                    return;
                }

                // The using block disposes the trigger dialog after ShowDialog returns. OK
                // switches the main area to the SIF list over the same open connection. Any other
                // dialog result, together with a No from the save check, restores the edit flag
                // captured above, so whatever changed it in between is undone.
                using (Dialogs.TriggerSelect frmTgSelect = new Dialogs.TriggerSelect(true))
                {
                    // ヘルプ画面が開いているとき
                    if (Commons.SSCommon.frmHelp != null)
                    {
                        // 現在表示しているヘルプ画面を閉じる
                        Commons.SSCommon.frmHelp.Close();
                    }

                    // ダイアログを表示
                    DialogResult result = frmTgSelect.ShowDialog();

                    // 選択ボタンを押した場合
                    if (DialogResult.OK == result)
                    {
                        // 画面を表示する
                        parentForm.SwitchShowChildForm("FU", "FU_USE_SIF", new Displays.ListSIFSetting(objCon), Commons.SSConst.MainPanel.ListSIFSetting, objCon);
                    }
                    else if (DialogResult.No == DialogResult)
                    {
                        // 編集状態を戻す
                        Commons.SSCommon.g_EditFlag = bCommonEditFlag;
                    }
                }
            }
            catch (Exception ex)
            {
                // エラーメッセージ
                Commons.SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
            finally
            {
                // DBクローズ
                Sql.SQLCommon.CloseDataBese(ref objCon);
            }
        }

        /// <summary>
        /// スケジュール選択ボタンをクリック
        /// </summary>
        private void ScheduleSelectButton_Click(object sender, EventArgs e)
        {
            // Same connection handling as the trigger button: declared here so that finally can
            // close it.
            SQLiteConnection objCon = null;

            try
            {
                // The Parent form supplies the save check and the methods that switch or refresh
                // the child list below.
                SupportTool.Displays.Parent parentForm = (SupportTool.Displays.Parent)this.FindForm();

                // Stays 0 unless the mode is Call send or contact output, so SetComboItems
                // receives 0 for every other mode.
                int selectedIndex = 0;
                // The date edit is read before any dialog opens. Unboxing a null Value throws, and
                // the catch reports it. The chime and transfer cases later pass this date to
                // NextSchedule.
                dtCalendarDate = (DateTime)c1DateEdit1.Value;

                // 子画面の取得
                Form form = parentForm.MdiChildren[0];

                // Captured before the save check, so that a declined save followed by a dialog
                // that does not return OK can restore it.
                bool bCommonEditFlag = Commons.SSCommon.g_EditFlag;
                // DBオープン
                objCon = Sql.SQLCommon.OpenDataBese(true);

                // 編集されているかチェックする
                DialogResult DialogResult = parentForm.IsFinishSave(objCon);
                if (DialogResult == DialogResult.Cancel)
                {
                    // 処理を終了する
                    return;
                }

                // The schedule dialog is built for the current mode. Any open help window is
                // closed before the modal dialog is shown.
                using (Dialogs.ScheduleSelect frmScSelect = new Dialogs.ScheduleSelect(m_SelMode))
                {
                    // ヘルプ画面が開いているとき
                    if (Commons.SSCommon.frmHelp != null)
                    {
                        // 現在表示しているヘルプ画面を閉じる
                        Commons.SSCommon.frmHelp.Close();
                    }

                    // ダイアログを表示
                    DialogResult result = frmScSelect.ShowDialog();

                    // 選択ボタンを押した場合
                    if (DialogResult.OK == result)
                    {
                        // Only an OK result reaches this switch, and each mode refreshes its list
                        // in its own way. Modes not listed here change nothing except through the
                        // SetComboItems call after the switch.
                        switch (m_SelMode)
                        {
                            #region Call送信
                            // Call send re-displays the current list through DispChangeChildForm.
                            // It passes the filter index taken from cmbBox1 and false as the last
                            // argument.
                            case MainPanel.ListCallSend:
                                selectedIndex = cmbBox1.SelectedIndex;
                                // Call送信一覧を切り替える
                                parentForm.DispChangeChildForm(objCon, m_SelMode, selectedIndex, false);
                                break;
                            #endregion
                            #region 文章音声出力
                            // Contact output does exactly what Call send does, including taking
                            // the filter index from cmbBox1.
                            case MainPanel.ListContactOutput:
                                selectedIndex = cmbBox1.SelectedIndex;
                                // 文章音声出力を切り替える
                                parentForm.DispChangeChildForm(objCon, m_SelMode, selectedIndex, false);
                                break;
                            #endregion
                            #region 録音設定
                            // Recording setting rebuilds the child form through
                            // SwitchShowChildForm, using a new ListRecordingSetting on the open
                            // connection, instead of refreshing the existing form.
                            case MainPanel.ListRecordingSetting:
                                parentForm.SwitchShowChildForm("FU", "FU_REC_MODE", new Displays.ListRecordingSetting(objCon), Commons.SSConst.MainPanel.ListRecordingSetting, objCon );
                                break;
                            #endregion
                            #region チャイム設定
                            // Chime and schedule transfer cast the first MDI child to their own
                            // list type and call NextSchedule with the date read at the top. If
                            // that child is of another type, the cast throws and the catch shows
                            // the error.
                            case MainPanel.ListChimeSetting:
                                // チャイム設定を切り替える
                                ((Displays.ListChimeSetting)form).NextSchedule(objCon, dtCalendarDate, false);
                                break;
                            #endregion
                            #region スケジュール転送
                            case MainPanel.ListScheduleTransfer:
                                // スケジュール転送を切り替える
                                ((Displays.ListScheduleTransfer)form).NextSchedule(objCon, dtCalendarDate, false);
                                break;
                            #endregion
                        }

                        // 絞込みリストにより、絞込み選択肢の再設定
                        SetComboItems(selectedIndex); 
                    }
                    else if (DialogResult.No == DialogResult)
                    {
                        // 編集状態を戻す
                        Commons.SSCommon.g_EditFlag = bCommonEditFlag;
                    }
                }
            }
            catch (Exception ex)
            {
                // エラーメッセージ
                Commons.SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
            finally
            {
                // DBクローズ
                Sql.SQLCommon.CloseDataBese(ref objCon);
            }
        }

        /// <summary>
        /// 個別した設定ボタンのクリック
        /// </summary>
        private void IndividualScheduleButton_Click(object sender, EventArgs e)
        {
            // Declared outside the try for the finally block; it stays null if the range check
            // returns before the database is opened.
            SQLiteConnection objCon = null;

            try
            {
                SupportTool.Displays.Parent parentForm = (SupportTool.Displays.Parent)this.FindForm();

                // Only the Call send case assigns an ID from cmbBox1; the other modes pass this
                // empty string on to LinkMoveChildForm_CSch.
                string selectID = string.Empty;  // 選択願いの項目ID
                // Takes the global calendar date, so the date edit and dtCalendarDate can be
                // rolled back if the parent refuses the navigation.
                DateTime setDate;                // 退避の日付
                // Set only for Call send and contact output; the chime and transfer cases hand 0
                // to SetComboItems.
                int selectedIndex = 0;      // 設定中のインデックス

                // Start and end of the individual range, parsed from cmbBox3 and cmbBox4. Both
                // stay 0 for modes outside the first switch, and those modes then pass the range
                // check.
                int cmbVal3 = 0;
                int cmbVal4 = 0;

                #region コンボボックスの入力値があっているかチェック
                // The first pass only parses and validates. A bad range therefore returns before
                // any connection is opened.
                switch (m_SelMode)
                {
                    #region Call送信
                    case MainPanel.ListCallSend:
                        cmbVal3 = Commons.SSCommon.TryParseInt32(this.cmbBox3.Text);
                        cmbVal4 = Commons.SSCommon.TryParseInt32(this.cmbBox4.Text);
                        selectedIndex = cmbBox1.SelectedIndex;
                        break;
                    #endregion
                    #region 文章音声出力
                    case MainPanel.ListContactOutput:
                        cmbVal3 = Commons.SSCommon.TryParseInt32(this.cmbBox3.Text);
                        cmbVal4 = Commons.SSCommon.TryParseInt32(this.cmbBox4.Text);
                        selectedIndex = cmbBox1.SelectedIndex;
                        break;
                    #endregion
                    #region　チャイム設定
                    case MainPanel.ListChimeSetting:
                        cmbVal3 = Commons.SSCommon.TryParseInt32(this.cmbBox3.Text);
                        cmbVal4 = Commons.SSCommon.TryParseInt32(this.cmbBox4.Text);
                        break;
                    #endregion
                    #region スケジュール転送
                    case MainPanel.ListScheduleTransfer:
                        cmbVal3 = Commons.SSCommon.TryParseInt32(this.cmbBox3.Text);
                        cmbVal4 = Commons.SSCommon.TryParseInt32(this.cmbBox4.Text);
                        break;
                        #endregion
                }

                // The start must not exceed the end. If the combos parse to 5 and 3, then 5 > 3
                // shows the range warning and returns; 3 and 5, or two equal values, continue.
                if (cmbVal3 > cmbVal4)
                {
                    // 「入力された値が不正です。」
                    Commons.SSCommon.MessageWarning(Commons.MessageCommon.MsgComErrRange);
                    // Returning here leaves objCon null for the finally block.
                    return;
                }
                #endregion

                // DBオープン
                objCon = Sql.SQLCommon.OpenDataBese(true);

                // The second pass writes the range into the shared SchedData settings, then asks
                // the parent to move to the matching list for the chosen date. Modes outside these
                // four do nothing once the connection is open.
                switch (m_SelMode)
                {
                    #region Call送信
                    case MainPanel.ListCallSend:
                        selectID = Commons.SSCommon.TryParseString(cmbBox1.SelectedItem);
                        setDate = Commons.SSCommon.g_dtCalendarDate; // 退避の日付

                        // The start and end values are stored before the navigation call and are
                        // not reset if it fails; only the date is rolled back.
                        ConfigFiles.MainDataList.SchedData.CallSendIndiStart = cmbVal3;
                        ConfigFiles.MainDataList.SchedData.CallSendIndiEnd = cmbVal4;

                        // The date edit is read only now, after validation; a null Value makes the
                        // unboxing cast throw.
                        dtCalendarDate = (DateTime)c1DateEdit1.Value;
                        // 選択したデータの表示に遷移（連携先一覧に処理を移動）
                        if (!parentForm.LinkMoveChildForm_CSch(objCon, typeof(Displays.ListCallSend).ToString(), dtCalendarDate, selectID))
                        {
                            // The navigation was refused, so both the visible date and the panel
                            // field return to the saved global date. On success, the filter
                            // choices are rebuilt instead.
                            c1DateEdit1.Value = setDate;
                            dtCalendarDate = setDate;
                        }
                        else
                        {
                            // 絞込みリストにより、絞込み選択肢の再設定
                            SetComboItems(selectedIndex);
                        }
                        break;
                    #endregion
                    #region 文章音声出力
                    case MainPanel.ListContactOutput:
                        // Same pattern as Call send, but the range goes into the OutputIndi
                        // fields, selectID stays empty, and selectedIndex was taken from cmbBox1
                        // in the first pass.
                        setDate = Commons.SSCommon.g_dtCalendarDate; // 退避の日付

                        ConfigFiles.MainDataList.SchedData.OutputIndiStart = cmbVal3;
                        ConfigFiles.MainDataList.SchedData.OutputIndiEnd = cmbVal4;

                        dtCalendarDate = (DateTime)c1DateEdit1.Value;
                        // 選択したデータの表示に遷移（連携先一覧に処理を移動）
                        if (!parentForm.LinkMoveChildForm_CSch(objCon, typeof(Displays.ListContactOutput).ToString(), dtCalendarDate, selectID))
                        {
                            c1DateEdit1.Value = setDate;
                            dtCalendarDate = setDate;
                        }
                        else
                        {
                            // 絞込みリストにより、絞込み選択肢の再設定
                            SetComboItems(selectedIndex);
                        }
                        break;
                    #endregion
                    #region チャイム設定
                    case MainPanel.ListChimeSetting:
                        // Chime follows the same steps with the ChimeIndi fields; selectID is
                        // empty and SetComboItems receives 0.
                        setDate = Commons.SSCommon.g_dtCalendarDate; // 退避の日付

                        ConfigFiles.MainDataList.SchedData.ChimeIndiStart = cmbVal3;
                        ConfigFiles.MainDataList.SchedData.ChimeIndiEnd = cmbVal4;

                        dtCalendarDate = (DateTime)c1DateEdit1.Value;
                        // 選択したデータの表示に遷移（連携先一覧に処理を移動）
                        if (!parentForm.LinkMoveChildForm_CSch(objCon, typeof(Displays.ListChimeSetting).ToString(), dtCalendarDate, selectID))
                        {
                            c1DateEdit1.Value = setDate;
                            dtCalendarDate = setDate;
                        }
                        else
                        {
                            // 絞込みリストにより、絞込み選択肢の再設定
                            SetComboItems(selectedIndex);
                        }
                        break;
                    #endregion
                    #region スケジュール転送
                    case MainPanel.ListScheduleTransfer:
                        // Schedule transfer follows the same steps with the TransIndi fields;
                        // selectID is empty and SetComboItems receives 0.
                        setDate = Commons.SSCommon.g_dtCalendarDate; // 退避の日付

                        ConfigFiles.MainDataList.SchedData.TransIndiStart = cmbVal3;
                        ConfigFiles.MainDataList.SchedData.TransIndiEnd = cmbVal4;

                        dtCalendarDate = (DateTime)c1DateEdit1.Value;
                        // 選択したデータの表示に遷移（連携先一覧に処理を移動）
                        if (!parentForm.LinkMoveChildForm_CSch(objCon, typeof(Displays.ListScheduleTransfer).ToString(), dtCalendarDate, selectID))
                        {
                            c1DateEdit1.Value = setDate;
                            dtCalendarDate = setDate;
                        }
                        else
                        {
                            // 絞込みリストにより、絞込み選択肢の再設定
                            SetComboItems(selectedIndex);
                        }
                        break;
                        #endregion
                }
            }
            catch (Exception ex)
            {
                // エラーメッセージ
                Commons.SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
            finally
            {
                // DBクローズ
                Sql.SQLCommon.CloseDataBese(ref objCon);
            }
        }
        #endregion

        /// <summary>
        /// 表示フォームにより、絞込み選択の位置、ボタン設定を調整
        /// </summary>
        private void SetLocation()
        {
            // Every position is computed from control widths as they are at call time, so later
            // changes to label text or control size are not reflected until this runs again.
            try
            {
                // Running x coordinate. Each column starts at the previous column's x, plus its
                // widest control, plus MARGIN_INTERVAL.
                int width = 0;          // 横幅
                // Second running x value, used where a layout must keep one column's start while
                // it computes the next.
                int labelWidth = 0;     // ラベル幅
                int labelWidth2 = 0;    // ラベル幅2
            
                // Title labels sit at y 0 with their combo or button at y 20. Modes with a middle
                // label row put that row at y 20 and the controls at y 40. Every listed mode
                // starts its tab indices at 4. Modes not listed keep their current positions.
                switch (m_SelMode)
                {
                    #region ユーザ音設定
                    case MainPanel.ListUserSound:
                        // The start column depends on the MaxInput of the SI_USR_SOUND_SET_NO
                        // input style. A value at or above MARGIN_INTERVAL_LINK puts the label and
                        // button at x 384; anything smaller puts them at x 764.
                        if (ConfigFiles.MainDataList.InputStyle["SI_USR_SOUND_SET_NO"].MaxInput >= MARGIN_INTERVAL_LINK)
                        {
                            lblCondition_T1.Location = new Point(384, 0);
                            btnButton1.Location = new Point(384, 20);
                        }
                        else
                        {
                            lblCondition_T1.Location = new Point(764, 0);
                            btnButton1.Location = new Point(764, 20);
                        }
                        this.btnButton1.TabIndex = 4;
                        break;
                    #endregion
                    #region 文章音声入力
                    // Contact input and toilet notice have no statements of their own and fall
                    // through to the speed dial case, so all three share one layout.
                    case MainPanel.ListContactInput:
                    #endregion
                    #region トイレ案内
                    case MainPanel.ListToiletNotice:
                    #endregion
                    #region 外線ダイヤル釦設定
                    case MainPanel.ListSpeedDialBtn:
                        lblCondition_T2.Location = new Point(384, 0);
                        cmbBox1.Location = new Point(384, 20);
                        this.cmbBox1.TabIndex = 4;
                        break;
                    #endregion
                    #region 解錠設定
                    // The second column starts after the wider of lblCondition_T2 and cmbBox1.
                    // With widths of 70 and 120, it begins at 384 + 120 + MARGIN_INTERVAL.
                    case MainPanel.ListUnlockSetting:
                        lblCondition_T2.Location = new Point(384, 0);
                        cmbBox1.Location = new Point(384, 20);
                        width = Math.Max(lblCondition_T2.Width, cmbBox1.Size.Width);
                        width += 384 + MARGIN_INTERVAL; // 394

                        lblCondition_T3.Location = new Point(width, 0);
                        cmbBox3.Location = new Point(width, 20);
                        
                        this.cmbBox1.TabIndex = 4;
                        this.cmbBox3.TabIndex = 5;
                        break;
                    #endregion
                    #region ドアホングループ設定
                    // The first column is fixed at 764, and the lblCondition_T2/cmbBox2 column
                    // follows it. Only cmbBox1 and btnButton1 get tab indices here; btnButton1
                    // keeps its current position.
                    case MainPanel.ListDoorphoneContactGroup:
                        lblCondition_T1.Location = new Point(764, 0);
                        cmbBox1.Location = new Point(764, 20);
                        width = Math.Max(lblCondition_T1.Width, cmbBox1.Size.Width);
                        width += 764 + MARGIN_INTERVAL; // 774

                        lblCondition_T2.Location = new Point(width, 0);
                        cmbBox2.Location = new Point(width, 20);

                        this.cmbBox1.TabIndex = 4;
                        this.btnButton1.TabIndex = 5;
                        break;
                    #endregion
                    #region 呼出しグループ設定（部屋単位）
                    // The column x is a constant and does not depend on any control width. The
                    // title label, middle label and combo stack at y 0, 20 and 40.
                    case MainPanel.CallGroup:
                        width = 0;
                        width = 764 + MARGIN_INTERVAL;  // 774

                        lblCondition_T2.Location = new Point(width, 0);
                        lblCondition_M1.Location = new Point(width, 20);
                        cmbBox2.Location = new Point(width, 40);

                        cmbBox2.TabIndex = 4;
                        break;
                    #endregion
                    #region 録音設定 (ID指定)
                    // The first column is as wide as the widest of the title label, middle label
                    // and button, and the cmbBox3 column starts past it. Labels get tab indices
                    // too, and TabStop is switched on for btnButton1 and cmbBox3.
                    case MainPanel.ListRecordingSetting:
                        lblCondition_T2.Location = new Point(384, 0);
                        lblCondition_M1.Location = new Point(384, 20);
                        btnButton1.Location = new Point(384, 40);
                        width = Math.Max(lblCondition_T2.Width, lblCondition_M1.Size.Width);
                        width = Math.Max(width, btnButton1.Size.Width);

                        width += 384 + MARGIN_INTERVAL;                                             // 394

                        lblCondition_T3.Location = new Point(width, 0);
                        cmbBox3.Location = new Point(width, 20);

                        this.lblCondition_T2.TabIndex = 4;
                        this.lblCondition_M1.TabIndex = 5;
                        this.btnButton1.TabIndex = 6;
                        this.btnButton1.TabStop = true;
                        this.lblCondition_T3.TabIndex = 7;
                        this.cmbBox3.TabIndex = 8;
                        this.cmbBox3.TabStop = true;
                        break;
                    #endregion
                    #region チャイム設定
                    // The chime layout runs left to right: the title and middle labels over
                    // btnButton1, the date edit, the cmbBox3 – lblCondition_L1 – cmbBox4 range,
                    // btnButton2, then the lblCondition_T3/cmbBox2 column. For example, if T2, M1
                    // and btnButton1 are 60, 80 and 100 wide, the date column starts at 484 +
                    // MARGIN_INTERVAL.
                    case MainPanel.ListChimeSetting:
                        // 1つ目
                        #region
                        lblCondition_T2.Location = new Point(384, 0);
                        lblCondition_M1.Location = new Point(384, 20);
                        btnButton1.Location = new Point(384, 40);

                        width = Math.Max(lblCondition_T2.Width, lblCondition_M1.Width);
                        width = Math.Max(width, btnButton1.Width);

                        width = 384 + width + MARGIN_INTERVAL; // *2幅後のX
                        
                        // 2つ目
                        lblCondition_M2.Location = new Point(width, 20);
                        c1DateEdit1.Location = new Point(width, 40);

                        // The date column advances by the wider of its label and the date edit.
                        width = Math.Max(lblCondition_M2.Width, c1DateEdit1.Width) + width + MARGIN_INTERVAL; // *2幅後のX

                        // 3つ目
                        lblCondition_M3.Location = new Point(width, 20);
                        cmbBox3.Location = new Point(width, 40);

                        // Within the range, each piece follows the previous one by its own width
                        // plus the margin: cmbBox3, then lblCondition_L1, then cmbBox4.
                        width += cmbBox3.Width + MARGIN_INTERVAL;
                        lblCondition_L1.Location = new Point(width, 40);

                        width += lblCondition_L1.Width + MARGIN_INTERVAL;
                        cmbBox4.Location = new Point(width, 40);
                        // lblCondition_M3 spans above the range, so btnButton2 goes to the right
                        // of whichever ends further: the label's right edge or cmbBox4's right
                        // edge, plus the margin. For example, a label at 600 that is 150 wide ends
                        // at 750, and a cmbBox4 at 690 that is 50 wide ends at 740, so the button
                        // goes to 750 + MARGIN_INTERVAL.
                        labelWidth = Math.Max(lblCondition_M3.Width + lblCondition_M3.Left, cmbBox4.Width + width) + MARGIN_INTERVAL;
                        btnButton2.Location = new Point(labelWidth, 40);
                        width = labelWidth + btnButton2.Width + MARGIN_INTERVAL;

                        // 4つ目
                        lblCondition_T3.Location = new Point(width, 0);
                        cmbBox2.Location = new Point(width, 20);
                        #endregion

                        this.btnButton1.TabIndex = 4;
                        this.c1DateEdit1.TabIndex = 5;
                        this.cmbBox3.TabIndex = 6;
                        this.cmbBox4.TabIndex = 7;
                        this.btnButton2.TabIndex = 8;
                        this.cmbBox2.TabIndex = 9;

                        break;
                    #endregion
                    #region スケジュール転送
                    // Schedule transfer repeats the chime layout step for step and gives the same
                    // tab order; it only keeps the first column's width in labelWidth instead of
                    // width.
                    case MainPanel.ListScheduleTransfer:
                        // 1つ目
                        #region
                        lblCondition_T2.Location = new Point(384, 0);
                        lblCondition_M1.Location = new Point(384, 20);
                        btnButton1.Location = new Point(384, 40);

                        labelWidth = Math.Max(lblCondition_T2.Width, lblCondition_M1.Width);
                        labelWidth = Math.Max(labelWidth, btnButton1.Width);

                        width = 384 + labelWidth + MARGIN_INTERVAL;

                        lblCondition_M2.Location = new Point(width, 20);
                        c1DateEdit1.Location = new Point(width, 40);

                        width = Math.Max(lblCondition_M2.Width, c1DateEdit1.Width) + width + MARGIN_INTERVAL;

                        lblCondition_M3.Location = new Point(width, 20);
                        cmbBox3.Location = new Point(width, 40);

                        width += cmbBox3.Width + MARGIN_INTERVAL;
                        lblCondition_L1.Location = new Point(width, 40);

                        width += lblCondition_L1.Width + MARGIN_INTERVAL;
                        cmbBox4.Location = new Point(width, 40);
                        labelWidth = Math.Max(lblCondition_M3.Width + lblCondition_M3.Left, cmbBox4.Width + width) + MARGIN_INTERVAL;

                        btnButton2.Location = new Point(labelWidth, 40);

                        width = labelWidth + btnButton2.Width + MARGIN_INTERVAL;
                        lblCondition_T3.Location = new Point(width, 0);
                        cmbBox2.Location = new Point(width, 20);
                        #endregion

                        this.btnButton1.TabIndex = 4;
                        this.c1DateEdit1.TabIndex = 5;
                        this.cmbBox3.TabIndex = 6;
                        this.cmbBox4.TabIndex = 7;
                        this.btnButton2.TabIndex = 8;
                        this.cmbBox2.TabIndex = 9;
                        
                        break;
                    #endregion
                    #region ネットワークカメラ警備
                    // The start x depends on whether the base panel shows its second column group:
                    // 1224 when gpDispCols2 is visible, otherwise 844. The button column then
                    // follows cmbBox1 by that combo's width alone, not by the label width.
                    case MainPanel.ListNwCameraEvent:
                        if (this.m_BasePanel.gpDispCols2.Visible)
                        {
                            width = 1224;
                        }
                        else
                        {
                            width = 844;
                        }
                        lblCondition_T3.Location = new Point(width, 0);
                        cmbBox1.Location = new Point(width, 20);

                        width = width + cmbBox1.Width + MARGIN_INTERVAL;

                        lblCondition_T1.Location = new Point(width, 0);
                        btnButton1.Location = new Point(width, 20);

                        cmbBox1.TabIndex = 4;
                        this.btnButton1.TabIndex = 5;
                        break;
                    #endregion
                    #region SIF
                    // The SIF layout runs in one row: the filter combo, btnButton3, the cmbBox3
                    // column, btnButton1, then btnButton2. Each starts after the previous one's
                    // width plus MARGIN_INTERVAL, and labelWidth and labelWidth2 carry the running
                    // x.
                    case MainPanel.ListSIFSetting:
                        lblCondition_T2.Location = new Point(384, 0);
                        cmbBox1.Location = new Point(384, 20);
                        width = Math.Max(lblCondition_T2.Width, cmbBox1.Width);
                        width = 384 + width + MARGIN_INTERVAL;
                        btnButton3.Location = new Point(width, 20);
                     
                        labelWidth = width + btnButton3.Width + MARGIN_INTERVAL;
                        lblCondition_T3.Location = new Point(labelWidth, 0);
                        cmbBox3.Location = new Point(labelWidth, 20);

                        labelWidth2 = Math.Max(lblCondition_T3.Width, cmbBox3.Width);
                        labelWidth2 = labelWidth + labelWidth2 + MARGIN_INTERVAL;

                        lblCondition_T1.Location = new Point(labelWidth2, 0);
                        btnButton1.Location = new Point(labelWidth2, 20);

                        labelWidth2 = labelWidth2 + btnButton1.Width + MARGIN_INTERVAL;
                        btnButton2.Location = new Point(labelWidth2, 20);

                        cmbBox1.TabIndex = 4;
                        this.btnButton3.TabIndex = 5;
                        this.cmbBox3.TabIndex = 6;
                        this.btnButton1.TabIndex = 7;
                        this.btnButton2.TabIndex = 8;
                        break;
                    #endregion
                    #region 文章音声出力
                    // Contact output falls through to Call send and shares its layout and tab
                    // order.
                    case MainPanel.ListContactOutput:
                    #endregion
                    #region Call送信
                    // Same as the chime layout, but with the cmbBox1 filter column inserted first
                    // at 384. The middle-label/button column and everything after it shift right
                    // by that column's width plus the margin.
                    case MainPanel.ListCallSend:
                        lblCondition_T2.Location = new Point(384, 0);
                        cmbBox1.Location = new Point(384, 20);

                        width = Math.Max(lblCondition_T2.Width, cmbBox1.Width);
                        width = 384 + width + MARGIN_INTERVAL;

                        lblCondition_M1.Location = new Point(width, 20);

                        btnButton1.Location = new Point(width, 40);
                        labelWidth = Math.Max(lblCondition_M1.Width, btnButton1.Width);

                        labelWidth = width + labelWidth + MARGIN_INTERVAL;

                        lblCondition_M2.Location = new Point(labelWidth, 20);
                        c1DateEdit1.Location = new Point(labelWidth, 40);

                        labelWidth = Math.Max(lblCondition_M2.Width, c1DateEdit1.Width) + labelWidth + MARGIN_INTERVAL;
                        
                        lblCondition_M3.Location = new Point(labelWidth, 20);
                        cmbBox3.Location = new Point(labelWidth, 40);
                        
                        width = labelWidth + cmbBox3.Width + MARGIN_INTERVAL;
                        lblCondition_L1.Location = new Point(width, 40);

                        width = width + lblCondition_L1.Width + MARGIN_INTERVAL;                        
                        cmbBox4.Location = new Point(width, 40);

                        // labelWidth still holds lblCondition_M3's x here, so the first term is
                        // that label's right edge; btnButton2 goes past whichever of it and
                        // cmbBox4 ends further.
                        labelWidth = Math.Max(lblCondition_M3.Width + labelWidth, cmbBox4.Width + width) + MARGIN_INTERVAL;
                        
                        btnButton2.Location = new Point(labelWidth, 40);
                        width = labelWidth + btnButton2.Width + MARGIN_INTERVAL;

                        lblCondition_T3.Location = new Point(width, 0);
                        cmbBox2.Location = new Point(width, 20);

                        this.cmbBox1.TabIndex = 4;
                        this.btnButton1.TabIndex = 5;
                        this.c1DateEdit1.TabIndex = 6;
                        this.cmbBox3.TabIndex = 7;
                        this.cmbBox4.TabIndex = 8;
                        this.btnButton2.TabIndex = 9;
                        this.cmbBox2.TabIndex = 10;

                        break;
                    #endregion
                    #region 遠隔監視（IDN-ST84/MC80専用）
                    // Only the title label and cmbBox3 are moved, to a fixed x of 904.
                    case MainPanel.ListMonitoring:
                        lblCondition_T1.Location = new Point(904, 0);
                        cmbBox3.Location = new Point(904, 20);
                        this.cmbBox3.TabIndex = 4;
                        break;
                    #endregion
                }
            }
            catch (Exception ex)
            {
                // エラーメッセージ
                Commons.SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
                // Unlike the click handlers, this method rethrows the error after showing the
                // message, so the caller also sees the failure.
                throw;
            } 
        }    
    }
}
