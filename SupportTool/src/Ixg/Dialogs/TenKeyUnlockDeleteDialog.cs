/*
 * A dialog that takes a building choice and a room number, then clears the cipher text of every
 * entry in the caller's list that belongs to that room and marks those entries as edited. The
 * constructor keeps the caller's list, fills the building combo box from SystemDataList.TouList
 * and wires the two buttons. Delete first runs _HasInputErr and stops on any warning. Otherwise it
 * changes the list's entries in place, so the caller sees the changes after DialogResult.OK.
 * Cancel returns DialogResult.No and leaves the list untouched.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Microsoft.VisualBasic.PowerPacks;
using SupportTool.Commons;
using SupportTool.Forms;
using SupportTool.Ixg.Controls;
using SupportTool.Ixg.ConfigFiles;
using SupportTool.Ixg.Displays;
using SupportTool.Controls;
using DravoDex.Net.Application;

namespace SupportTool.Ixg.Dialogs
{
    public class TenKeyUnlockDeleteDialog : SizableDialogDisplay
    {
        private IContainer components = null;

        private QuaviLin.Controls.IxButton btnDlgCommonBtnCancel;

        private QuaviLin.Controls.IxButton btnDlgCommonBtnDelete;

        public Label lblTENKEY_UNLOCK_DIALOG_TOU_NO;

        public Label lblTENKEY_UNLOCK_DIALOG_ROOM_NO;

        public Label lblTENKEY_UNLOCK_DELETE_DIALOG_SELECT_TERM;

        private BaseComboBoxNoEdit cmbTENKEY_UNLOCK_DIALOG_TOU_NO;

        private BaseTextBoxNoEdit txtTENKEY_UNLOCK_DIALOG_ROOM_NO;

        private RectangleShape rctTitle;

        private ShapeContainer shapeContainer1;

        private Label lblTENKEY_UNLOCK_DELETE_DIALOG_TITLE;

        /// <summary>
        /// Holds the same list object the caller passed in, so edits made here are visible to the
        /// caller; only _DataLoad sets it.
        /// </summary>
        public List<ListTenKeyUnlock.EditUnlockTenkey> _unlockTenkeyList { get; private set; }

        /// <summary>
        /// Any exception during setup is logged and reported as a load error, but the dialog is
        /// still created, possibly without its click handlers attached.
        /// </summary>
        public TenKeyUnlockDeleteDialog(List<ListTenKeyUnlock.EditUnlockTenkey> unlockTenkeyList)
        {
            try
            {
                InitializeComponent();
                InitializeFontAndLabelText();

                _DataLoad(unlockTenkeyList);


                // Keys are TOU_ID as strings and display values are TOU_NO_CD; a duplicate TOU_ID
                // makes ToDictionary throw, which ends in the catch below.
                cmbTENKEY_UNLOCK_DIALOG_TOU_NO.SetItems(SystemDataList.TouList.ToDictionary(x => x.TOU_ID.ToString(), x => x.TOU_NO_CD));
                // Starts with nothing selected, so SelectedValue stays null until the user picks a
                // building, which _HasInputErr reports as not selected.
                cmbTENKEY_UNLOCK_DIALOG_TOU_NO.SelectedIndex = -1;

                btnDlgCommonBtnDelete.Click += _OnDeleteButtonClick;
                btnDlgCommonBtnCancel.Click += _OnCancelButtonClick;
            }
            catch (Exception e)
            {
                AppCommon.Logger.Error<Exception>(e);
                SSCommon.MessageError(MessageCommon.MsgErrFileLoadFaile);
            }
        }

        /// <summary>
        /// フォント、ラベル名等の初期化を行います。
        /// </summary>
        private void InitializeFontAndLabelText()
        {
            SupportTool.Ixg.Controls.ControlExtensions.FontInit(this);
            SupportTool.Ixg.Controls.ControlExtensions.InitializeControlsLabel(this, new Control[]{
                                                                                });
            this.TitleSet(new string[] { SupportTool.Commons.SSConstLanguage.LanguageData.Get("TENKEY_UNLOCK_DELETE_DIALOG_TITLE") });
        }

        /// <summary>
        /// 初期値の読込を行います。
        /// </summary>
        private void _DataLoad(List<ListTenKeyUnlock.EditUnlockTenkey> unlockTenkeyList)
        {
            _unlockTenkeyList = unlockTenkeyList;
        }


        private void _OnCancelButtonClick(object sender, EventArgs e)
        {
            try
            {
                // No, rather than Cancel, is what the caller receives when nothing was deleted.
                this.DialogResult = DialogResult.No;
                this.Close();
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error<Exception>(ex);
                SSCommon.MessageError(SSConstLanguage.LanguageData.Get("MSG_COM_ERR_CANCEL"));
            }
        }

        private void _OnDeleteButtonClick(object sender, EventArgs e)
        {
            try
            {
                //入力チェック
                if (_HasInputErr()) { return; }

                object cmbtouIdVal = cmbTENKEY_UNLOCK_DIALOG_TOU_NO.SelectedValue;
                string txtRoomNoVal = txtTENKEY_UNLOCK_DIALOG_ROOM_NO.Text;

                // Same predicate as the third check in _HasInputErr; since that check passed, room
                // is not null here.
                var room = SystemDataList.RoomList.FirstOrDefault(x => x.TOU_ID.ToString() == cmbtouIdVal.ToString() && x.ROOM_NO_CD == txtRoomNoVal);

                // Every entry for the room is cleared, not just the first; for example, three
                // entries with the matching ROOM_ID all get an empty cipher text and IsEdit true.
                // ToList fixes the matches before they are changed.
                foreach (var s in _unlockTenkeyList.Where(x => x.UnlockTenkey.ROOM_ID == room.ROOM_ID).ToList())
                {
                    s.UnlockTenkey.ELOCK_KEY_CIPHER_TEXT = "";
                    s.IsEdit = true;
                }

                // OK tells the caller that the list now holds changed entries.
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error<Exception>(ex);
                SSCommon.MessageError(MessageCommon.MsgErrUpdate);
            }
        }

        /// <summary>
        /// Runs the checks in order and shows only the first failure as a warning; returns true
        /// when Delete must stop.
        /// </summary>
        private bool _HasInputErr()
        {
            var hasErr = false;
            string warMessage = "";

            object cmbtouIdVal = cmbTENKEY_UNLOCK_DIALOG_TOU_NO.SelectedValue;
            string txtRoomNoVal = txtTENKEY_UNLOCK_DIALOG_ROOM_NO.Text;

            if (cmbtouIdVal == null)
            {
                warMessage = SupportTool.Commons.SSConstLanguage.LanguageData.Get("MSG_WAR_TOU_NO_NOT_SELECT");
                hasErr = true;
            }
            else if (string.IsNullOrEmpty(txtRoomNoVal))
            {
                warMessage = SupportTool.Commons.SSConstLanguage.LanguageData.Get("MSG_WAR_ROOM_NO_NOT_INPUT");
                hasErr = true;
            }
            else if (SystemDataList.RoomList.FirstOrDefault(x => x.TOU_ID.ToString() == cmbtouIdVal.ToString() && x.ROOM_NO_CD == txtRoomNoVal) == null)
            {
                warMessage = SupportTool.Commons.SSConstLanguage.LanguageData.Get("MSG_WAR_ROOM_NO_UNREGIST");
                hasErr = true;
            }
            else if (_unlockTenkeyList.FirstOrDefault(x => x.UnlockTenkey.ROOM_ID == SystemDataList.RoomList.FirstOrDefault(y => y.TOU_ID.ToString() == cmbtouIdVal.ToString() && y.ROOM_NO_CD == txtRoomNoVal).ROOM_ID) == null)
            {
                warMessage = SupportTool.Commons.SSConstLanguage.LanguageData.Get("MSG_WAR_ROOM_NO_UNREGIST");
                hasErr = true;
            }

            if (hasErr)
            {
                SSCommon.MessageWarning(warMessage);
                return true;
            }

            return false;
        }

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // components is created in InitializeComponent; only managed disposal releases it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }



        #region コンポーネント デザイナーで生成されたコード

        /// <summary> 
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TenKeyUnlockDeleteDialog));
            this.btnDlgCommonBtnCancel = new QuaviLin.Controls.IxButton();
            this.btnDlgCommonBtnDelete = new QuaviLin.Controls.IxButton();
            this.lblTENKEY_UNLOCK_DIALOG_TOU_NO = new System.Windows.Forms.Label();
            this.lblTENKEY_UNLOCK_DIALOG_ROOM_NO = new System.Windows.Forms.Label();
            this.lblTENKEY_UNLOCK_DELETE_DIALOG_SELECT_TERM = new System.Windows.Forms.Label();
            this.cmbTENKEY_UNLOCK_DIALOG_TOU_NO = new SupportTool.Controls.BaseComboBoxNoEdit();
            this.txtTENKEY_UNLOCK_DIALOG_ROOM_NO = new SupportTool.Controls.BaseTextBoxNoEdit();
            this.rctTitle = new Microsoft.VisualBasic.PowerPacks.RectangleShape();
            this.shapeContainer1 = new Microsoft.VisualBasic.PowerPacks.ShapeContainer();
            this.lblTENKEY_UNLOCK_DELETE_DIALOG_TITLE = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btnDlgCommonBtnCancel
            // 
            this.btnDlgCommonBtnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDlgCommonBtnCancel.BackColor = System.Drawing.Color.Transparent;
            this.btnDlgCommonBtnCancel.Location = new System.Drawing.Point(244, 227);
            this.btnDlgCommonBtnCancel.Name = "btnDlgCommonBtnCancel";
            this.btnDlgCommonBtnCancel.Size = new System.Drawing.Size(97, 40);
            this.btnDlgCommonBtnCancel.TabIndex = 6;
            this.btnDlgCommonBtnCancel.Text = "btnDlgCommonBtnCancel";
            this.btnDlgCommonBtnCancel.UseVisualStyleBackColor = false;
            // 
            // btnDlgCommonBtnDelete
            // 
            this.btnDlgCommonBtnDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnDlgCommonBtnDelete.BackColor = System.Drawing.Color.Transparent;
            this.btnDlgCommonBtnDelete.Location = new System.Drawing.Point(16, 227);
            this.btnDlgCommonBtnDelete.Name = "btnDlgCommonBtnDelete";
            this.btnDlgCommonBtnDelete.Size = new System.Drawing.Size(97, 40);
            this.btnDlgCommonBtnDelete.TabIndex = 5;
            this.btnDlgCommonBtnDelete.Text = "btnDlgCommonBtnDelete";
            this.btnDlgCommonBtnDelete.UseVisualStyleBackColor = false;
            // 
            // lblTENKEY_UNLOCK_DIALOG_TOU_NO
            // 
            this.lblTENKEY_UNLOCK_DIALOG_TOU_NO.AutoSize = true;
            this.lblTENKEY_UNLOCK_DIALOG_TOU_NO.BackColor = System.Drawing.Color.LightYellow;
            this.lblTENKEY_UNLOCK_DIALOG_TOU_NO.Location = new System.Drawing.Point(17, 107);
            this.lblTENKEY_UNLOCK_DIALOG_TOU_NO.Name = "lblTENKEY_UNLOCK_DIALOG_TOU_NO";
            this.lblTENKEY_UNLOCK_DIALOG_TOU_NO.Size = new System.Drawing.Size(43, 15);
            this.lblTENKEY_UNLOCK_DIALOG_TOU_NO.TabIndex = 1;
            this.lblTENKEY_UNLOCK_DIALOG_TOU_NO.Text = "棟番号";
            this.lblTENKEY_UNLOCK_DIALOG_TOU_NO.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblTENKEY_UNLOCK_DIALOG_ROOM_NO
            // 
            this.lblTENKEY_UNLOCK_DIALOG_ROOM_NO.AutoSize = true;
            this.lblTENKEY_UNLOCK_DIALOG_ROOM_NO.BackColor = System.Drawing.Color.LightYellow;
            this.lblTENKEY_UNLOCK_DIALOG_ROOM_NO.Location = new System.Drawing.Point(17, 172);
            this.lblTENKEY_UNLOCK_DIALOG_ROOM_NO.Name = "lblTENKEY_UNLOCK_DIALOG_ROOM_NO";
            this.lblTENKEY_UNLOCK_DIALOG_ROOM_NO.Size = new System.Drawing.Size(55, 15);
            this.lblTENKEY_UNLOCK_DIALOG_ROOM_NO.TabIndex = 3;
            this.lblTENKEY_UNLOCK_DIALOG_ROOM_NO.Text = "部屋番号";
            this.lblTENKEY_UNLOCK_DIALOG_ROOM_NO.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblTENKEY_UNLOCK_DELETE_DIALOG_SELECT_TERM
            // 
            this.lblTENKEY_UNLOCK_DELETE_DIALOG_SELECT_TERM.AutoSize = true;
            this.lblTENKEY_UNLOCK_DELETE_DIALOG_SELECT_TERM.BackColor = System.Drawing.Color.LightYellow;
            this.lblTENKEY_UNLOCK_DELETE_DIALOG_SELECT_TERM.Location = new System.Drawing.Point(17, 77);
            this.lblTENKEY_UNLOCK_DELETE_DIALOG_SELECT_TERM.Name = "lblTENKEY_UNLOCK_DELETE_DIALOG_SELECT_TERM";
            this.lblTENKEY_UNLOCK_DELETE_DIALOG_SELECT_TERM.Size = new System.Drawing.Size(277, 15);
            this.lblTENKEY_UNLOCK_DELETE_DIALOG_SELECT_TERM.TabIndex = 0;
            this.lblTENKEY_UNLOCK_DELETE_DIALOG_SELECT_TERM.Text = "削除する解錠コードが割り付いた部屋を選択してください。";
            this.lblTENKEY_UNLOCK_DELETE_DIALOG_SELECT_TERM.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cmbTENKEY_UNLOCK_DIALOG_TOU_NO
            // 
            this.cmbTENKEY_UNLOCK_DIALOG_TOU_NO.BackColor = System.Drawing.Color.White;
            this.cmbTENKEY_UNLOCK_DIALOG_TOU_NO.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbTENKEY_UNLOCK_DIALOG_TOU_NO.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTENKEY_UNLOCK_DIALOG_TOU_NO.FormattingEnabled = true;
            this.cmbTENKEY_UNLOCK_DIALOG_TOU_NO.KeyName = "";
            this.cmbTENKEY_UNLOCK_DIALOG_TOU_NO.Location = new System.Drawing.Point(20, 125);
            this.cmbTENKEY_UNLOCK_DIALOG_TOU_NO.Name = "cmbTENKEY_UNLOCK_DIALOG_TOU_NO";
            this.cmbTENKEY_UNLOCK_DIALOG_TOU_NO.Size = new System.Drawing.Size(130, 24);
            this.cmbTENKEY_UNLOCK_DIALOG_TOU_NO.TabIndex = 2;
            // 
            // txtTENKEY_UNLOCK_DIALOG_ROOM_NO
            // 
            this.txtTENKEY_UNLOCK_DIALOG_ROOM_NO.InputMask = "";
            this.txtTENKEY_UNLOCK_DIALOG_ROOM_NO.KeyName = "";
            this.txtTENKEY_UNLOCK_DIALOG_ROOM_NO.Location = new System.Drawing.Point(20, 190);
            this.txtTENKEY_UNLOCK_DIALOG_ROOM_NO.Name = "txtTENKEY_UNLOCK_DIALOG_ROOM_NO";
            this.txtTENKEY_UNLOCK_DIALOG_ROOM_NO.Size = new System.Drawing.Size(130, 23);
            this.txtTENKEY_UNLOCK_DIALOG_ROOM_NO.TabIndex = 4;
            // 
            // rctTitle
            // 
            this.rctTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.rctTitle.BorderColor = System.Drawing.Color.DarkOrange;
            this.rctTitle.BorderWidth = 2;
            this.rctTitle.Location = new System.Drawing.Point(16, 16);
            this.rctTitle.Name = "rctTitle";
            this.rctTitle.Size = new System.Drawing.Size(323, 42);
            // 
            // shapeContainer1
            // 
            this.shapeContainer1.Location = new System.Drawing.Point(0, 0);
            this.shapeContainer1.Margin = new System.Windows.Forms.Padding(0);
            this.shapeContainer1.Name = "shapeContainer1";
            this.shapeContainer1.Shapes.AddRange(new Microsoft.VisualBasic.PowerPacks.Shape[] {
            this.rctTitle});
            this.shapeContainer1.Size = new System.Drawing.Size(354, 276);
            this.shapeContainer1.TabIndex = 7;
            this.shapeContainer1.TabStop = false;
            // 
            // lblTENKEY_UNLOCK_DELETE_DIALOG_TITLE
            // 
            this.lblTENKEY_UNLOCK_DELETE_DIALOG_TITLE.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTENKEY_UNLOCK_DELETE_DIALOG_TITLE.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblTENKEY_UNLOCK_DELETE_DIALOG_TITLE.Location = new System.Drawing.Point(17, 20);
            this.lblTENKEY_UNLOCK_DELETE_DIALOG_TITLE.Name = "lblTENKEY_UNLOCK_DELETE_DIALOG_TITLE";
            this.lblTENKEY_UNLOCK_DELETE_DIALOG_TITLE.Size = new System.Drawing.Size(321, 34);
            this.lblTENKEY_UNLOCK_DELETE_DIALOG_TITLE.TabIndex = 26;
            this.lblTENKEY_UNLOCK_DELETE_DIALOG_TITLE.Text = "解錠用暗証番号の削除";
            this.lblTENKEY_UNLOCK_DELETE_DIALOG_TITLE.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // TenKeyUnlockDeleteDialog
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.LightYellow;
            this.ClientSize = new System.Drawing.Size(354, 276);
            this.Controls.Add(this.lblTENKEY_UNLOCK_DELETE_DIALOG_TITLE);
            this.Controls.Add(this.txtTENKEY_UNLOCK_DIALOG_ROOM_NO);
            this.Controls.Add(this.cmbTENKEY_UNLOCK_DIALOG_TOU_NO);
            this.Controls.Add(this.lblTENKEY_UNLOCK_DELETE_DIALOG_SELECT_TERM);
            this.Controls.Add(this.lblTENKEY_UNLOCK_DIALOG_ROOM_NO);
            this.Controls.Add(this.lblTENKEY_UNLOCK_DIALOG_TOU_NO);
            this.Controls.Add(this.btnDlgCommonBtnCancel);
            this.Controls.Add(this.btnDlgCommonBtnDelete);
            this.Controls.Add(this.shapeContainer1);
            this.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "TenKeyUnlockDeleteDialog";
            this.Text = "TenKeyUnlockDeleteDialog";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
