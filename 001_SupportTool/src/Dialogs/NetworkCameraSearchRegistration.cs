using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Windows.Forms;

using QuaviLin.Controls;
using SupportTool.Commons;

namespace SupportTool.Dialogs
{
    /// <summary>
    /// ネットワークカメラ登録ダイアログ。入力したカメラ（IPアドレスまたはホスト名、ID、パスワード）を一覧に加え、選択したものを登録対象として返す
    /// </summary>
    public class NetworkCameraSearchRegistration : GridSelectDialog
    {
        private const string COL_SELECT = "CONS_SELECT";
        private readonly TextBox txtIp = new TextBox { Width = 180 };
        private readonly TextBox txtId = new TextBox { Width = 100 };
        private readonly TextBox txtPassword = new TextBox { Width = 100, UseSystemPasswordChar = true };

        /// <summary>登録先ごとのプロファイル一覧（呼び出し元から受け取り、そのまま返す）</summary>
        public Dictionary<string, List<string>> ProfileList { get; set; }
        /// <summary>登録先ごとの内部プロファイル一覧（呼び出し元から受け取り、そのまま返す）</summary>
        public Dictionary<string, Dictionary<string, List<string>>> InternalProfileList { get; set; }
        /// <summary>追加するカメラ（要素0:名前, 1:IPアドレスまたはホスト名, 2:ID, 3:パスワード）</summary>
        public List<List<string>> AddCameraList { get; } = new List<List<string>>();
        /// <summary>追加するカメラのうちホスト名で指定したもの</summary>
        public List<string> HostNameList { get; } = new List<string>();

        public NetworkCameraSearchRegistration()
            : base(SSConstLanguage.LanguageData.CamAddLblDisplayTitle, SSConstLanguage.LanguageData.CamAddLblText_1, 640, 480)
        {
            InitCols((COL_SELECT, SSConstLanguage.LanguageData.DlgCmnSelect, 50), ("NAME", SSConstLanguage.LanguageData.DlgGridNwCamName, 160),
                ("IP", SSConstLanguage.LanguageData.DlgGridIpAddress, 180), ("ID", SSConstLanguage.LanguageData.DlgGridId, 100), ("PASSWORD", SSConstLanguage.LanguageData.DlgGridPassword, 100));
            CheckCol(COL_SELECT);
            gdList.Cols["NAME"].AllowEditing = true;
            AddInput(SSConstLanguage.LanguageData.CamAddLblIPAddress, txtIp);
            AddInput(SSConstLanguage.LanguageData.CamAddLblID, txtId);
            AddInput(SSConstLanguage.LanguageData.CamAddLblPassword, txtPassword);
            var btnAdd = AddInput(string.Empty, new IxButton { Text = SSConstLanguage.LanguageData.DlgCommonBtnRegister, Size = new System.Drawing.Size(95, 28) });
            btnAdd.Click += (s, e) => _Exec(_AddCamera);
        }

        /// <summary>入力したカメラを一覧に加える（同じ宛先は1件）</summary>
        private void _AddCamera()
        {
            string strIp = txtIp.Text.Trim();
            if (string.IsNullOrEmpty(strIp) || string.IsNullOrEmpty(txtId.Text))
            {
                SSCommon.MessageWarning(MessageCommon.MsgWarNwCamRegNoInput);
                return;
            }
            for (int r = gdList.Rows.Fixed; r < gdList.Rows.Count; r++)
            {
                if (GetText(r, "IP") == strIp)
                {
                    return;
                }
            }
            AddRow(true, strIp, strIp, txtId.Text, txtPassword.Text);
        }

        protected override bool Apply()
        {
            AddCameraList.Clear();
            HostNameList.Clear();
            for (int r = gdList.Rows.Fixed; r < gdList.Rows.Count; r++)
            {
                if (IsChecked(r, COL_SELECT))
                {
                    AddCameraList.Add(new List<string> { GetText(r, "NAME"), GetText(r, "IP"), GetText(r, "ID"), GetText(r, "PASSWORD") });
                    if (!IPAddress.TryParse(GetText(r, "IP"), out _))
                    {
                        HostNameList.Add(GetText(r, "IP"));
                    }
                }
            }
            if (!AddCameraList.Any())
            {
                SSCommon.MessageWarning(MessageCommon.MsgWarNWCamRegNotSelectNWCam);
                return false;
            }
            return true;
        }
    }
}
