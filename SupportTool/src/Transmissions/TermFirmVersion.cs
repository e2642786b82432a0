/*
 * Finds the firmware version of a set of terminals by sending a terminal search and matching the
 * replies to them by terminal number. TermFirmVersionInfo holds one terminal and receives its
 * version, and TermFirmVersion.Get runs the search for a fixed wait and writes into the infos it
 * was given.
 */
using DravoDex.Net.Application;
using QuaviLin;
using QuaviLin.Network.TcpCommand.Cmd;
using QuaviLin.Network.TermSearch;
using SupportTool.ConfigFiles;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading;

namespace SupportTool.Transmissions
{
    /// <summary>
    /// ファームウェア情報を調べる端末
    /// </summary>
    public class TermFirmVersionInfo
    {
        public TermFirmVersionInfo(string termNo, string ipAddressOrHostName, IxgConsts.EDeviceKbn deviceKbn)
        {
            TermNo = termNo;
            IpAddressOrHostName = ipAddressOrHostName;
            DeviceKbn = deviceKbn;
        }

        public string TermNo { get; }
        public string IpAddressOrHostName { get; }
        public IxgConsts.EDeviceKbn DeviceKbn { get; }

        /// <summary>検索応答のファームウェアバージョン(応答が無ければnull)</summary>
        public string FirmwareVersion { get; set; }

        public bool HasFirmwareVersion() => !string.IsNullOrEmpty(FirmwareVersion);

        /// <summary>
        /// A non-empty version is required before the Phase1A ordinal comparison, so a terminal
        /// that never answered counts as not Phase1A.
        /// </summary>
        public bool IsPhase1ATerm() => HasFirmwareVersion() && NetworkCommon.IsFirmVersionPhase1ATerm(FirmwareVersion);
    }

    /// <summary>
    /// 端末検索の応答から端末のファームウェアバージョンを得る
    /// </summary>
    public static class TermFirmVersion
    {
        /// <summary>
        /// 検索要求を送り、wait の間に応答した端末(端末番号で照合)の FirmwareVersion を設定する
        /// </summary>
        public static void Get(IReadOnlyCollection<TermFirmVersionInfo> terms, TimeSpan wait, CancellationToken cancellationToken = default)
        {
            int port = MainDataList.SupportData.iUDPPortNumber;
            string nic = MainDataList.SupportData.BroadcastNicName;
            using (TermSearchBase search = MainDataList.SystemData.Transmission == "IPv6"
                ? (TermSearchBase)new TermSearchIpv6(new IPEndPoint(IPAddress.Parse(MainDataList.SupportData.IPv6MulticastAddress), port), nic)
                : new TermSearchIpv4(new IPEndPoint(IPAddress.Broadcast, port), nic))
            {
                // Every info with a matching number is updated, and a later reply for the same
                // number overwrites the earlier version.
                search.OnReceive += (sender, e) =>
                {
                    // NUL characters are removed from the reply's number before comparing, but the
                    // version is stored as received.
                    var termNo = ((e.ReceiveCmd as IxCmdTermSearchIxRes)?.TermNo ?? (e.ReceiveCmd as IxCmdTermSearchNewixRes)?.TermNo)?.Replace("\0", "");
                    var firm = (e.ReceiveCmd as IxCmdTermSearchIxRes)?.FirmwareVersion ?? (e.ReceiveCmd as IxCmdTermSearchNewixRes)?.FirmwareVersion;
                    foreach (var term in terms.Where(x => x.TermNo == termNo))
                    {
                        term.FirmwareVersion = firm;
                    }
                };
                search.Start();
                // Blocks for wait or until the token is cancelled, whichever comes first; with the
                // default token it always waits the full time.
                cancellationToken.WaitHandle.WaitOne(wait);
                search.Stop();
            }
            // Terminals without a version are logged with empty brackets.
            AppCommon.Logger.Info($"FirmVersion: {string.Join(", ", terms.Select(x => x.TermNo + "[" + x.FirmwareVersion + "]"))}");
        }
    }
}
