/*
 * Shows one notification history entry as a grid with one row per destination terminal, plus an
 * extra row for a mobile destination when the entry has one. Each row holds a send status icon,
 * the read time, a delete icon and a coloured result message. The constructor runs a fixed
 * sequence: designer init, then captions and legend icons, then grid columns, then rows, then
 * SetupComplete, then the close handler. All grid work sits inside BeginUpdate/EndUpdate, and any
 * exception is logged and shown to the user. When the dialog is shown, focus goes to the title
 * label.
 */
namespace SupportTool.Ixg.Dialogs
{
	using ConfigFiles = SupportTool.ConfigFiles;
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using static QuaviLin.IxgConsts;
	using QuaviLin.Util;
	using SupportTool.Commons;
	using static SupportTool.Commons.SSConstLanguage;
	using SupportTool.Forms;
	using SupportTool.Ixg.Controls;

	public partial class NotificationStatusDetails : DialogDisplay
	{
		//HeaderLabel入力値のためのConst値
		const string SEND_SITUATION_LBL_DISPLAY_TITLE = "SEND_SITUATION_LBL_DISPLAY_TITLE";

		/// <summary>
		/// Prefix put before each localized legend text, so a text "X" is displayed as ": X".
		/// </summary>
		private const string _CONNECT_TEXT = ": ";
		
		/// <summary>
		/// Declaration order is the grid column order. The names are passed to RowsColsSetup, and
		/// each cell write casts a member to int to get its column index.
		/// </summary>
		enum _EField
		{
			SEND_SITUATION_TOU_NO_CD,
			SEND_SITUATION_ROOM_NO_CD,
			SEND_SITUATION_TERM_NO,
			SEND_SITUATION_TERM_NM,
			SEND_SITUATION_IMAGE_SEND_SITUATION,
			SEND_SITUATION_READ_DATETIME,
			SEND_SITUATION_IMAGE_DELETE_STATUS,
			SEND_SITUATION_STATUS,
		}

		/// <summary>
		/// Assigned in the constructor and then read by _GridDataSetup for the detail list, the
		/// building and room codes, the header flags and the mobile status.
		/// </summary>
		private NotificationDestinationHistory _header = null;

		/// <summary>
		/// ｺﾝｽﾄﾗｸﾀ
		/// </summary>
		/// <param name="header"></param>
		public NotificationStatusDetails(NotificationDestinationHistory header)
		{
			// If any setup step throws, the error is logged and a message is shown, but
			// construction still completes.
			try
			{
				InitializeComponent();
				this.InitializeFontAndLabelText();

				// Must be set before _GridDataSetup, which reads it.
				this._header = header;
				// Paired with EndUpdate in the finally block, so redrawing resumes even when setup
				// throws.
				this.gdList.BeginUpdate();

				this._GridSetup(this.gdList);

				this._GridDataSetup();

				this.gdList.SetupComplete(null, null, null);

				this._EventSet();
			}
			catch(Exception exc)
			{
				DravoDex.Net.Application.AppCommon.Logger.Error(exc, exc.Message);
				SSCommon.MessageError(exc.Message);
			}
			finally
			{
				this.gdList.EndUpdate();
			}
		}

