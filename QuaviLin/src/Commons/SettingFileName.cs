/*
 * Holds string constants that name setting keys, each taken with nameof from a member of
 * SettingKeys. Every value is therefore the bare identifier, for example "BI_BUILD_NO". Renaming a
 * SettingKeys member changes the string here and any key text built from it, so the rename must
 * match what stored settings expect. The prefixes follow the nested SettingKeys classes BI, BK,
 * GW, LC, NE and SI.
 */
namespace QuaviLin.Commons
{
    /// <summary>
    /// 設定ファイルのキー名です
    /// </summary>
    public static class SettingFileName
    {
        /// <summary>
        /// nameof keeps only the last identifier, not "SettingKeys.BI.", and it is evaluated at
        /// compile time, so it can be used in a const.
        /// </summary>
        public const string BI_BUILD_NO = nameof(SettingKeys.BI.BI_BUILD_NO);
        public const string BI_DEVICE_NAME = nameof(SettingKeys.BI.BI_DEVICE_NAME);
        public const string BI_DEVICE_PRONUNCIATION_NAME = nameof(SettingKeys.BI.BI_DEVICE_PRONUNCIATION_NAME);
        public const string BI_DEVICE_TYPE = nameof(SettingKeys.BI.BI_DEVICE_TYPE);
        public const string BI_NODE_NO = nameof(SettingKeys.BI.BI_NODE_NO);
        public const string BI_ROOM_NO = nameof(SettingKeys.BI.BI_ROOM_NO);
        public const string BI_SYSTEM_EXTEND_MODE = nameof(SettingKeys.BI.BI_SYSTEM_EXTEND_MODE);
        /// <summary>
        /// Plain and _VER5 names are distinct keys with distinct strings, and so are the VER4 and
        /// VER5 address book keys below.
        /// </summary>
        public const string BK_BUILD_INFO_SG = nameof(SettingKeys.BK.BK_BUILD_INFO_SG);
        public const string BK_BUILD_INFO_SG_VER5 = nameof(SettingKeys.BK.BK_BUILD_INFO_SG_VER5);
        public const string BK_ROOM_INFO_SG = nameof(SettingKeys.BK.BK_ROOM_INFO_SG);
        public const string BK_ROOM_INFO_SG_VER5 = nameof(SettingKeys.BK.BK_ROOM_INFO_SG_VER5);
        public const string GW_GATEWAY_NO = nameof(SettingKeys.GW.GW_GATEWAY_NO);
        public const string LC_LIFTCONTROL_INFO = nameof(SettingKeys.LC.LC_LIFTCONTROL_INFO);
        public const string NE_HOST_NAME = nameof(SettingKeys.NE.NE_HOST_NAME);
        public const string NE_IPV4_SRC_ADDR = nameof(SettingKeys.NE.NE_IPV4_SRC_ADDR);
        public const string NE_IPV6_SRC_ADDR = nameof(SettingKeys.NE.NE_IPV6_SRC_ADDR);
        public const string SI_ADDRESS_BOOK_VER4 = nameof(SettingKeys.SI.SI_ADDRESS_BOOK_VER4);
        public const string SI_ADDRESS_BOOK_VER5 = nameof(SettingKeys.SI.SI_ADDRESS_BOOK_VER5);
        public const string SI_IPPHONE_LIST = nameof(SettingKeys.SI.SI_IPPHONE_LIST);
        public const string SI_MOBILE_LIST = nameof(SettingKeys.SI.SI_MOBILE_LIST);
    }
}
