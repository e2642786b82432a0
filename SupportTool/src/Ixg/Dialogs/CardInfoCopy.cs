/*
 * Copies card-unlock settings from one source terminal to one or more destination terminals. The
 * constructor loads the terminal master once. The building combo then filters the source-terminal
 * combo, and the select button fills the destination list. On execute, the input is validated and
 * confirmed, and _DoSave does the copy. _DoSave reads the card, schedule and group tables whole
 * and builds old/new row pairs per destination for the checked copy items. It writes every pair in
 * one transaction at the end. The unlock-motion box can only be checked while the unlock-schedule
 * box is checked, and the validation and save steps rely on that pairing.
 */
using DravoDex.Net.Application;
using DravoDex.Net.System.Data.Common;
using QuaviLin.Controls;
using QuaviLin.Entities.Setting;
using SupportTool.Commons;
using static SupportTool.Commons.SSConstLanguage;
using SupportTool.Controls;
using SupportTool.ConfigFiles;
using SupportTool.Forms;
using SupportTool.Ixg;
using SupportTool.Ixg.Controls;
using SupportTool.Ixg.ConfigFiles;
using SupportTool.Ixg.Models;
using SupportTool.Sql;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace SupportTool.Ixg.Dialogs
{
    /// <summary>
    /// カード情報のコピー画面。
    /// </summary>
    public class CardInfoCopy : DialogDisplay
    {
        /// <summary>
        /// 端末マスタデータ
        /// </summary>
        private List<M_TERM> _sgTermList;

        /// <summary>
        /// Designer container, released in Dispose when disposing is true.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private QuaviLin.Controls.BorderLabel lblCARD_INFO_COPY_LBL_DISPLAY_TITLE;
        private QuaviLin.Controls.IxButton btnDlgCommonBtnCancel;
        private QuaviLin.Controls.IxButton btnDLG_CMN_BTN_EXE;
        private System.Windows.Forms.GroupBox grpCARD_INFO_COPY_LBL_FORMER_TERM;
        private System.Windows.Forms.Label lblCARD_INFO_COPY_LBL_ANNOTATION;
        private SupportTool.Controls.BaseComboBoxNoEdit cmbCARD_INFO_COPY_LBL_FORMER_TERM_NO_NAME;
        private SupportTool.Controls.BaseComboBoxNoEdit cmbCARD_INFO_COPY_LBL_FORMER_TOU_NO_NAME;
        private System.Windows.Forms.Label lblCARD_INFO_COPY_LBL_FORMER_TERM_NO_NAME;
        private System.Windows.Forms.Label lblCARD_INFO_COPY_LBL_FORMER_TOU_NO_NAME;
        private System.Windows.Forms.GroupBox grpCARD_INFO_COPY_LBL_COPY_ITEM;
        private System.Windows.Forms.GroupBox grpCARD_INFO_COPY_LBL_DESTINATION_TERM;
        private System.Windows.Forms.CheckBox chkCARD_INFO_COPY_LBL_CARD_UNLOCK_GROUP;
        private System.Windows.Forms.CheckBox chkCARD_INFO_COPY_LBL_UNLOCK_MOTION;
        private System.Windows.Forms.CheckBox chkCARD_INFO_COPY_LBL_UNLOCK_SCHEDULE;
        /// <summary>
        /// Read-only; it shows only whether any destination is selected, never the terminals
        /// themselves.
        /// </summary>
        private SupportTool.Controls.BaseTextBoxNoEdit txtCARD_INFO_COPY_LBL_DESTINATION_TERM_SELECT;
        private QuaviLin.Controls.IxButton btnDlgCommonBtnSelect;

        /// <summary>
        /// 初期表示時のカードのデフォルト情報
        /// </summary>
        private readonly T_CARD defaultCardInfo = new T_CARD();

        /// <summary>
        /// コピー先の端末リスト
        /// </summary>
        private List<ManagementSelectDialog.TerminalItem> _copyDestinationTermList = new List<ManagementSelectDialog.TerminalItem>();

        /// <summary>
        /// 初期表示と項目表示名の設定を行う。
        /// </summary>
        public CardInfoCopy()
        {
            // Controls must exist before data or label text can be set on them, so
            // InitializeComponent runs first; the execute and cancel handlers are wired here
            // rather than in the designer code.
            InitializeComponent();
            _DataLoad();
            _InitializeFontAndLabelText();
            btnDLG_CMN_BTN_EXE.Click += _OnExeButtonClick;
            btnDlgCommonBtnCancel.Click += _OnCancelButtonClick;
        }

        /// <summary>
        /// 端末マスタデータを読み込む。
        /// </summary>
        private void _DataLoad()
        {
            using (var sqlConn = SQLCommon.ROpenDataBese())
            {
                // Only terminals whose TERM_KBN is 15 are kept; this one list feeds the source
                // combo and every TERM_NO_CD to TERM_ID lookup in validation and saving, so a
                // destination outside it cannot be resolved.
                _sgTermList = NorveviaDbEntityLight.SelectFetchToNewInstances<M_TERM>(sqlConn, string.Format("{0} IN ({1})", "TERM_KBN", 15));
            }
        }

        /// <summary>
        /// コントロールに表示文言を設定する。
        /// </summary>
        private void _InitializeFontAndLabelText()
        {
            this.FontInit();
            this.InitializeControlsLabel();
            this.Text = LanguageData.CmnMainCaption + " - [" + LanguageData.Get("CARD_INFO_COPY_LBL_DISPLAY_TITLE") + "]";
            txtCARD_INFO_COPY_LBL_DESTINATION_TERM_SELECT.Text = LanguageData.Get("DLG_CMN_LBL_UNSELECTED");
            // Key "0" with empty text is the first entry, so choosing it filters the terminal
            // combo by a building ID of "0".
            var touDictionary = new Dictionary<string, string> { { "0", string.Empty } };
            foreach (var tou in SystemDataList.TouList)
            {
                // Dictionary.Add throws ArgumentException if two buildings share a TOU_ID or one
                // has ID 0, which would stop the dialog from being built.
                touDictionary.Add(tou.TOU_ID.ToString(), tou.FullText());
            }
            cmbCARD_INFO_COPY_LBL_FORMER_TOU_NO_NAME.SetItems(touDictionary);
            chkCARD_INFO_COPY_LBL_UNLOCK_MOTION.Enabled = false;
        }

        /// <summary>
        /// 【棟】項目を変更するごとに発生。
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベント発生時の座標情報</param>
        private void cmbCARD_INFO_COPY_LBL_FORMER_TOU_NO_NAME_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                // The building key string chosen here is passed to _GetTermItem, and the terminal
                // combo is refilled with that building's terminals.
                cmbCARD_INFO_COPY_LBL_FORMER_TERM_NO_NAME.SetItems(_GetTermItem(cmbCARD_INFO_COPY_LBL_FORMER_TOU_NO_NAME.SelectedValue.ToString()));
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex);
                SSCommon.MessageError(ex.Message);
            }
        }
        /// <summary>
        /// 端末のListboxアイテム取得
        /// </summary>
        /// <param name="touId">棟id</param>
        /// <returns>端末のListboxアイテム</returns>
        private Dictionary<string, string> _GetTermItem(string touId)
        {
            // Each terminal is wrapped with its ROOM_ID so its Tou can be compared with touId as a
            // string; results are sorted by TERM_NO_CD and keyed by TERM_ID text, shown as e.g.
            // "101/Entrance"; a repeated TERM_ID would make ToDictionary throw.
            return _sgTermList.Aggregate(new List<TouRoomJoinInfo<M_TERM>>(),
                (list, x) =>
                {
                    list.Add(new TouRoomJoinInfo<M_TERM>(x, x.ROOM_ID));
                    return list;
                }).ToList().Where(x => x.Tou.TOU_ID.ToString() == touId).OrderBy(x => x.Data.TERM_NO_CD)
                .ToDictionary(x => x.Data.TERM_ID.ToString(), x => x.Data.TERM_NO_CD + "/" + x.Data.TERM_NM);
        }

        /// <summary>
        /// 【解錠スケジュール】をチェックするごとに呼ばれる。
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベント発生時の座標情報</param>
        private void chkCARD_INFO_COPY_LBL_UNLOCK_SCHEDULE_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Unlock motion depends on the schedule item, so it is enabled only while the
                // schedule box is checked.
                chkCARD_INFO_COPY_LBL_UNLOCK_MOTION.Enabled = chkCARD_INFO_COPY_LBL_UNLOCK_SCHEDULE.Checked == true;

                if (chkCARD_INFO_COPY_LBL_UNLOCK_MOTION.Enabled == false)
                {
                    // Unchecking the schedule also clears motion, so motion can never be checked
                    // alone; _HasInputErr relies on this.
                    chkCARD_INFO_COPY_LBL_UNLOCK_MOTION.Checked = false;
                }
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex);
                SSCommon.MessageError(ex.Message);
            }
        }

        /// <summary>
        /// 【選択】ボタンをクリックした際に発生。
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベント発生時の座標情報</param>
        private void btnDlgCommonBtnSelect_Click(object sender, EventArgs e)
        {
            try
            {
                // The current destination list is handed to the selection dialog.
                using (var frmDlg = new ManagementSelectDialog(ManagementSelectTermType.CARD_INFO_COPY, _copyDestinationTermList, null))
                {
                    if (SSCommon.frmHelp != null)
                    {
                        SSCommon.frmHelp.Close();
                    }

                    if (frmDlg.ShowDialog(this) == DialogResult.OK)
                    {
                        // Only TERM_NO_CD is kept from each chosen item; a cancelled dialog leaves
                        // the previous list and label untouched.
                        _copyDestinationTermList = frmDlg.SelectItemList.Select(x => new ManagementSelectDialog.TerminalItem(x.Term.TERM_NO_CD)).ToList();
                        txtCARD_INFO_COPY_LBL_DESTINATION_TERM_SELECT.Text = _copyDestinationTermList.Any() == true
                            ? LanguageData.Get("DLG_CMN_LBL_SELECTED")
                            : LanguageData.Get("DLG_CMN_LBL_UNSELECTED");
                    }
                }
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex, ex.Message);
                SSCommon.MessageError(ex.Message);
            }
        }

        /// <summary>
        /// 【キャンセル】ボタンを押下時の動作。
        /// </summary>
        /// <param name="sender">呼出し元オブジェクト</param>
        /// <param name="e">イベント発生時の座標情報</param>
        private void _OnCancelButtonClick(object sender, EventArgs e)
        {
            try
            {
                // Closing is the whole action; a failure shows the cancel-error message, not the
                // exception text.
                Close();
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex);
                SSCommon.MessageError(LanguageData.Get("MSG_COM_ERR_CANCEL"));
            }
        }

        /// <summary>
        /// 【実行】ボタンを押下時の動作。
        /// </summary>
        /// <param name="sender">呼出し元オブジェクト</param>
        /// <param name="e">イベント発生時の座標情報</param>
        private void _OnExeButtonClick(object sender, EventArgs e)
        {
            try
            {
                string errMsg = string.Empty;
                // Checks run before the confirmation prompt, so an invalid form never asks the
                // user to confirm.
                if (_HasInputErr(ref errMsg))
                {
                    SSCommon.MessageWarning(errMsg);
                    return;
                }

                if (SSCommon.MessageConfirm(LanguageData.Get("MSG_CONF_CARD_INFO_COPY")) != DialogResult.OK)
                { return; }

                // Any exception from saving skips the completion message and shows the generic
                // update error instead.
                _DoSave();

                SSCommon.MessageComplete(MessageCommon.MsgCompUpdate);
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex);
                SSCommon.MessageError(MessageCommon.MsgErrUpdate);
            }
        }

        /// <summary>
        /// 入力エラーがあるかの確認を行う。
        /// </summary>
        /// <param name="errMsg">対象入力エラー箇所</param>
        /// <returns>入力エラーが無い場合は、false</returns>
        private bool _HasInputErr(ref string errMsg)
        {
            // Starts true so each early return reports an error; only reaching the end sets it to
            // false.
            var isResult = true;

            // Nothing is chosen in the terminal combo, so focus goes to the building combo, where
            // the user must start.
            if (string.IsNullOrEmpty(SSCommon.TryParseString(cmbCARD_INFO_COPY_LBL_FORMER_TERM_NO_NAME.SelectedValue)) == true)
            {
                cmbCARD_INFO_COPY_LBL_FORMER_TOU_NO_NAME.Focus();
                errMsg = string.Format(LanguageData.Get("MSG_COM_ERR_INPUT"), LanguageData.Get("CARD_INFO_COPY_LBL_FORMER_TERM"));
                return isResult;
            }

            if (_copyDestinationTermList.Any() == false)
            {
                btnDlgCommonBtnSelect.Focus();
                errMsg = string.Format(LanguageData.Get("MSG_COM_ERR_INPUT"), LanguageData.Get("CARD_INFO_COPY_LBL_DESTINATION_TERM"));
                return isResult;
            }

            // Motion can only be checked together with the schedule, so checking these two boxes
            // covers all three items.
            if (chkCARD_INFO_COPY_LBL_CARD_UNLOCK_GROUP.Checked == false && chkCARD_INFO_COPY_LBL_UNLOCK_SCHEDULE.Checked == false)
            {
                chkCARD_INFO_COPY_LBL_CARD_UNLOCK_GROUP.Focus();
                errMsg = string.Format(LanguageData.Get("MSG_COM_ERR_INPUT"), LanguageData.Get("CARD_INFO_COPY_LBL_COPY_ITEM"));
                return isResult;
            }

            // Each destination TERM_NO_CD is resolved to a TERM_ID and compared with the source;
            // e.g. source TERM_ID 7 and destinations resolving to 5 and 7 raise the
            // duplicate-terminal error.
            if (_copyDestinationTermList.Any(x => _sgTermList.First(y => y.TERM_NO_CD == x.TERM_NO_CD).TERM_ID == SSCommon.TryParseInt64(cmbCARD_INFO_COPY_LBL_FORMER_TERM_NO_NAME.SelectedValue)))
            {
                btnDlgCommonBtnSelect.Focus();
                errMsg = LanguageData.Get("MSG_ERR_DUPLICATE_COPY_SUBJECT_TERM");
                return isResult;
            }

            isResult = false;
            return isResult;
        }

        /// <summary>
        /// 保存処理
        /// </summary>
        private void _DoSave()
        {
            // Old and new lists are gathered across every destination and written together at the
            // end, so either all destinations are updated or none.
            var oldAllCardList = new List<T_CARD>();
            var oldAllUnlockCardList = new List<T_UNLOCK_CARD>();
            var oldAllWeeklyCardList = new List<T_WEEKLY_SET_TIME_UNLOCK_CARD>();
            var oldAllIndividualCardList = new List<T_INDIVIDUAL_UNLOCK_CARD>();
            var newAllSgList = new List<M_SG>();
            var newAllCardList = new List<T_CARD>();
            var newAllUnlockCardList = new List<T_UNLOCK_CARD>();
            var newAllWeeklyCardList = new List<T_WEEKLY_SET_TIME_UNLOCK_CARD>();
            var newAllIndividualCardList = new List<T_INDIVIDUAL_UNLOCK_CARD>();
            using (var sqlConn = SQLCommon.ROpenDataBese())
            {
                // Whole tables are read once and filtered in memory per terminal.
                var sgList = NorveviaDbEntityLight.SelectFetchToNewInstances<M_SG>(sqlConn);
                var cardList = NorveviaDbEntityLight.SelectFetchToNewInstances<T_CARD>(sqlConn);
                var unlockCardList = NorveviaDbEntityLight.SelectFetchToNewInstances<T_UNLOCK_CARD>(sqlConn);
                var weeklySetTimeUnlockCardList = NorveviaDbEntityLight.SelectFetchToNewInstances<T_WEEKLY_SET_TIME_UNLOCK_CARD>(sqlConn);
                var individualUnlockCardList = NorveviaDbEntityLight.SelectFetchToNewInstances<T_INDIVIDUAL_UNLOCK_CARD>(sqlConn);
                // Declared once before the destination loop and set only when the matching key is
                // found in a destination's output-usage data.
                var unlockOutput1 = false;
                var unlockOutput2 = false;
                List<DBTerminalData> destinationTermData = null;
                var sourceTermId = SSCommon.TryParseInt64(cmbCARD_INFO_COPY_LBL_FORMER_TERM_NO_NAME.SelectedValue);
                // The source group row must exist; First throws otherwise, which surfaces as the
                // update error in _OnExeButtonClick.
                var sgData = sgList.First(x => x.TERM_ID == sourceTermId);
                // Deferred queries; they are re-evaluated for each destination and then cloned, so
                // source rows are never changed.
                var cardData = cardList.Where(x => x.TERM_ID == sourceTermId);
                var unlockData = unlockCardList.Where(x => x.TERM_ID == sourceTermId);

                foreach (var destinationTermNo in _copyDestinationTermList.Select(x => x.TERM_NO_CD))
                {
                    var destinationTermId = _sgTermList.First(x => x.TERM_NO_CD == destinationTermNo).TERM_ID;

                    if (chkCARD_INFO_COPY_LBL_CARD_UNLOCK_GROUP.Checked == true)
                    {
                        // A clone is edited so the unmodified row in sgList can serve as the old
                        // side of the SG update.
                        var newSgData = NorveviaDbEntityLight.Clone(sgList.First(x => x.TERM_ID == destinationTermId));
                        newSgData.UNLOCK_CARD_FORMAT_KBN = sgData.UNLOCK_CARD_FORMAT_KBN;
                        newSgData.UNLOCK_CARD_FACILITY_CD_CIPHER_TEXT = sgData.UNLOCK_CARD_FACILITY_CD_CIPHER_TEXT;
                        newAllSgList.Add(newSgData);
                    }

                    // Card rows are rebuilt when either the group item or the motion item is
                    // selected.
                    if (chkCARD_INFO_COPY_LBL_CARD_UNLOCK_GROUP.Checked || chkCARD_INFO_COPY_LBL_UNLOCK_MOTION.Checked)
                    {
                        var oldCardList = cardList.Where(x => x.TERM_ID == destinationTermId).ToList();
                        // Fills destinationTermData for this destination terminal number through
                        // the ref argument.
                        SSCommon.DBContactOuntputUsageRead(sqlConn, destinationTermNo, ref destinationTermData);
                        foreach (var term in destinationTermData)
                        {
                            switch (term.Keyname)
                            {
                                // Each contact output counts as usable for unlock only when its
                                // stored value is the string "4".
                                case "CU_CONTACT_OUTPUT_1_USAGE_VER3": unlockOutput1 = term.Value.Equals("4"); break;
                                case "CU_CONTACT_OUTPUT_2_USAGE_VER3": unlockOutput2 = term.Value.Equals("4"); break;
                            }
                        }
                        // Source cards are cloned and then changed to fit this destination; any
                        // field group not being copied is restored from the destination's own row.
                        var newCardList = cardData.Select(x => NorveviaDbEntityLight.Clone(x)).ToList();
                        newCardList.ForEach(item =>
                        {
                            // The destination card is matched by room and group number; with no
                            // match, the blank default card supplies the values kept from the
                            // destination.
                            var originalCardInfo = oldCardList.FirstOrDefault(x => x.CARD_ROOM_ID == item.CARD_ROOM_ID && x.CARD_GROUP_NO == item.CARD_GROUP_NO) ?? defaultCardInfo;
                            // The source CARD_ID is replaced with the default card's, so the
                            // copied row does not carry the source key.
                            item.CARD_ID = defaultCardInfo.CARD_ID;
                            item.TERM_ID = destinationTermId;

                            // Group not copied: e.g. a source card with group 3 takes the
                            // destination's group name, card numbers and contact outputs. Group
                            // number 1 or more with an empty name gets the default name.
                            if (chkCARD_INFO_COPY_LBL_CARD_UNLOCK_GROUP.Checked == false)
                            {
                                item.CARD_GROUP_NM = item.CARD_GROUP_NO >= 1 && string.IsNullOrEmpty(originalCardInfo.CARD_GROUP_NM) == true
                                    ? UnlockCardCommon.GetDefaultCardGroupName(item.CARD_GROUP_NO.ToString())
                                    : originalCardInfo.CARD_GROUP_NM;

                                UnlockCardCommon.CopyCardNo(item, originalCardInfo, "CARD_NO", "CARD_NO");
                                item.CONTACT_OUTPUT1 = originalCardInfo.CONTACT_OUTPUT1;
                                item.CONTACT_OUTPUT2 = originalCardInfo.CONTACT_OUTPUT2;
                            }

                            // Motion not copied: the destination's mode and schedule ID are kept.
                            if (chkCARD_INFO_COPY_LBL_UNLOCK_MOTION.Checked == false)
                            {
                                item.UNLOCK_CARD_MODE_KBN = originalCardInfo.UNLOCK_CARD_MODE_KBN;
                                item.UNLOCK_CARD_SCHED_ID = originalCardInfo.UNLOCK_CARD_SCHED_ID;
                            }
                            else if (item.UNLOCK_CARD_MODE_KBN == 3)
                            {
                                var schedNo = unlockCardList.First(x => x.UNLOCK_CARD_SCHED_ID == item.UNLOCK_CARD_SCHED_ID).UNLOCK_CARD_SCHED_NO;
                                item.UNLOCK_CARD_SCHED_ID = unlockCardList.Where(x => x.TERM_ID == destinationTermId).First(x => x.UNLOCK_CARD_SCHED_NO == schedNo).UNLOCK_CARD_SCHED_ID;
                            }

                            // Whatever was copied, an output not configured for unlock is set to
                            // 2, as the dialog's annotation text describes.
                            if (unlockOutput1 == false)
                            {
                                item.CONTACT_OUTPUT1 = 2;
                            }

                            if (unlockOutput2 == false)
                            {
                                item.CONTACT_OUTPUT2 = 2;
                            }
                        });

                        // The source has no card rows; the destination's own rows are cloned with
                        // the selected items reset to defaults.
                        if (newCardList.Any() == false)
                        {
                            // When both group and motion are checked, no rows are added, and the
                            // destination's old rows go to the update with no new counterparts.
                            if (chkCARD_INFO_COPY_LBL_CARD_UNLOCK_GROUP.Checked == false || chkCARD_INFO_COPY_LBL_UNLOCK_MOTION.Checked == false)
                            {
                                oldCardList.Select(x => NorveviaDbEntityLight.Clone(x)).ToList().ForEach(item =>
                                {
                                    if (chkCARD_INFO_COPY_LBL_CARD_UNLOCK_GROUP.Checked == true)
                                    {
                                        if (string.IsNullOrEmpty(item.CARD_GROUP_NM) == false)
                                        {
                                            item.CARD_GROUP_NM = UnlockCardCommon.GetDefaultCardGroupName(item.CARD_GROUP_NO.ToString());
                                        }

                                        // Card number slots 1 to 10 are blanked, so no card number
                                        // survives the reset.
                                        for (var cardIndex = 1; cardIndex <= 10; cardIndex++)
                                        {
                                            UnlockCardCommon.SetCipherCardNo(ref item, "CARD_NO", cardIndex, string.Empty);
                                        }

                                        item.CONTACT_OUTPUT1 = defaultCardInfo.CONTACT_OUTPUT1;
                                        item.CONTACT_OUTPUT2 = defaultCardInfo.CONTACT_OUTPUT2;
                                    }

                                    if (chkCARD_INFO_COPY_LBL_UNLOCK_MOTION.Checked == true)
                                    {
                                        item.UNLOCK_CARD_MODE_KBN = defaultCardInfo.UNLOCK_CARD_MODE_KBN;
                                        item.UNLOCK_CARD_SCHED_ID = defaultCardInfo.UNLOCK_CARD_SCHED_ID;
                                    }

                                    if (unlockOutput1 == false)
                                    {
                                        item.CONTACT_OUTPUT1 = 2;
                                    }

                                    if (unlockOutput2 == false)
                                    {
                                        item.CONTACT_OUTPUT2 = 2;
                                    }

                                    newCardList.Add(item);
                                });
                            }
                        }
                        // Old rows are recorded even when newCardList is empty, so OldNewUpdate
                        // sees the full before-state.
                        oldAllCardList.AddRange(oldCardList);
                        newAllCardList.AddRange(newCardList);
                    }

                    // Schedules are copied by schedule number onto the destination's existing
                    // schedule rows, keeping the destination's IDs.
                    if (chkCARD_INFO_COPY_LBL_UNLOCK_SCHEDULE.Checked == true)
                    {
                        var oldUnlockCardList = unlockCardList.Where(x => x.TERM_ID == destinationTermId).ToList();
                        var newUnlockCardList = unlockData.Select(y => NorveviaDbEntityLight.Clone(y)).ToList();
                        newUnlockCardList.ForEach(item =>
                        {
                            // The destination must already have a schedule with the same number;
                            // First throws otherwise, and the whole save fails.
                            var oldUnlockCard = oldUnlockCardList.First(x => x.UNLOCK_CARD_SCHED_NO == item.UNLOCK_CARD_SCHED_NO);
                            // The destination schedule's weekly and individual rows become the old
                            // side; clones of the source's rows, re-pointed to the destination
                            // schedule ID, become the new side.
                            oldAllWeeklyCardList.AddRange(weeklySetTimeUnlockCardList.Where(x => x.UNLOCK_CARD_SCHED_ID == oldUnlockCard.UNLOCK_CARD_SCHED_ID));
                            var newWeeklyCardList = weeklySetTimeUnlockCardList.Where(x => x.UNLOCK_CARD_SCHED_ID == item.UNLOCK_CARD_SCHED_ID).Select(y => NorveviaDbEntityLight.Clone(y)).ToList();
                            newWeeklyCardList.ForEach(weeklyCardItem =>
                            {
                                weeklyCardItem.UNLOCK_CARD_SCHED_ID = oldUnlockCard.UNLOCK_CARD_SCHED_ID;
                            });
                            newAllWeeklyCardList.AddRange(newWeeklyCardList);
                            oldAllIndividualCardList.AddRange(individualUnlockCardList.Where(x => x.UNLOCK_CARD_SCHED_ID == oldUnlockCard.UNLOCK_CARD_SCHED_ID));
                            var newIndividualCardList = individualUnlockCardList.Where(x => x.UNLOCK_CARD_SCHED_ID == item.UNLOCK_CARD_SCHED_ID).Select(y => NorveviaDbEntityLight.Clone(y)).ToList();
                            newIndividualCardList.ForEach(individualCardItem =>
                            {
                                individualCardItem.UNLOCK_CARD_SCHED_ID = oldUnlockCard.UNLOCK_CARD_SCHED_ID;
                            });
                            newAllIndividualCardList.AddRange(newIndividualCardList);

                            // The source row takes over the destination's schedule ID and
                            // terminal, so card rows pointing at that ID still resolve.
                            item.UNLOCK_CARD_SCHED_ID = oldUnlockCard.UNLOCK_CARD_SCHED_ID;
                            item.TERM_ID = destinationTermId;
                        });

                        oldAllUnlockCardList.AddRange(oldUnlockCardList);
                        newAllUnlockCardList.AddRange(newUnlockCardList);
                    }
                }
                // All five tables are passed in one transaction and committed after the last call;
                // an exception before Commit prevents the commit.
                SQLCommon.Transaction(sqlConn, (c, trans) =>
                    {
                        // Old SG rows are limited to the terminals that received a new row, so the
                        // old and new sides cover the same terminals.
                        NorveviaDbEntityLight.OldNewUpdate(sqlConn, sgList.Where(x => newAllSgList.Any(y => y.TERM_ID == x.TERM_ID)), newAllSgList);
                        NorveviaDbEntityLight.OldNewUpdate(sqlConn, oldAllCardList, newAllCardList);
                        NorveviaDbEntityLight.OldNewUpdate(sqlConn, oldAllUnlockCardList, newAllUnlockCardList);
                        NorveviaDbEntityLight.OldNewUpdate(sqlConn, oldAllWeeklyCardList, newAllWeeklyCardList);
                        NorveviaDbEntityLight.OldNewUpdate(sqlConn, oldAllIndividualCardList, newAllIndividualCardList);
                        trans.Commit();
                    });
            }
        }

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースを破棄する場合は true</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only on explicit disposal, then lets the base class
            // release the form.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and lays out the controls. It wires the building-combo, schedule-checkbox and
        /// select-button handlers, and its hard-coded texts are replaced afterwards by
        /// _InitializeFontAndLabelText.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CardInfoCopy));
            this.lblCARD_INFO_COPY_LBL_DISPLAY_TITLE = new QuaviLin.Controls.BorderLabel();
            this.btnDlgCommonBtnCancel = new QuaviLin.Controls.IxButton();
            this.btnDLG_CMN_BTN_EXE = new QuaviLin.Controls.IxButton();
            this.grpCARD_INFO_COPY_LBL_FORMER_TERM = new System.Windows.Forms.GroupBox();
            this.cmbCARD_INFO_COPY_LBL_FORMER_TERM_NO_NAME = new SupportTool.Controls.BaseComboBoxNoEdit();
            this.cmbCARD_INFO_COPY_LBL_FORMER_TOU_NO_NAME = new SupportTool.Controls.BaseComboBoxNoEdit();
            this.lblCARD_INFO_COPY_LBL_FORMER_TERM_NO_NAME = new System.Windows.Forms.Label();
            this.lblCARD_INFO_COPY_LBL_FORMER_TOU_NO_NAME = new System.Windows.Forms.Label();
            this.lblCARD_INFO_COPY_LBL_ANNOTATION = new System.Windows.Forms.Label();
            this.grpCARD_INFO_COPY_LBL_COPY_ITEM = new System.Windows.Forms.GroupBox();
            this.chkCARD_INFO_COPY_LBL_UNLOCK_MOTION = new System.Windows.Forms.CheckBox();
            this.chkCARD_INFO_COPY_LBL_UNLOCK_SCHEDULE = new System.Windows.Forms.CheckBox();
            this.chkCARD_INFO_COPY_LBL_CARD_UNLOCK_GROUP = new System.Windows.Forms.CheckBox();
            this.grpCARD_INFO_COPY_LBL_DESTINATION_TERM = new System.Windows.Forms.GroupBox();
            this.txtCARD_INFO_COPY_LBL_DESTINATION_TERM_SELECT = new SupportTool.Controls.BaseTextBoxNoEdit();
            this.btnDlgCommonBtnSelect = new QuaviLin.Controls.IxButton();
            this.grpCARD_INFO_COPY_LBL_FORMER_TERM.SuspendLayout();
            this.grpCARD_INFO_COPY_LBL_COPY_ITEM.SuspendLayout();
            this.grpCARD_INFO_COPY_LBL_DESTINATION_TERM.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblCARD_INFO_COPY_LBL_DISPLAY_TITLE
            // 
            this.lblCARD_INFO_COPY_LBL_DISPLAY_TITLE.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblCARD_INFO_COPY_LBL_DISPLAY_TITLE.BorderThickness = 2F;
            this.lblCARD_INFO_COPY_LBL_DISPLAY_TITLE.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblCARD_INFO_COPY_LBL_DISPLAY_TITLE.Location = new System.Drawing.Point(17, 17);
            this.lblCARD_INFO_COPY_LBL_DISPLAY_TITLE.Name = "lblCARD_INFO_COPY_LBL_DISPLAY_TITLE";
            this.lblCARD_INFO_COPY_LBL_DISPLAY_TITLE.Size = new System.Drawing.Size(486, 44);
            this.lblCARD_INFO_COPY_LBL_DISPLAY_TITLE.TabIndex = 0;
            this.lblCARD_INFO_COPY_LBL_DISPLAY_TITLE.Text = "カード情報のコピー";
            this.lblCARD_INFO_COPY_LBL_DISPLAY_TITLE.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnDlgCommonBtnCancel
            // 
            this.btnDlgCommonBtnCancel.Location = new System.Drawing.Point(402, 445);
            this.btnDlgCommonBtnCancel.Name = "btnDlgCommonBtnCancel";
            this.btnDlgCommonBtnCancel.Size = new System.Drawing.Size(98, 35);
            this.btnDlgCommonBtnCancel.TabIndex = 6;
            this.btnDlgCommonBtnCancel.Text = "キャンセル";
            this.btnDlgCommonBtnCancel.UseVisualStyleBackColor = true;
            // 
            // btnDLG_CMN_BTN_EXE
            // 
            this.btnDLG_CMN_BTN_EXE.Location = new System.Drawing.Point(281, 445);
            this.btnDLG_CMN_BTN_EXE.Name = "btnDLG_CMN_BTN_EXE";
            this.btnDLG_CMN_BTN_EXE.Size = new System.Drawing.Size(115, 35);
            this.btnDLG_CMN_BTN_EXE.TabIndex = 5;
            this.btnDLG_CMN_BTN_EXE.Text = "実行";
            this.btnDLG_CMN_BTN_EXE.UseVisualStyleBackColor = true;
            // 
            // grpCARD_INFO_COPY_LBL_FORMER_TERM
            // 
            this.grpCARD_INFO_COPY_LBL_FORMER_TERM.Controls.Add(this.cmbCARD_INFO_COPY_LBL_FORMER_TERM_NO_NAME);
            this.grpCARD_INFO_COPY_LBL_FORMER_TERM.Controls.Add(this.cmbCARD_INFO_COPY_LBL_FORMER_TOU_NO_NAME);
            this.grpCARD_INFO_COPY_LBL_FORMER_TERM.Controls.Add(this.lblCARD_INFO_COPY_LBL_FORMER_TERM_NO_NAME);
            this.grpCARD_INFO_COPY_LBL_FORMER_TERM.Controls.Add(this.lblCARD_INFO_COPY_LBL_FORMER_TOU_NO_NAME);
            this.grpCARD_INFO_COPY_LBL_FORMER_TERM.Location = new System.Drawing.Point(21, 124);
            this.grpCARD_INFO_COPY_LBL_FORMER_TERM.Name = "grpCARD_INFO_COPY_LBL_FORMER_TERM";
            this.grpCARD_INFO_COPY_LBL_FORMER_TERM.Size = new System.Drawing.Size(479, 130);
            this.grpCARD_INFO_COPY_LBL_FORMER_TERM.TabIndex = 2;
            this.grpCARD_INFO_COPY_LBL_FORMER_TERM.TabStop = false;
            this.grpCARD_INFO_COPY_LBL_FORMER_TERM.Text = "コピー元の端末";
            // 
            // cmbCARD_INFO_COPY_LBL_FORMER_TERM_NO_NAME
            // 
            this.cmbCARD_INFO_COPY_LBL_FORMER_TERM_NO_NAME.BackColor = System.Drawing.Color.White;
            this.cmbCARD_INFO_COPY_LBL_FORMER_TERM_NO_NAME.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbCARD_INFO_COPY_LBL_FORMER_TERM_NO_NAME.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCARD_INFO_COPY_LBL_FORMER_TERM_NO_NAME.FormattingEnabled = true;
            this.cmbCARD_INFO_COPY_LBL_FORMER_TERM_NO_NAME.KeyName = "";
            this.cmbCARD_INFO_COPY_LBL_FORMER_TERM_NO_NAME.Location = new System.Drawing.Point(19, 98);
            this.cmbCARD_INFO_COPY_LBL_FORMER_TERM_NO_NAME.Name = "cmbCARD_INFO_COPY_LBL_FORMER_TERM_NO_NAME";
            this.cmbCARD_INFO_COPY_LBL_FORMER_TERM_NO_NAME.Size = new System.Drawing.Size(315, 24);
            this.cmbCARD_INFO_COPY_LBL_FORMER_TERM_NO_NAME.TabIndex = 3;
            // 
            // cmbCARD_INFO_COPY_LBL_FORMER_TOU_NO_NAME
            // 
            this.cmbCARD_INFO_COPY_LBL_FORMER_TOU_NO_NAME.BackColor = System.Drawing.Color.White;
            this.cmbCARD_INFO_COPY_LBL_FORMER_TOU_NO_NAME.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbCARD_INFO_COPY_LBL_FORMER_TOU_NO_NAME.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCARD_INFO_COPY_LBL_FORMER_TOU_NO_NAME.FormattingEnabled = true;
            this.cmbCARD_INFO_COPY_LBL_FORMER_TOU_NO_NAME.KeyName = "";
            this.cmbCARD_INFO_COPY_LBL_FORMER_TOU_NO_NAME.Location = new System.Drawing.Point(19, 47);
            this.cmbCARD_INFO_COPY_LBL_FORMER_TOU_NO_NAME.Name = "cmbCARD_INFO_COPY_LBL_FORMER_TOU_NO_NAME";
            this.cmbCARD_INFO_COPY_LBL_FORMER_TOU_NO_NAME.Size = new System.Drawing.Size(315, 24);
            this.cmbCARD_INFO_COPY_LBL_FORMER_TOU_NO_NAME.TabIndex = 1;
            this.cmbCARD_INFO_COPY_LBL_FORMER_TOU_NO_NAME.SelectionChangeCommitted += new System.EventHandler(this.cmbCARD_INFO_COPY_LBL_FORMER_TOU_NO_NAME_SelectionChangeCommitted);
            // 
            // lblCARD_INFO_COPY_LBL_FORMER_TERM_NO_NAME
            // 
            this.lblCARD_INFO_COPY_LBL_FORMER_TERM_NO_NAME.AutoSize = true;
            this.lblCARD_INFO_COPY_LBL_FORMER_TERM_NO_NAME.Location = new System.Drawing.Point(17, 80);
            this.lblCARD_INFO_COPY_LBL_FORMER_TERM_NO_NAME.Name = "lblCARD_INFO_COPY_LBL_FORMER_TERM_NO_NAME";
            this.lblCARD_INFO_COPY_LBL_FORMER_TERM_NO_NAME.Size = new System.Drawing.Size(108, 15);
            this.lblCARD_INFO_COPY_LBL_FORMER_TERM_NO_NAME.TabIndex = 2;
            this.lblCARD_INFO_COPY_LBL_FORMER_TERM_NO_NAME.Text = "端末番号/端末名称";
            // 
            // lblCARD_INFO_COPY_LBL_FORMER_TOU_NO_NAME
            // 
            this.lblCARD_INFO_COPY_LBL_FORMER_TOU_NO_NAME.AutoSize = true;
            this.lblCARD_INFO_COPY_LBL_FORMER_TOU_NO_NAME.Location = new System.Drawing.Point(16, 27);
            this.lblCARD_INFO_COPY_LBL_FORMER_TOU_NO_NAME.Name = "lblCARD_INFO_COPY_LBL_FORMER_TOU_NO_NAME";
            this.lblCARD_INFO_COPY_LBL_FORMER_TOU_NO_NAME.Size = new System.Drawing.Size(84, 15);
            this.lblCARD_INFO_COPY_LBL_FORMER_TOU_NO_NAME.TabIndex = 0;
            this.lblCARD_INFO_COPY_LBL_FORMER_TOU_NO_NAME.Text = "棟番号/棟名称";
            // 
            // lblCARD_INFO_COPY_LBL_ANNOTATION
            // 
            this.lblCARD_INFO_COPY_LBL_ANNOTATION.Location = new System.Drawing.Point(18, 73);
            this.lblCARD_INFO_COPY_LBL_ANNOTATION.Name = "lblCARD_INFO_COPY_LBL_ANNOTATION";
            this.lblCARD_INFO_COPY_LBL_ANNOTATION.Size = new System.Drawing.Size(477, 48);
            this.lblCARD_INFO_COPY_LBL_ANNOTATION.TabIndex = 1;
            this.lblCARD_INFO_COPY_LBL_ANNOTATION.Text = "「出力端子仕様」の機能選択が「解錠・キー入力連動」になっていないコピー先の端末は\r\nコピー元の設定値に関係なく、「解錠用カード設定」の接点出力に「しない」が設定されます。";
            // 
            // grpCARD_INFO_COPY_LBL_COPY_ITEM
            // 
            this.grpCARD_INFO_COPY_LBL_COPY_ITEM.Controls.Add(this.chkCARD_INFO_COPY_LBL_UNLOCK_MOTION);
            this.grpCARD_INFO_COPY_LBL_COPY_ITEM.Controls.Add(this.chkCARD_INFO_COPY_LBL_UNLOCK_SCHEDULE);
            this.grpCARD_INFO_COPY_LBL_COPY_ITEM.Controls.Add(this.chkCARD_INFO_COPY_LBL_CARD_UNLOCK_GROUP);
            this.grpCARD_INFO_COPY_LBL_COPY_ITEM.Location = new System.Drawing.Point(21, 266);
            this.grpCARD_INFO_COPY_LBL_COPY_ITEM.Name = "grpCARD_INFO_COPY_LBL_COPY_ITEM";
            this.grpCARD_INFO_COPY_LBL_COPY_ITEM.Size = new System.Drawing.Size(479, 93);
            this.grpCARD_INFO_COPY_LBL_COPY_ITEM.TabIndex = 3;
            this.grpCARD_INFO_COPY_LBL_COPY_ITEM.TabStop = false;
            this.grpCARD_INFO_COPY_LBL_COPY_ITEM.Text = "コピーする項目を選択してください。";
            // 
            // chkCARD_INFO_COPY_LBL_UNLOCK_MOTION
            // 
            this.chkCARD_INFO_COPY_LBL_UNLOCK_MOTION.AutoSize = true;
            this.chkCARD_INFO_COPY_LBL_UNLOCK_MOTION.Location = new System.Drawing.Point(282, 61);
            this.chkCARD_INFO_COPY_LBL_UNLOCK_MOTION.Name = "chkCARD_INFO_COPY_LBL_UNLOCK_MOTION";
            this.chkCARD_INFO_COPY_LBL_UNLOCK_MOTION.Size = new System.Drawing.Size(74, 19);
            this.chkCARD_INFO_COPY_LBL_UNLOCK_MOTION.TabIndex = 2;
            this.chkCARD_INFO_COPY_LBL_UNLOCK_MOTION.Text = "解錠動作";
            this.chkCARD_INFO_COPY_LBL_UNLOCK_MOTION.UseVisualStyleBackColor = true;
            // 
            // chkCARD_INFO_COPY_LBL_UNLOCK_SCHEDULE
            // 
            this.chkCARD_INFO_COPY_LBL_UNLOCK_SCHEDULE.AutoSize = true;
            this.chkCARD_INFO_COPY_LBL_UNLOCK_SCHEDULE.Location = new System.Drawing.Point(17, 61);
            this.chkCARD_INFO_COPY_LBL_UNLOCK_SCHEDULE.Name = "chkCARD_INFO_COPY_LBL_UNLOCK_SCHEDULE";
            this.chkCARD_INFO_COPY_LBL_UNLOCK_SCHEDULE.Size = new System.Drawing.Size(106, 19);
            this.chkCARD_INFO_COPY_LBL_UNLOCK_SCHEDULE.TabIndex = 1;
            this.chkCARD_INFO_COPY_LBL_UNLOCK_SCHEDULE.Text = "解錠スケジュール";
            this.chkCARD_INFO_COPY_LBL_UNLOCK_SCHEDULE.UseVisualStyleBackColor = true;
            this.chkCARD_INFO_COPY_LBL_UNLOCK_SCHEDULE.CheckedChanged += new System.EventHandler(this.chkCARD_INFO_COPY_LBL_UNLOCK_SCHEDULE_CheckedChanged);
            // 
            // chkCARD_INFO_COPY_LBL_CARD_UNLOCK_GROUP
            // 
            this.chkCARD_INFO_COPY_LBL_CARD_UNLOCK_GROUP.AutoSize = true;
            this.chkCARD_INFO_COPY_LBL_CARD_UNLOCK_GROUP.Location = new System.Drawing.Point(17, 28);
            this.chkCARD_INFO_COPY_LBL_CARD_UNLOCK_GROUP.Name = "chkCARD_INFO_COPY_LBL_CARD_UNLOCK_GROUP";
            this.chkCARD_INFO_COPY_LBL_CARD_UNLOCK_GROUP.Size = new System.Drawing.Size(148, 19);
            this.chkCARD_INFO_COPY_LBL_CARD_UNLOCK_GROUP.TabIndex = 0;
            this.chkCARD_INFO_COPY_LBL_CARD_UNLOCK_GROUP.Text = "カード解錠・カードグループ";
            this.chkCARD_INFO_COPY_LBL_CARD_UNLOCK_GROUP.UseVisualStyleBackColor = true;
            // 
            // grpCARD_INFO_COPY_LBL_DESTINATION_TERM
            // 
            this.grpCARD_INFO_COPY_LBL_DESTINATION_TERM.Controls.Add(this.txtCARD_INFO_COPY_LBL_DESTINATION_TERM_SELECT);
            this.grpCARD_INFO_COPY_LBL_DESTINATION_TERM.Controls.Add(this.btnDlgCommonBtnSelect);
            this.grpCARD_INFO_COPY_LBL_DESTINATION_TERM.Location = new System.Drawing.Point(21, 370);
            this.grpCARD_INFO_COPY_LBL_DESTINATION_TERM.Name = "grpCARD_INFO_COPY_LBL_DESTINATION_TERM";
            this.grpCARD_INFO_COPY_LBL_DESTINATION_TERM.Size = new System.Drawing.Size(479, 69);
            this.grpCARD_INFO_COPY_LBL_DESTINATION_TERM.TabIndex = 4;
            this.grpCARD_INFO_COPY_LBL_DESTINATION_TERM.TabStop = false;
            this.grpCARD_INFO_COPY_LBL_DESTINATION_TERM.Text = "コピー先の端末";
            // 
            // txtCARD_INFO_COPY_LBL_DESTINATION_TERM_SELECT
            // 
            this.txtCARD_INFO_COPY_LBL_DESTINATION_TERM_SELECT.InputMask = "";
            this.txtCARD_INFO_COPY_LBL_DESTINATION_TERM_SELECT.KeyName = "CARD_INFO_COPY_LBL_DESTINATION_TERM_SELECT";
            this.txtCARD_INFO_COPY_LBL_DESTINATION_TERM_SELECT.Language = null;
            this.txtCARD_INFO_COPY_LBL_DESTINATION_TERM_SELECT.Location = new System.Drawing.Point(125, 30);
            this.txtCARD_INFO_COPY_LBL_DESTINATION_TERM_SELECT.Name = "txtCARD_INFO_COPY_LBL_DESTINATION_TERM_SELECT";
            this.txtCARD_INFO_COPY_LBL_DESTINATION_TERM_SELECT.ReadOnly = true;
            this.txtCARD_INFO_COPY_LBL_DESTINATION_TERM_SELECT.Size = new System.Drawing.Size(125, 23);
            this.txtCARD_INFO_COPY_LBL_DESTINATION_TERM_SELECT.TabIndex = 1;
            // 
            // btnDlgCommonBtnSelect
            // 
            this.btnDlgCommonBtnSelect.Location = new System.Drawing.Point(11, 29);
            this.btnDlgCommonBtnSelect.Name = "btnDlgCommonBtnSelect";
            this.btnDlgCommonBtnSelect.Size = new System.Drawing.Size(114, 25);
            this.btnDlgCommonBtnSelect.TabIndex = 0;
            this.btnDlgCommonBtnSelect.Text = "選択";
            this.btnDlgCommonBtnSelect.UseVisualStyleBackColor = true;
            this.btnDlgCommonBtnSelect.Click += new System.EventHandler(this.btnDlgCommonBtnSelect_Click);
            // 
            // CardInfoCopy
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.LightYellow;
            this.ClientSize = new System.Drawing.Size(515, 494);
            this.Controls.Add(this.grpCARD_INFO_COPY_LBL_DESTINATION_TERM);
            this.Controls.Add(this.grpCARD_INFO_COPY_LBL_COPY_ITEM);
            this.Controls.Add(this.lblCARD_INFO_COPY_LBL_ANNOTATION);
            this.Controls.Add(this.grpCARD_INFO_COPY_LBL_FORMER_TERM);
            this.Controls.Add(this.btnDLG_CMN_BTN_EXE);
            this.Controls.Add(this.btnDlgCommonBtnCancel);
            this.Controls.Add(this.lblCARD_INFO_COPY_LBL_DISPLAY_TITLE);
            this.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "CardInfoCopy";
            this.Text = "CardInfoCopy";
            this.grpCARD_INFO_COPY_LBL_FORMER_TERM.ResumeLayout(false);
            this.grpCARD_INFO_COPY_LBL_FORMER_TERM.PerformLayout();
            this.grpCARD_INFO_COPY_LBL_COPY_ITEM.ResumeLayout(false);
            this.grpCARD_INFO_COPY_LBL_COPY_ITEM.PerformLayout();
            this.grpCARD_INFO_COPY_LBL_DESTINATION_TERM.ResumeLayout(false);
            this.grpCARD_INFO_COPY_LBL_DESTINATION_TERM.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