		#region 初期化処理
		/// <summary>
		/// 初期化処理
		/// </summary>
		private void InitializeFontAndLabelText()
		{
			this.FontInit();
			this.InitializeControlsLabel();
			// With a main caption "A" and a title text "B", the window caption becomes "A - [B]".
			this.Text = LanguageData.CmnMainCaption + " - [" + LanguageData.Get(SEND_SITUATION_LBL_DISPLAY_TITLE) + "]";

			//帳票送信状況アイコン
			imgSendCompIcon.Image = NotificationCommon.GetSendTotalStatusIcon(ENotificationSendStatusKbn.Completed);
			NOTIFICATION_LBL_STATUS_SEND_COMP.Text = _CONNECT_TEXT + LanguageData.Get("NOTIFICATION_LBL_STATUS_SEND_COMP");

			imgSendFailureIcon.Image = NotificationCommon.GetSendTotalStatusIcon(ENotificationSendStatusKbn.Fail);
			NOTIFICATION_LBL_STATUS_SEND_FAILURE.Text = _CONNECT_TEXT + LanguageData.Get("NOTIFICATION_LBL_STATUS_SEND_FAILURE");

			//削除アイコン
			imgDeleteIcon.Image = NotificationCommon.GetSendTotalStatusIcon(ENotificationSendStatusKbn.Completed);
			NOTIFICATION_LBL_STATUS_DELETE.Text = _CONNECT_TEXT + LanguageData.Get("NOTIFICATION_LBL_STATUS_DELETE");

			// Both legend panels start 8 pixels right of the wider status caption. For example,
			// Right edges of 254 and 266 give Left = 274. Because the captions are AutoSize, their
			// Right edges follow their current text.
			flowPnlSendStatus.Left = Math.Max(lblSEND_SITUATION_LBL_SEND_STATUS.Right, lblSEND_SITUATION_LBL_DELETE_STATUS.Right) + 8;
			flowPnlDeleteStatus.Left = flowPnlSendStatus.Left;
		}
		#endregion 初期化処理


		#region 一覧部初期設定

		/// <summary>
		/// 通知先端末一覧の初期設定
		/// </summary>
		/// <param name="grid"></param>
		private void _GridSetup(IxgC1FlexGrid grid)
		{
			//列定義
			grid.RowsColsSetup(Enum.GetNames(typeof(_EField)), 0, Enum.GetNames(typeof(_EField)));

			// The two icon columns centre their image and display no text.
			grid.Cols[(int)_EField.SEND_SITUATION_IMAGE_SEND_SITUATION].ImageAlign = C1.Win.C1FlexGrid.ImageAlignEnum.CenterCenter;
			grid.Cols[(int)_EField.SEND_SITUATION_IMAGE_DELETE_STATUS].ImageAlign = C1.Win.C1FlexGrid.ImageAlignEnum.CenterCenter;
			grid.Cols[(int)_EField.SEND_SITUATION_IMAGE_SEND_SITUATION].StyleNew.Display = C1.Win.C1FlexGrid.DisplayEnum.ImageOnly;
			grid.Cols[(int)_EField.SEND_SITUATION_IMAGE_DELETE_STATUS].StyleNew.Display = C1.Win.C1FlexGrid.DisplayEnum.ImageOnly;
		}

