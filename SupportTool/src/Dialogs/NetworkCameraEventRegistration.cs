/*
 * Lets the user pick a terminal that can edit network camera events and lists that terminal's
 * cameras from its stored settings. It then collects an event name for each checked camera. The
 * caller supplies the open connection used for every reload, and this class does not close it.
 * Apply fills SelTermNode and CameraEventList only when validation passes.
 */
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;
using System.Windows.Forms;

using QuaviLin.Commons;
using SupportTool.Commons;
using SupportTool.ConfigFiles;

namespace SupportTool.Dialogs
{
    /// <summary>
    /// ネットワークカメライベント登録ダイアログ。端末を選び、その端末のネットワークカメラごとにイベント名を入力して、選択したものを返す
    /// </summary>
    public class NetworkCameraEventRegistration : GridSelectDialog
    {
        private const string COL_SELECT = "CONS_SELECT";
        private readonly SQLiteConnection m_SqlConn;
        private readonly ComboBox cmbTerm = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 200 };

        /// <summary>選択した端末番号</summary>
        public string SelTermNode { get; private set; } = string.Empty;
        /// <summary>登録するイベント（要素0:カメラ番号, 1:カメラ名, 2:イベント）</summary>
        public List<List<string>> CameraEventList { get; } = new List<List<string>>();

        public NetworkCameraEventRegistration(SQLiteConnection SqlConn)
            : base(SSConstLanguage.LanguageData.CamEventLblDisplayTitle, SSConstLanguage.LanguageData.CamEventLblText_1, 600, 480)
        {
            m_SqlConn = SqlConn;
            InitCols((COL_SELECT, SSConstLanguage.LanguageData.DlgCmnSelect, 50), ("NO", SSConstLanguage.LanguageData.DlgGridNwCamNo, 80),
                ("NAME", SSConstLanguage.LanguageData.DlgGridNwCamName, 180), ("EVENT", SSConstLanguage.LanguageData.DlgGridEventInfo, 220));
            CheckCol(COL_SELECT);
            // Only the event column is typed into; number and name stay read-only.
            gdList.Cols["EVENT"].AllowEditing = true;
            AddInput(SSConstLanguage.LanguageData.CamEventLblTermList, cmbTerm);
            // ネットワークカメラのイベントを設定できる端末
            cmbTerm.Items.AddRange(MainDataList.TerminalBaseList.Where(x => Device.CanEditNetworkCameraEvents(MainDataList.DeviceTypes[SSCommon.TBDataListRead(x.Value, "BI_DEVICE_TYPE")].KeyName)).Select(x => (object)x.Key).ToArray());
            // The handler is attached before the initial selection below, so setting SelectedItem
            // loads the grid at once. With no eligible terminal, the grid stays empty.
            cmbTerm.SelectedIndexChanged += (s, e) => _Exec(_LoadCameras);
            if (cmbTerm.Items.Count > 0)
            {
                // Prefers the current global terminal number when it is eligible, otherwise the
                // first terminal in the list.
                cmbTerm.SelectedItem = cmbTerm.Items.Contains(SSCommon.g_TerminalNumber) ? SSCommon.g_TerminalNumber : cmbTerm.Items[0];
            }
        }

        /// <summary>選択した端末のカメラ一覧を出す</summary>
        private void _LoadCameras()
        {
            // Cutting back to the fixed row count drops the previous terminal's cameras but keeps
            // the header.
            gdList.Rows.Count = gdList.Rows.Fixed;
            TerminalDataList Setting = null;
            SSCommon.SettingDataInit(ref Setting);
            SSCommon.IsDBDataMinimumRead(m_SqlConn, SSCommon.TryParseString(cmbTerm.SelectedItem), ref Setting, "SI_OTHER_PRODUCT_BOOK");
            // Address-book entries whose first item is empty are skipped.
            foreach (var camera in Setting.NwCameraAddressBook.Values.Where(x => !string.IsNullOrEmpty(SSCommon.GetArrayItem(x, 0))))
            {
                AddRow(false, SSCommon.GetArrayItem(camera, 0), SSCommon.GetArrayItem(camera, 1), string.Empty);
            }
        }

        protected override bool Apply()
        {
            // Cleared first, so a rejected attempt never leaves earlier results behind.
            CameraEventList.Clear();
            var rows = Enumerable.Range(gdList.Rows.Fixed, gdList.Rows.Count - gdList.Rows.Fixed).Where(r => IsChecked(r, COL_SELECT)).ToList();
            if (rows.Count == 0)
            {
                SSCommon.MessageWarning(MessageCommon.MsgWarNWCamEventNotSelectNWCam);
                return false;
            }
            // Every checked row needs event text. Unchecked rows are ignored even if they have
            // some.
            if (rows.Any(r => string.IsNullOrEmpty(GetText(r, "EVENT"))))
            {
                SSCommon.MessageWarning(MessageCommon.MsgWarNWCamEventNotSelectEvent);
                return false;
            }
            SelTermNode = SSCommon.TryParseString(cmbTerm.SelectedItem);
            CameraEventList.AddRange(rows.Select(r => new List<string> { GetText(r, "NO"), GetText(r, "NAME"), GetText(r, "EVENT") }));
            return true;
        }
    }
}
