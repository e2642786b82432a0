/*
 * Extension methods on TerminalBaseDataList that read named entries through
 * SSCommon.TBDataListRead and turn them into a connection target, an association flag and a device
 * type name. The address getters prefer the NE_HOST_NAME entry and fall back to the address entry
 * only when that value is null or empty. The combined getter picks the IPv4 or IPv6 path from the
 * shared MainDataList.SystemData.Transmission setting.
 */
using SupportTool.Commons;

namespace SupportTool.ConfigFiles
{
    public static class TerminalBaseDataListExtensions
    {
        public static string Ipv4AddressOrHostNameGet(this TerminalBaseDataList termBaseData)
        {
            string str = SSCommon.TBDataListRead(termBaseData, "NE_HOST_NAME");
            return string.IsNullOrEmpty(str) ? SSCommon.TBDataListRead(termBaseData, "NE_IPV4_SRC_ADDR") : str;
        }

        public static string Ipv6AddressOrHostNameGet(this TerminalBaseDataList termBaseData)
        {
            string str = SSCommon.TBDataListRead(termBaseData, "NE_HOST_NAME");
            return string.IsNullOrEmpty(str) ? SSCommon.TBDataListRead(termBaseData, "NE_IPV6_SRC_ADDR") : str;
        }

        public static string Ipv4AddressOrIpv6AddressOrHostNameGet(this TerminalBaseDataList termBaseData)
        {
            var result = string.Empty;
            // The match is exact and case-sensitive, so any Transmission value other than "IPv4"
            // or "IPv6" leaves the result as an empty string.
            if (MainDataList.SystemData.Transmission.Equals("IPv4"))
            {
                result = termBaseData.Ipv4AddressOrHostNameGet();
            }
            else if (MainDataList.SystemData.Transmission.Equals("IPv6"))
            {
                result = termBaseData.Ipv6AddressOrHostNameGet();
            }

            return result;
        }

        public static bool IsAssociated(this TerminalBaseDataList termBaseData)
        {
            // Any non-empty association key counts as associated; its content is not checked.
            return !string.IsNullOrEmpty(SSCommon.TBDataListRead(termBaseData, "BI_ASSOCIATION_KEY"));
        }

        public static string GetDeviceTypeName(this TerminalBaseDataList termBaseData)
        {
            var deviceTypeKey = SSCommon.TBDataListRead(termBaseData, "BI_DEVICE_TYPE");
            return MainDataList.DeviceTypes[deviceTypeKey].KeyName;
        }
    }
}