		/// <summary>
		/// 通知先端末一覧データ部設定
		/// </summary>
		private void _GridDataSetup()
		{
			// Adds one row per detail entry. The building and room codes come from the header, so
			// they repeat on every row.
			foreach (var wkData in this._header.DetailList)
			{
				var wkRow = this.gdList.Rows.Add();
				wkRow[(int)_EField.SEND_SITUATION_TOU_NO_CD] = this._header.TOU_NO_CD;
				wkRow[(int)_EField.SEND_SITUATION_ROOM_NO_CD] = this._header.ROOM_NO_CD;
				wkRow[(int)_EField.SEND_SITUATION_TERM_NO] = wkData.Detail.TERM_NO_CD;
				wkRow[(int)_EField.SEND_SITUATION_TERM_NM] = wkData.TERM_NM;

				//送信状況ステータス
				this.gdList.SetCellData(wkRow.Index, (int)_EField.SEND_SITUATION_IMAGE_SEND_SITUATION, NotificationCommon.SendStatusDic[(ENotificationSendKbn)wkData.Detail.SEND_KBN]);

				//既読月日
				var wkName = StringUtil.GetConvertStringDateFormat(wkData.Detail.READ_DATETIME, "yyyyMMddHHmmss", "g");
				// When the date conversion returns an empty result, the cell shows "-".
				wkRow[(int)_EField.SEND_SITUATION_READ_DATETIME] = string.IsNullOrEmpty(wkName) ? "-" : wkName;

				//削除ステータス
				if (wkData.Detail.DELETE_KBN == (int)ENotificationDeleteKbn.Complete)
				{
					// The delete icon is set only when DELETE_KBN equals Complete; otherwise the
					// cell stays empty.
					this.gdList.SetCellData(wkRow.Index, (int)_EField.SEND_SITUATION_IMAGE_DELETE_STATUS, NotificationCommon.DeleteStatusDic[(ENotificationDeleteKbn)wkData.Detail.DELETE_KBN]);
				}

				//結果
				wkRow[(int)_EField.SEND_SITUATION_STATUS] = NotificationCommon.GetResultStatusMessage(wkData.DetailsStatus);
				// The result text colour is set per cell, so each row can have its own colour.
				this.gdList.GetCellRange(wkRow.Index, (int)_EField.SEND_SITUATION_STATUS).StyleNew.ForeColor = NotificationCommon.GetResultStatusTextColor(wkData.DetailsStatus);
			}

			//携帯端末情報
			if (this._header.Header.MOBILE_KBN == (int)ENotificationMobileKbn.Yes)
			{
				// Appended after all terminal rows, and only when MOBILE_KBN equals Yes. Its
				// terminal number stays blank, and its name is the InitialName of the device type
				// keyed by the IxgAsp value as a string.
				var wkRow = this.gdList.Rows.Add();
				wkRow[(int)_EField.SEND_SITUATION_TOU_NO_CD] = this._header.TOU_NO_CD;
				wkRow[(int)_EField.SEND_SITUATION_ROOM_NO_CD] = this._header.ROOM_NO_CD;
				wkRow[(int)_EField.SEND_SITUATION_TERM_NM] = ConfigFiles.MainDataList.DeviceTypes[((int)EDeviceKbn.IxgAsp).ToString()].InitialName;

				//送信状況ステータス
				this.gdList.SetCellData(wkRow.Index, (int)_EField.SEND_SITUATION_IMAGE_SEND_SITUATION, NotificationCommon.SendStatusDic[(ENotificationSendKbn)this._header.Header.MOBILE_SEND_KBN]);

				//既読月日
				var wkMobileReadDateTimeName = StringUtil.GetConvertStringDateFormat(this._header.Header.MOBILE_READ_DATETIME, "yyyyMMddHHmmss", "g");
				wkRow[(int)_EField.SEND_SITUATION_READ_DATETIME] = string.IsNullOrEmpty(wkMobileReadDateTimeName) ? "-" : wkMobileReadDateTimeName;

				//削除ステータス
				if (this._header.Header.MOBILE_DELETE_KBN == (int)ENotificationDeleteKbn.Complete)
				{
					this.gdList.SetCellData(wkRow.Index, (int)_EField.SEND_SITUATION_IMAGE_DELETE_STATUS, NotificationCommon.DeleteStatusDic[(ENotificationDeleteKbn)this._header.Header.MOBILE_DELETE_KBN]);
				}

				//結果
				wkRow[(int)_EField.SEND_SITUATION_STATUS] = NotificationCommon.GetResultStatusMessage(this._header.MobileStatus);
				this.gdList.GetCellRange(wkRow.Index, (int)_EField.SEND_SITUATION_STATUS).StyleNew.ForeColor = NotificationCommon.GetResultStatusTextColor(this._header.MobileStatus);
			}
		}
		#endregion 一覧部初期設定


		#region イベント設定

		/// <summary>
		/// イベント設定
		/// </summary>
		private void _EventSet()
		{
			// Attached only after every earlier setup step has succeeded.
			this.btnDlgCommonBtnClose.Click += this.btnDlgCommonBtnClose_Click;
		}


		#endregion イベント設定

		#region イベント

		/// <summary>
		/// 画面表示
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void NotificationStatusDetails_Shown(object sender, EventArgs e)
		{
			//ヘッダーにフォーカスを当てる
			this.lblSEND_SITUATION_LBL_DISPLAY_TITLE.Focus();
		}
		#endregion　イベント

		#region クローズ
		/// <summary>
		/// An exception from Close is logged and shown to the user instead of being propagated.
		/// </summary>
		private void btnDlgCommonBtnClose_Click(object sender, EventArgs e)
		{
			try
			{
				this.Close();
			}
			catch (Exception exc)
			{
				DravoDex.Net.Application.AppCommon.Logger.Error(exc, exc.Message);
				SSCommon.MessageError(exc.Message);
			}
		}
		#endregion クローズ
	}
}
