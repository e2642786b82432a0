/*
 * Reads and writes the IGMPVersion value under the TCP/IP Parameters key in HKEY_LOCAL_MACHINE
 * through RegistryUtil, mapping it to EIgmpVersion. A null property value stands for an absent
 * registry value, both when read and when written.
 */
using System;
using DravoDex.Net.Win32;

namespace DravoDex.Net.System.Net
{
    public static class TcpIpParameters
    {
        public const string REGPATH_TCPIP_PARAMS =
            @"SYSTEM\CurrentControlSet\services\Tcpip\Parameters";

        // IGMPバージョン
        public const string REGKEY_IGMPVERSION = "IGMPVersion";

        /// <summary>
        /// Each member's number is the raw registry value read and written by IgmpVersion, e.g.
        /// IgmpV2 is stored as 3.
        /// </summary>
        public enum EIgmpVersion
        {
            IgmpV1 = 2,
            IgmpV2 = 3,
            IgmpV3 = 4,
        }

        /// <summary>
        /// IGMPバージョン
        /// </summary>
        public static EIgmpVersion? IgmpVersion
        {
            get
            {
                var value =
                    RegistryUtil.ValueGet(
                        Microsoft.Win32.Registry.LocalMachine, REGPATH_TCPIP_PARAMS,
                        REGKEY_IGMPVERSION, null);
                if (value == null)
                {
                    return null;
                }
                // The value is cast to int and parsed from its decimal text; Enum.Parse accepts a
                // number with no matching member and returns an EIgmpVersion holding it.
                return (EIgmpVersion?)Enum.Parse(typeof(EIgmpVersion), ((int)value).ToString());
            }
            set
            {
                if (value.HasValue)
                {
                    RegistryUtil.ValueSet(
                        Microsoft.Win32.Registry.LocalMachine,
                        REGPATH_TCPIP_PARAMS,
                        REGKEY_IGMPVERSION, (UInt32)value.Value, false);
                }
                else
                {
                    RegistryUtil.ValueDelete(
                        Microsoft.Win32.Registry.LocalMachine,
                        REGPATH_TCPIP_PARAMS, REGKEY_IGMPVERSION);
                }
            }
        }
    }
}
