/*
 * A dialog for composing a notification. Its controls are built and laid out in code, and it can
 * be pre-filled from a stored notification and its destination history. The destination button
 * lets NotificationDestinationSelect replace the room list and send kind, and the image button
 * loads a file into memory. Register checks the subject and destinations, then in one transaction
 * inserts the notification, one header per room and one detail per non-mobile terminal. On success
 * it exposes the new ID and closes with OK. Failures are logged and shown, and the dialog stays
 * open.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DravoDex.Net.Application;
using DravoDex.Net.System.Data.Common;
using QuaviLin.Commons;
using QuaviLin.Controls;
using QuaviLin.Entities.Setting;
using SupportTool.Commons;
using SupportTool.ConfigFiles;
using SupportTool.Controls;
using SupportTool.Forms;
using SupportTool.Ixg.Controls;
using SupportTool.Sql;
using static QuaviLin.IxgConsts;

namespace SupportTool.Ixg.Dialogs
{
    /// <summary>
    /// お知らせ作成（宛先・件名・本文・画像を登録し、送信履歴詳細で送信する）
    /// </summary>
    public class NotificationSend : DialogDisplay
    {
        private readonly BaseComboBoxNoEdit cmbSEND_MESSAGE_LANGUAGE_KBN = new BaseComboBoxNoEdit { DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly Label lblSEND_MESSAGE_LANGUAGE_KBN = new Label(), lblSEND_MESSAGE_SUBJECT = new Label(), lblSEND_MESSAGE_TEXT = new Label(), lblSEND_MESSAGE_LBL_IMAGE = new Label(), lblDESTINATION_SELECT_LBL_DISPLAY_TITLE = new Label();
        private readonly TextBox txtSEND_MESSAGE_SUBJECT = new TextBox(), txtSEND_MESSAGE_TEXTBOX_TEXT = new TextBox { Multiline = true, ScrollBars = ScrollBars.Vertical, Height = 120 };
        private readonly TextBox txtSEND_MESSAGE_LBL_TEXTBOX_IMAGE = new TextBox { ReadOnly = true }, txtDestination = new TextBox { ReadOnly = true };
        private readonly IxButton btnDlgCommonBtnSelect = new IxButton(), btnDESTINATION_SELECT = new IxButton(), btnDlgCommonBtnRegister = new IxButton(), btnDlgCommonBtnCancel = new IxButton();

        /// <summary>
        /// Holds the rooms and their sendable terminals. It stays empty until chosen or pre-filled,
        /// and registration refuses to run while it is empty.
        /// </summary>
        private List<NotificationDestination> _destinationList = new List<NotificationDestination>();
        /// <summary>
        /// Stays Room until a pre-fill or the selection dialog changes it. It decides which label
        /// the destination box shows.
        /// </summary>
        private ENotificationSendKindKbn _sendKindKbn = ENotificationSendKindKbn.Room;
        private byte[] _imageBin = new byte[0]; // no image chosen: empty, as the cloud send encodes it in Base64

        /// <summary>
        /// 登録したお知らせのID（未登録は 0）
        /// </summary>
        public int NewNotificationId { get; private set; }

        /// <summary>
        /// コンストラクタ（notification を渡すと、その内容と宛先で始める）
        /// </summary>
        public NotificationSend(T_NOTIFICATION notification, List<NotificationDestinationHistory> headerList, List<M_TERM> canSendTermList)
        {
            // A failure while building is logged and shown, and the dialog still opens with
            // whatever was built.
            try
            {
                // Each inner array is one visual row, laid out left to right.
                var rows = new Control[][]
                {
                    new Control[] { lblSEND_MESSAGE_LANGUAGE_KBN, cmbSEND_MESSAGE_LANGUAGE_KBN },
                    new Control[] { lblDESTINATION_SELECT_LBL_DISPLAY_TITLE, txtDestination, btnDESTINATION_SELECT },
                    new Control[] { lblSEND_MESSAGE_SUBJECT, txtSEND_MESSAGE_SUBJECT },
                    new Control[] { lblSEND_MESSAGE_TEXT, txtSEND_MESSAGE_TEXTBOX_TEXT },
                    new Control[] { lblSEND_MESSAGE_LBL_IMAGE, txtSEND_MESSAGE_LBL_TEXTBOX_IMAGE, btnDlgCommonBtnSelect },
                    new Control[] { btnDlgCommonBtnRegister, btnDlgCommonBtnCancel },
                };
                var top = 15;
                foreach (var row in rows)
                {
                    var left = 15;
                    foreach (var control in row)
                    {
                        // Each control's Name is set to its field name before FontInit and
                        // InitializeControlsLabel run below.
                        control.Name = _NameOf(control);
                        // Labels are 150 pixels wide, text boxes 420, and every other control 100.
                        // Each control keeps its own height.
                        control.SetBounds(left, top, control is Label ? 150 : control is TextBox ? 420 : 100, control.Height);
                        // The next control starts 5 pixels right of this one.
                        left = control.Right + 5;
                        Controls.Add(control);
                    }
                    // The next row starts 10 pixels below this row's lowest bottom. For example, a
                    // row at top 15 whose tallest control is 20 high puts the next row at 45.
                    top = row.Max(x => x.Bottom) + 10;
                }
                ClientSize = new Size(720, top + 5);
                this.FontInit();
                this.InitializeControlsLabel();
                Text = SSConstLanguage.LanguageData.CmnMainCaption + " - [" + SSConstLanguage.LanguageData.Get("SEND_MESSAGE_LBL_DISPLAY_TITLE") + "]";
                // Item keys are parsed as integers so that SelectedValue matches the integer
                // LANGUAGE_KBN. A non-numeric key throws and lands in the catch.
                cmbSEND_MESSAGE_LANGUAGE_KBN.SetItems(ComboBoxItems.Get("CMB_NOTIFICATION_LANGUAGE_KBN").ToDictionary(x => int.Parse(x.Key), y => y.Value));
                // Preselects the first language when any exist. An empty list gets -1, meaning no
                // selection.
                cmbSEND_MESSAGE_LANGUAGE_KBN.SelectedIndex = cmbSEND_MESSAGE_LANGUAGE_KBN.Items.Count > 0 ? 0 : -1;

                if (notification != null)
                {
                    cmbSEND_MESSAGE_LANGUAGE_KBN.SelectedValue = notification.LANGUAGE_KBN;
                    txtSEND_MESSAGE_SUBJECT.Text = notification.SUBJECT;
                    txtSEND_MESSAGE_TEXTBOX_TEXT.Text = notification.TEXT;
                    txtSEND_MESSAGE_LBL_TEXTBOX_IMAGE.Text = notification.IMAGE_FILE_NAME;
                    // Reuses the stored image bytes, so registering without choosing a new image
                    // keeps the old one.
                    _imageBin = notification.IMAGE_BIN;
                    _sendKindKbn = (ENotificationSendKindKbn)notification.SEND_KIND_KBN;
                    // Rebuilds the destinations from the history rooms, each with only the
                    // sendable terminals whose ROOM_ID matches that room.
                    _destinationList = headerList.Select(x => new NotificationDestination(x.Header.ROOM_ID, canSendTermList.Where(y => y.ROOM_ID == x.Header.ROOM_ID).ToList())).ToList();
                }
                // Runs whether or not a pre-fill happened, so the box shows the starting count or
                // stays empty.
                _DestinationTextSet();

                btnDESTINATION_SELECT.Click += _OnDestinationSelectClick;
                btnDlgCommonBtnSelect.Click += _OnImageSelectClick;
                btnDlgCommonBtnRegister.Click += _OnRegisterClick;
                btnDlgCommonBtnCancel.Click += (s, e) => Close();
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex, ex.Message);
                SSCommon.MessageError(ex.Message);
            }
        }

        /// <summary>フィールド名をコントロール名にする</summary>
        private string _NameOf(Control control)
        {
            // Finds the non-public instance field that holds this exact control object. First
            // throws when no field does, so every control placed in the rows must be a field.
            return GetType().GetFields(System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).First(x => x.GetValue(this) == control).Name;
        }

        private void _DestinationTextSet()
        {
            // Shows the building or room label with the count; for example, three rooms of kind
            // Room give the room label followed by " (3)". An empty list clears the box.
            txtDestination.Text = _destinationList.Any()
                ? SSConstLanguage.LanguageData.Get(_sendKindKbn == ENotificationSendKindKbn.Tou ? "NOTIFICATION_MANAGEMENT_BUILDING" : "NOTIFICATION_MANAGEMENT_ROOM") + " (" + _destinationList.Count + ")"
                : string.Empty;
        }

        private void _OnDestinationSelectClick(object sender, EventArgs e)
        {
            // The read connection is closed in finally, whether the dialog ends in OK, cancel or
            // an error.
            var sqlConn = SQLCommon.ROpenDataBese();
            try
            {
                using (var dialog = new NotificationDestinationSelect(sqlConn, _destinationList, _sendKindKbn))
                {
                    // Only OK replaces the list and kind; cancelling keeps the previous choice.
                    if (dialog.ShowDialog(this) == DialogResult.OK)
                    {
                        _destinationList = dialog.SelectedRoomList;
                        _sendKindKbn = dialog.SendKindKbn;
                        _DestinationTextSet();
                    }
                }
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex, ex.Message);
                SSCommon.MessageError(ex.Message);
            }
            finally
            {
                SQLCommon.CloseDataBese(ref sqlConn);
            }
        }

        private void _OnImageSelectClick(object sender, EventArgs e)
        {
            // Offers only PNG and JPEG extensions.
            using (var dialog = new OpenFileDialog { Filter = "Image|*.png;*.jpg;*.jpeg" })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    // Reads the whole file into memory. The box shows only the file name, which is
                    // saved as IMAGE_FILE_NAME on register.
                    _imageBin = File.ReadAllBytes(dialog.FileName);
                    txtSEND_MESSAGE_LBL_TEXTBOX_IMAGE.Text = Path.GetFileName(dialog.FileName);
                }
            }
        }

        /// <summary>
        /// 入力チェックのあと、お知らせと宛先（部屋・端末）を登録する
        /// </summary>
        private void _OnRegisterClick(object sender, EventArgs e)
        {
            // A whitespace-only subject counts as empty. The warning names the subject label and
            // focus moves to the box.
            if (string.IsNullOrWhiteSpace(txtSEND_MESSAGE_SUBJECT.Text))
            {
                SSCommon.MessageWarning(string.Format(SSConstLanguage.LanguageData.Get("MSG_COM_ERR_INPUT"), lblSEND_MESSAGE_SUBJECT.Text));
                txtSEND_MESSAGE_SUBJECT.Focus();
                return;
            }
            // At least one room is required before anything is written.
            if (!_destinationList.Any())
            {
                SSCommon.MessageWarning(SSConstLanguage.LanguageData.Get("MSG_ERR_NO_DESTINATION_SELECT"));
                btnDESTINATION_SELECT.Focus();
                return;
            }

            // The connection is closed in finally on every path, including failure.
            var sqlConn = SQLCommon.OpenDataBese(true);
            try
            {
                // Every insert runs inside this one transaction callback.
                SQLCommon.Transaction(sqlConn, (conn, trans) =>
                {
                    // LANGUAGE_KBN is 0 when nothing is selected. SEND_DATETIME is local time in
                    // the 14-digit pattern that NotificationCommon uses.
                    var notification = new T_NOTIFICATION
                    {
                        SEND_KIND_KBN = (int)_sendKindKbn,
                        LANGUAGE_KBN = Convert.ToInt32(cmbSEND_MESSAGE_LANGUAGE_KBN.SelectedValue ?? 0),
                        SEND_DATETIME = DateTime.Now.ToString("yyyyMMddHHmmss"),
                        SUBJECT = txtSEND_MESSAGE_SUBJECT.Text,
                        TEXT = txtSEND_MESSAGE_TEXTBOX_TEXT.Text,
                        IMAGE_FILE_NAME = txtSEND_MESSAGE_LBL_TEXTBOX_IMAGE.Text,
                        IMAGE_BIN = _imageBin,
                    };
                    notification.Insert(conn);
                    // The new ID is read back right after the insert because every header row
                    // needs it.
                    notification.NOTIFICATION_ID = (int)notification.InsertedSerialNoGet(conn);

                    // Loads all terminals once. The mobile flag checks this full table, not just
                    // the terminals held in the destination.
                    var termList = NorveviaDbEntityLight.SelectFetchToNewInstances<M_TERM>(conn);
                    foreach (var destination in _destinationList)
                    {
                        // MOBILE_KBN is Yes when any terminal in the room is a mobile-app kind.
                        var header = new T_DESTINATION_HEADER
                        {
                            NOTIFICATION_ID = notification.NOTIFICATION_ID,
                            ROOM_ID = destination.Room.ROOM_ID,
                            MOBILE_KBN = termList.Any(x => x.ROOM_ID == destination.Room.ROOM_ID && Device.IsMobileApp((EDeviceKbn)x.TERM_KBN)) ? (int)ENotificationMobileKbn.Yes : (int)ENotificationMobileKbn.No,
                        };
                        header.Insert(conn);
                        // The header ID is read back before any detail row is inserted, because
                        // the details reference it.
                        header.DESTINATION_HEADER_ID = header.InsertedSerialNoGet(conn);
                        // Mobile-app terminals get no detail row; their state lives in the
                        // header's mobile columns.
                        foreach (var term in destination.Data.Where(x => !Device.IsMobileApp((EDeviceKbn)x.TERM_KBN)))
                        {
                            new T_DESTINATION_DETAILS { DESTINATION_HEADER_ID = header.DESTINATION_HEADER_ID, TERM_ID = term.TERM_ID, TERM_NO_CD = term.TERM_NO_CD }.Insert(conn);
                        }
                    }
                    // NewNotificationId is set only after the commit succeeds.
                    trans.Commit();
                    NewNotificationId = notification.NOTIFICATION_ID;
                });
                // Reached only when the transaction call returns without throwing.
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex, ex.Message);
                // On failure a general update error is shown and the dialog stays open so the user
                // can try again.
                SSCommon.MessageError(MessageCommon.MsgErrUpdate);
            }
            finally
            {
                SQLCommon.CloseDataBese(ref sqlConn);
            }
        }
    }
}
