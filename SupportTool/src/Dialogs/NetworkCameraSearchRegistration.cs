/*
 * Builds a list of network cameras from a WS-Discovery search or from typed entries. On OK it
 * queries each checked camera for its ONVIF media profiles and returns the cameras that answered.
 * _Search records each responder's service URL in m_ServiceUrl, keyed by host. Apply prefers that
 * URL over a default device-service URL. Results go into ProfileList and InternalProfileList,
 * which the caller may preload, and into AddCameraList and HostNameList, which Apply clears first.
 * Errors other than WebException in Apply reach _Exec, which shows them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using System.Xml;

using QuaviLin.Controls;
using SupportTool.Commons;
using SupportTool.ConfigFiles;

namespace SupportTool.Dialogs
{
    /// <summary>
    /// ネットワークカメラ登録ダイアログ。探索(WS-Discovery)で見つかったカメラか入力したカメラ（IPアドレスまたはホスト名、ID、パスワード）を一覧に加え、
    /// 選択したもののプロファイルをカメラから読んで(ONVIF GetProfiles)登録対象として返す
    /// </summary>
    public class NetworkCameraSearchRegistration : GridSelectDialog
    {
        private const string COL_SELECT = "CONS_SELECT";
        /// <summary>
        /// Namespace URIs for SOAP 1.2, WS-Addressing, WS-Discovery and the ONVIF media service.
        /// NS_WSS is the WS-Security prefix that _GetProfiles completes with schema file names.
        /// </summary>
        private const string NS_S = "http://www.w3.org/2003/05/soap-envelope", NS_A = "http://schemas.xmlsoap.org/ws/2004/08/addressing",
            NS_D = "http://schemas.xmlsoap.org/ws/2005/04/discovery", NS_TRT = "http://www.onvif.org/ver10/media/wsdl", NS_WSS = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-";
        // 探索で見つかったカメラのサービスURL(アドレス→URL)
        private readonly Dictionary<string, string> m_ServiceUrl = new Dictionary<string, string>();
        private readonly TextBox txtIp = new TextBox { Width = 180 };
        private readonly TextBox txtId = new TextBox { Width = 100 };
        private readonly TextBox txtPassword = new TextBox { Width = 100, UseSystemPasswordChar = true };

        /// <summary>登録先ごとのプロファイル一覧（呼び出し元から受け取り、追加するカメラのものを加えて返す）</summary>
        public Dictionary<string, List<string>> ProfileList { get; set; } = new Dictionary<string, List<string>>();
        /// <summary>登録先ごとの内部プロファイル一覧(宛先→デバイス区分キー→プロファイル)（呼び出し元から受け取り、追加するカメラのものを加えて返す）</summary>
        public Dictionary<string, Dictionary<string, List<string>>> InternalProfileList { get; set; } = new Dictionary<string, Dictionary<string, List<string>>>();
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
            // Name, ID and password can be edited per row before OK. The address column stays
            // read-only, because duplicate checks and m_ServiceUrl use it.
            gdList.Cols["NAME"].AllowEditing = gdList.Cols["ID"].AllowEditing = gdList.Cols["PASSWORD"].AllowEditing = true;
            AddInput(SSConstLanguage.LanguageData.CamAddLblIPAddress, txtIp);
            AddInput(SSConstLanguage.LanguageData.CamAddLblID, txtId);
            AddInput(SSConstLanguage.LanguageData.CamAddLblPassword, txtPassword);
            var btnAdd = AddInput(string.Empty, new IxButton { Text = SSConstLanguage.LanguageData.DlgCommonBtnRegister, Size = new System.Drawing.Size(95, 28) });
            btnAdd.Click += (s, e) => _Exec(_AddCamera);
            var btnSearch = AddInput(string.Empty, new IxButton { Text = SSConstLanguage.LanguageData.CamAddBtnSearchStart, Size = new System.Drawing.Size(95, 28) });
            btnSearch.Click += (s, e) => _Exec(_Search);
        }

        /// <summary>探索(WS-Discovery Probe)に3秒の間に答えたカメラ(名前, アドレス)を一覧に加える（同じ宛先は1件）</summary>
        private void _Search()
        {
            // The probe asks for NetworkVideoTransmitter devices, the type ONVIF cameras announce,
            // with a new message ID each time.
            byte[] probe = Encoding.UTF8.GetBytes($"<?xml version=\"1.0\" encoding=\"UTF-8\"?><s:Envelope xmlns:s=\"{NS_S}\" xmlns:a=\"{NS_A}\" xmlns:d=\"{NS_D}\" xmlns:dn=\"http://www.onvif.org/ver10/network/wsdl\">"
                + $"<s:Header><a:Action>{NS_D}/Probe</a:Action><a:MessageID>urn:uuid:{Guid.NewGuid()}</a:MessageID><a:To>urn:schemas-xmlsoap-org:ws:2005:04:discovery</a:To></s:Header>"
                + "<s:Body><d:Probe><d:Types>dn:NetworkVideoTransmitter</d:Types></d:Probe></s:Body></s:Envelope>");
            // Port 0 lets the system pick a free local port, which replies are sent back to.
            using (var udp = new UdpClient(0))
            {
                // Sends the probe to the standard WS-Discovery multicast group and port.
                udp.Send(probe, probe.Length, new IPEndPoint(IPAddress.Parse("239.255.255.250"), 3702));
                for (DateTime end = DateTime.Now.AddSeconds(3); DateTime.Now < end;)
                {
                    // The timeout shrinks to the time left in the three-second window. It is at
                    // least 1 ms, because a timeout of 0 would block without limit.
                    udp.Client.ReceiveTimeout = Math.Max(1, (int)(end - DateTime.Now).TotalMilliseconds);
                    IPEndPoint remote = null;
                    var doc = new XmlDocument();
                    try
                    {
                        doc.LoadXml(Encoding.UTF8.GetString(udp.Receive(ref remote)));
                    }
                    catch (SocketException)
                    {
                        // A receive timeout raises SocketException and ends the search; replies
                        // that are not valid XML are skipped.
                        break;
                    }
                    catch (XmlException)
                    {
                        continue;
                    }
                    // XAddrs may list several URLs separated by spaces; only the first is used.
                    string strUrl = doc.GetElementsByTagName("XAddrs", NS_D).Cast<XmlNode>().FirstOrDefault()?.InnerText.Split(' ')[0];
                    // The name is the percent-decoded rest of the first scope that starts with the
                    // ONVIF name prefix, whose length is 27 characters. Without such a scope, the
                    // row shows the host instead.
                    string strName = (doc.GetElementsByTagName("Scopes", NS_D).Cast<XmlNode>().FirstOrDefault()?.InnerText ?? string.Empty).Split(' ')
                        .Where(x => x.StartsWith("onvif://www.onvif.org/name/")).Select(x => Uri.UnescapeDataString(x.Substring(27))).FirstOrDefault();
                    // A reply is added only when its URL is absolute and its host is not already
                    // in the grid, so repeated replies give one row.
                    if (Uri.TryCreate(strUrl, UriKind.Absolute, out Uri uri) && !Enumerable.Range(gdList.Rows.Fixed, gdList.Rows.Count - gdList.Rows.Fixed).Any(r => GetText(r, "IP") == uri.Host))
                    {
                        m_ServiceUrl[uri.Host] = strUrl;
                        // The row takes the ID and password typed at search time and starts
                        // unchecked.
                        AddRow(false, strName ?? uri.Host, uri.Host, txtId.Text, txtPassword.Text);
                    }
                }
            }
        }

        /// <summary>カメラのプロファイル(トークン)を読む(ONVIF GetProfiles、ID/パスワードはダイジェストで送る)</summary>
        private static List<string> _GetProfiles(string strUrl, string strId, string strPassword)
        {
            // Builds a WS-Security UsernameToken password digest: Base64 of SHA-1 over the random
            // nonce, the UTC creation time and the password. The request carries the digest in
            // place of the password.
            byte[] nonce = new byte[16];
            new RNGCryptoServiceProvider().GetBytes(nonce);
            string strCreated = DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ssZ");
            string strDigest = Convert.ToBase64String(SHA1.Create().ComputeHash(nonce.Concat(Encoding.UTF8.GetBytes(strCreated + strPassword)).ToArray()));
            using (var client = new WebClient { Encoding = Encoding.UTF8 })
            {
                client.Headers[HttpRequestHeader.ContentType] = $"application/soap+xml; charset=utf-8; action=\"{NS_TRT}/GetProfiles\"";
                var doc = new XmlDocument();
                doc.LoadXml(client.UploadString(strUrl, $"<?xml version=\"1.0\" encoding=\"UTF-8\"?><s:Envelope xmlns:s=\"{NS_S}\" xmlns:trt=\"{NS_TRT}\" xmlns:wsse=\"{NS_WSS}wssecurity-secext-1.0.xsd\" "
                    + $"xmlns:wsu=\"{NS_WSS}wssecurity-utility-1.0.xsd\"><s:Header><wsse:Security><wsse:UsernameToken><wsse:Username>{SecurityElement.Escape(strId)}</wsse:Username>"
                    + $"<wsse:Password Type=\"{NS_WSS}username-token-profile-1.0#PasswordDigest\">{strDigest}</wsse:Password><wsse:Nonce EncodingType=\"{NS_WSS}soap-message-security-1.0#Base64Binary\">"
                    + $"{Convert.ToBase64String(nonce)}</wsse:Nonce><wsu:Created>{strCreated}</wsu:Created></wsse:UsernameToken></wsse:Security></s:Header><s:Body><trt:GetProfiles /></s:Body></s:Envelope>"));
                // Returns the token attribute of each media Profiles element. A non-success HTTP
                // reply surfaces as a WebException from UploadString.
                return doc.GetElementsByTagName("Profiles", NS_TRT).Cast<XmlElement>().Select(x => x.GetAttribute("token")).ToList();
            }
        }

        /// <summary>入力したカメラを一覧に加える（同じ宛先は1件）</summary>
        private void _AddCamera()
        {
            string strIp = txtIp.Text.Trim();
            // An address and an ID are required; the password may be empty.
            if (string.IsNullOrEmpty(strIp) || string.IsNullOrEmpty(txtId.Text))
            {
                SSCommon.MessageWarning(MessageCommon.MsgWarNwCamRegNoInput);
                return;
            }
            for (int r = gdList.Rows.Fixed; r < gdList.Rows.Count; r++)
            {
                // An address already in the grid is ignored without a message.
                if (GetText(r, "IP") == strIp)
                {
                    return;
                }
            }
            // Typed cameras start checked and use the address as their name.
            AddRow(true, strIp, strIp, txtId.Text, txtPassword.Text);
        }

        protected override bool Apply()
        {
            AddCameraList.Clear();
            HostNameList.Clear();
            bool bSelect = false;
            for (int r = gdList.Rows.Fixed; r < gdList.Rows.Count; r++)
            {
                if (IsChecked(r, COL_SELECT))
                {
                    bSelect = true;
                    string strIp = GetText(r, "IP");
                    List<string> profiles;
                    try
                    {
                        // Discovered hosts use their announced service URL; typed ones get the
                        // default ONVIF device-service path over HTTP.
                        profiles = _GetProfiles(m_ServiceUrl.ContainsKey(strIp) ? m_ServiceUrl[strIp] : "http://" + strIp + "/onvif/device_service", GetText(r, "ID"), GetText(r, "PASSWORD"));
                    }
                    catch (WebException ex)
                    {
                        // ログインを断られた(応答あり)か応答なし: 追加しない
                        SSCommon.MessageWarning(ex.Response != null ? MessageCommon.MsgWarNWCamInputErr : MessageCommon.MsgWarNwCamRegNoCam);
                        // A failed camera is skipped after its warning, and the remaining checked
                        // cameras are still queried.
                        continue;
                    }
                    // どの機種(本体側のデバイス区分)もカメラの全プロファイルを使える
                    ProfileList[strIp] = profiles;
                    // Every device type whose ItemFlag is "1" maps to the same profile list
                    // instance. An existing entry for the same address is replaced.
                    InternalProfileList[strIp] = MainDataList.DeviceTypes.Where(x => x.Value.ItemFlag == "1").ToDictionary(x => x.Key, x => profiles);
                    AddCameraList.Add(new List<string> { GetText(r, "NAME"), GetText(r, "IP"), GetText(r, "ID"), GetText(r, "PASSWORD") });
                    // Any entry that does not parse as an IP address is reported as a host name.
                    if (!IPAddress.TryParse(GetText(r, "IP"), out _))
                    {
                        HostNameList.Add(GetText(r, "IP"));
                    }
                }
            }
            // This warning appears only when nothing was checked. If every checked camera failed,
            // only their own warnings were shown.
            if (!bSelect)
            {
                SSCommon.MessageWarning(MessageCommon.MsgWarNWCamRegNotSelectNWCam);
            }
            // True only when at least one camera was read; otherwise the dialog stays open.
            return AddCameraList.Any();
        }
    }
}
