/*
 * Adds and removes programs in the authorized-application list of the current Windows Firewall
 * profile through the COM firewall manager. The constructor creates that manager once; if the COM
 * class cannot be created, the error is written to the console and the manager stays null. Both
 * write methods first check IsFirewallInstalled, so with no manager, policy or profile they return
 * without doing anything.
 */
using System;
using NetFwTypeLib;

namespace DravoDex.Net.System.Net
{
    public class FirewallUtil
    {
        /// <summary>
        /// Set only in the constructor; null when the COM object could not be created.
        /// </summary>
        private readonly INetFwMgr _fwMng;

        /// <summary>
        /// ＷＦ操作前の準備のためのコンストラクタ
        /// </summary>
        public FirewallUtil()
        {
            // ファイアウォールのマネージャのインスタンスを取得する
            try
            {
                // If the ProgID is not registered, GetTypeFromProgID returns null and
                // CreateInstance throws, which lands in the catch below.
                _fwMng = (global::System.Activator.CreateInstance(global::System.Type.GetTypeFromProgID("HNetCfg.FwMgr")) as INetFwMgr);
            }
            catch (Exception ex)
            {
                Console.WriteLine($"WindowsFirewallが使用できません。: {ex.Message}");
            }
        }

        /// <summary>
        /// MicrosoftのWindowsファイアウォールが
        /// インストールされているか（利用可能か）
        /// </summary>
        public bool IsFirewallInstalled => _fwMng != null &&
            _fwMng.LocalPolicy != null &&
            _fwMng.LocalPolicy.CurrentProfile != null;

        /// <summary>
        /// MicrosoftのWindowsファイアウォールが
        /// インストールされていて、かつ有効に動作しているか
        /// </summary>
        public bool IsFirewallEnabled => IsFirewallInstalled && _fwMng.LocalPolicy.CurrentProfile.FirewallEnabled;

        /// <summary>
        /// アプリケーションを指定して例外の設定を行います。
        /// 処理成功後は、有効な貸家適用された例外リストに「title」が追加されます。
        /// 既に同じ設定が行われている場合は、「title」を一旦削除してから新しい設定を
        /// 登録する動作になります。 
        /// </summary>
        /// <param name="title">例外リストに表示される名称</param>
        /// <param name="fileName">適用する実行ファイルのフルパス</param>
        public void ApplicationAccept(string title, string fileName)
        {
            // Checked on each call because the policy and profile are read fresh from the COM
            // manager every time.
            if (IsFirewallInstalled == false)
            {
                return;
            }

            var fwApp = global::System.Activator.CreateInstance(
                global::System.Type.GetTypeFromProgID("HNetCfg.FwAuthorizedApplication")) as INetFwAuthorizedApplication;

            fwApp.Name = title;
            fwApp.ProcessImageFileName = fileName;
            // https://docs.microsoft.com/ja-jp/windows/security/threat-protection/windows-firewall/netfwtypelib-net-fw-scope-
            // すべてのコンピュータからのトラフィックを対象
            fwApp.Scope = NET_FW_SCOPE_.NET_FW_SCOPE_ALL;
            // すべてのIPバージョンに合わせて
            // https://docs.microsoft.com/ja-jp/windows/security/threat-protection/windows-firewall/netfwtypelib-net-fw-ip-version-
            fwApp.IpVersion = NET_FW_IP_VERSION_.NET_FW_IP_VERSION_ANY;
            fwApp.Enabled = true;

            _fwMng.LocalPolicy.CurrentProfile.AuthorizedApplications.Add(fwApp);
        }

        /// <summary>
        /// 指定されたアプリケーションの許可を剥がす
        /// </summary>
        /// <param name="fileName">剥がすアプリケーションの実行ファイルフルパス</param>
        public void ApplicationRevoke(string fileName)
        {
            if (IsFirewallInstalled == false)
            {
                return;
            }

            // Removal is keyed by the executable path, so it must match the fileName given to
            // ApplicationAccept; the title plays no part.
            _fwMng.LocalPolicy
                .CurrentProfile
                .AuthorizedApplications.Remove(fileName);
        }
    }
}
