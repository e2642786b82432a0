using C1.Win.C1FlexGrid;
using DravoDex.Net.Application;
using QuaviLin.Network.TermSearch;
using SupportTool.Commons;
using SupportTool.ConfigFiles;
using System;
using System.Collections.Generic;
using System.Net;
using System.Threading;
using System.Windows.Forms;

namespace SupportTool.Transmissions
{
    /// <summary>
    /// 端末検索。呼び出し側が静的項目を設定してから TermSearchThread をスレッドで実行する
    /// </summary>
    public class TerminalSearchCommon
    {
        public enum SearchType { Search, Assoc, Restore }

        /// <summary>検索結果1件を一覧の行へ表示する処理</summary>
        public delegate void UPSearChTerList(string[] msg, int row);

        public static C1FlexGrid gdTerm;
        public static Form m_mForm;
        public static Form m_dForm;
        public static SearchType m_SearchType;
        public static UPSearChTerList UpdateListProc;
        public static Thread m_Thread;
        /// <summary>通信方式(復元時の指定。それ以外はシステムの通信方式)</summary>
        public static string m_Trans;

        /// <summary>
        /// 検索要求を送り、待ち時間の間に応答した端末を1台1行で一覧に追加する(取消で中断)。終わったら処理中画面を閉じる
        /// </summary>
        public void TermSearchThread()
        {
            var macs = new HashSet<string>();
            try
            {
                int port = MainDataList.SupportData.iUDPPortNumber;
                string nic = MainDataList.SupportData.BroadcastNicName;
                string trans = m_SearchType == SearchType.Restore && !string.IsNullOrEmpty(m_Trans) ? m_Trans : MainDataList.SystemData.Transmission;
                using (TermSearchBase search = trans == "IPv6"
                    ? (TermSearchBase)new TermSearchIpv6(new IPEndPoint(IPAddress.Parse(MainDataList.SupportData.IPv6MulticastAddress), port), nic)
                    : new TermSearchIpv4(new IPEndPoint(IPAddress.Broadcast, port), nic))
                {
                    search.OnReceive += (sender, e) =>
                    {
                        var msg = NetworkCommon.ToReceiveMsg(e.ReceiveCmd);
                        lock (macs)
                        {
                            if (!macs.Add(msg[1]) || SSCommon.g_isProcessCancel) return;
                            m_dForm.Invoke(new MethodInvoker(() => UpdateListProc(msg, gdTerm.Rows.Add().Index)));
                        }
                    };
                    // 前回の検索結果を消してから表示する
                    m_dForm.Invoke(new MethodInvoker(() => gdTerm.Rows.Count = gdTerm.Rows.Fixed));
                    search.Start();
                    var end = DateTime.Now.AddMilliseconds(MainDataList.SupportData.iBroadCastWaitTime);
                    while (DateTime.Now < end && !SSCommon.g_isProcessCancel)
                    {
                        Thread.Sleep(50);
                    }
                    search.Stop();
                }
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex);
            }
            finally
            {
                var form = m_mForm;
                // 処理中画面が表示される前に終わった時は表示を待つ
                if (form != null && SpinWait.SpinUntil(() => form.IsHandleCreated, 5000))
                {
                    form.Invoke(new MethodInvoker(form.Close));
                }
            }
        }
    }
}
