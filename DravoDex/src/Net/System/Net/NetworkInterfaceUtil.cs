/*
 * Finds network interfaces that are up and not loopback, and picks one by name, returning null so
 * callers fall back to a default when no name or an unknown name is given.
 */
using System;
using System.Linq;
using System.Net.NetworkInformation;
using System.Management;
using DravoDex.Net.Application;

namespace DravoDex.Net.System.Net
{
    public static class NetworkInterfaceUtil
    {
        public static NetworkInterface[] EthernetNetworkInterfaces
        {
            get
            {
                // Re-queried on every access; only status and loopback are filtered, so any
                // interface type passes, and sorting by name keeps the order stable.
                return NetworkInterface.GetAllNetworkInterfaces()
                    .Where(x => x.OperationalStatus == OperationalStatus.Up)
                    .Where(x => x.NetworkInterfaceType != NetworkInterfaceType.Loopback)
                    .OrderBy(x => x.Name)
                    .ToArray()
                    ;
            }
        }

        /// <summary>
        /// [nicName]引数で指定されたNICを取得する。
        /// 指定されたNICが存在しない場合、または未指定の場合はnullを返す
        /// </summary>
        /// <param name="nicName">NIC名</param>
        /// <returns>
        /// NIC
        /// </returns>
        public static NetworkInterface EthernetNicGet(string nicName)
        {
            // Read once so the existence check and the lookup below use the same snapshot.
            var interfaces = EthernetNetworkInterfaces;
            
            // nicNameで指定されたNICを検索してみる
            if (!String.IsNullOrEmpty(nicName)
                && !interfaces.Any(x => x.Name == nicName))
            {
                AppCommon.Logger.Info($"NIC[{nicName}] NOT EXIST. Using default.");
                return null;
            }
            // 未指定の場合はnullにする
            if (String.IsNullOrEmpty(nicName))
            {
                AppCommon.Logger.Info($"NIC NOT SELECTED. Using default.");
                return null;
            }
            AppCommon.Logger.Debug($"Using NIC[{nicName}]");
            // Names are compared with ==, so matching is exact and case-sensitive.
            var nic = interfaces.FirstOrDefault(x => x.Name == nicName);
            if (nic == null)
            {
                AppCommon.Logger.Error("No available NIC(s).");
                return null;
            }

            return nic;
        }
    }
}
