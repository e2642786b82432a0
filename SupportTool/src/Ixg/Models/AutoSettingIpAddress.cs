/*
 * Assigns multicast addresses to new terminals in two steps. GetFreeMcastAddress counts the new
 * multicast-capable terminals and asks the shared helpers for that many unused IPv4 and IPv6
 * addresses from the configured start addresses. AutoSettingMcastAddress is then called once per
 * terminal. Each call takes the first address from each list and removes it, so the same lists
 * must be passed to every call in turn.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using QuaviLin.Commons;
using QuaviLin.Entities.Setting;
using SupportTool.Commons;
using SupportTool.ConfigFiles;
using static QuaviLin.IxgConsts;

namespace SupportTool.Ixg.Models
{
    /// <summary>
    /// 新規端末のマルチキャストアドレス自動採番。マルチキャストアドレス自動割り振り画面と同じく、開始アドレス
    /// (支援ソフト設定の初期値) から使用中のアドレスを除いて順に割り振る。
    /// </summary>
    public static class AutoSettingIpAddress
    {
        /// <summary>
        /// マルチキャストアドレスを使う新規端末の数だけ空きアドレスを求める。開始アドレスが不正 (IPv4はクラスD 224～239) なら空。
        /// </summary>
        public static void GetFreeMcastAddress(List<string> newTermNos, Dictionary<string, M_TERM> termDic, List<string> usedIpv4, List<string> usedIpv6, out List<string> freeIpv4, out List<string> freeIpv6)
        {
            freeIpv4 = new List<string>();
            freeIpv6 = new List<string>();
            // Only new terminals found in termDic whose kind can use multicast are counted; the
            // others need no address.
            int count = newTermNos.Count(x => termDic.TryGetValue(x, out var term) && Device.CanMulticastAddress(Device.EnumToTypeName((EDeviceKbn)term.TERM_KBN)));

            // The IPv4 start must be an IPv4 address with a first octet from 224 to 239. Otherwise
            // freeIpv4 stays empty.
            if (IPAddress.TryParse(MainDataList.SupportData.Ipv4MulticastInitialSetting ?? string.Empty, out var ipv4)
                && ipv4.AddressFamily == AddressFamily.InterNetwork && ipv4.GetAddressBytes()[0] >= 224 && ipv4.GetAddressBytes()[0] <= 239)
            {
                SSCommon.CreateIPv4Address(ipv4.GetAddressBytes().Select(x => (int)x).ToArray(), new int[] { 128, 0, 0, 0 }, count, usedIpv4, ref freeIpv4, nameof(AutoSettingIpAddress));
            }

            // Used IPv6 strings that ChangeStringv6 cannot convert are dropped before the search.
            var usedV6 = new ArrayList(usedIpv6.Select(x => x.ChangeStringv6()).Where(x => x != null).ToList());
            if (!SSCommon.CreateIPv6Address(MainDataList.SupportData.Ipv6MulticastInitialSetting, count, usedV6, ref freeIpv6, nameof(AutoSettingIpAddress)))
            {
                // A failed IPv6 generation clears any partial results, so freeIpv6 ends up empty.
                freeIpv6.Clear();
            }
        }

        /// <summary>
        /// マルチキャストアドレスを使う端末なら、空きアドレスの先頭を端末に設定する (空きが無ければ設定しない)
        /// </summary>
        public static void AutoSettingMcastAddress(TerminalDataList terminalData, TerminalBaseDataList terminalBaseData, List<string> freeIpv4, List<string> freeIpv6)
        {
            // Terminals that cannot use multicast return here, and both lists stay untouched.
            if (!Device.CanMulticastAddress(MainDataList.DeviceTypes[terminalBaseData.TerminalData["BI_DEVICE_TYPE"]].KeyName))
            {
                return;
            }

            if (freeIpv4.Any())
            {
                // Writes the full address, then each octet into fields _1 to _4, in order.
                var octets = freeIpv4[0].Split('.');
                SSCommon.TDataListWrite(ref terminalData, "NE_MCAST_IPV4_ADDR", freeIpv4[0]);
                for (var i = 0; i < 4; i++)
                {
                    SSCommon.TDataListWrite(ref terminalData, "NE_MCAST_IPV4_ADDR_" + (i + 1), octets[i]);
                }
                // Removing the used address gives the next terminal the next free one.
                freeIpv4.RemoveAt(0);
            }

            if (freeIpv6.Any())
            {
                SSCommon.TDataListWrite(ref terminalData, "NE_MCAST_IPV6_ADDR", freeIpv6[0]);
                freeIpv6.RemoveAt(0);
            }
        }
    }
}
