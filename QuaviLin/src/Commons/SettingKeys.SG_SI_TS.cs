
/*
 * Defines three independent groups of setting keys, SG, SI and TS, as enums nested in the partial
 * static class SettingKeys. Attributes on each enum and on single members record a release tag,
 * whether a key can hold several rows and whether it can carry r_data. No member has an explicit
 * value, so each key's number is its position in its own enum counting from zero. Inserting,
 * removing or reordering a member therefore shifts the number of every member after it.
 */
#region stdNamespaceImports
using JObj = Newtonsoft.Json.Linq.JObject;
#endregion

namespace QuaviLin.Commons
{
    public static partial class SettingKeys
    {
        // ---------------------------------------------------------------------------
        // 複数行がありえる場合は[MultiRow]属性をつける
        // r_dataもありうれば[IxData]属性をつける
        // ---------------------------------------------------------------------------
        [ReleaseVersion(IxgConsts.EVersion.IxgPhase1)]
        public enum SG
        {
            /// <summary>
            /// Numbering starts here: SG_WELCOME_DISPLAY is 0, SG_TOP_DISPLAY_SETTING is 1 and
            /// SG_FULLKEY_SETTING is 2. Appending new SG keys at the end keeps every existing
            /// value, but inserting one here would shift all of them.
            /// </summary>
            SG_WELCOME_DISPLAY              ,
            SG_TOP_DISPLAY_SETTING          ,
            [MultiRow] SG_FULLKEY_SETTING   ,
            SG_CONTROL_GUIDE                , // 操作ガイダンス
            SG_FULLKEY_IMAGE_DISPLAY        ,
            SG_HEARINGMARK_DISPLAY          , // 補聴器マーク表示
            [MultiRow] SG_NAME_SEARCH_ROOM  ,
            SG_SELECT_DISPLAY_FULLKEY       ,
            SG_SELECT_DISPLAY_NAMESEARCH    ,
            SG_SELECT_DISPLAY_PRIORITY      ,
            SG_SELECT_DISPLAY_TENKEY        ,
            SG_TENKEY_UNLOCKCODE_LEN        ,
            [MultiRow] SG_TENKEY_UNLOCKCODE ,
            SG_UNLOCK_AUTOEND_SETTING       ,
            SG_HUMAN_SENSOR_SETTING         ,
            SG_BUILD_SETTING                ,
            /// <summary>
            /// From this member to the end of SG, each key carries its own ReleaseVersion of
            /// IxgPhase1A beside the IxgPhase1 tag on the enum itself; the earlier members carry
            /// only the enum-level tag.
            /// </summary>
            [ReleaseVersion(IxgConsts.EVersion.IxgPhase1A)] SG_SELECT_DISPLAY_TENKEY_UNLOCK ,
            [ReleaseVersion(IxgConsts.EVersion.IxgPhase1A)] SG_SELECT_DISPLAY_QUICK                 ,
            [ReleaseVersion(IxgConsts.EVersion.IxgPhase1A)] SG_SELECT_DISPLAY_QR_CODE_SCAN          ,
            [ReleaseVersion(IxgConsts.EVersion.IxgPhase1A)] SG_QUICK_THUMBNAIL_DISPLAY              ,
            [ReleaseVersion(IxgConsts.EVersion.IxgPhase1A)] SG_VIDEO_DISPLAY                        ,
            /// <summary>
            /// The display key is followed by twelve per-language button keys, and none of them is
            /// marked MultiRow.
            /// </summary>
            [ReleaseVersion(IxgConsts.EVersion.IxgPhase1A)] SG_SWITCH_LANGUAGE_BUTTON_DISPLAY       ,
            [ReleaseVersion(IxgConsts.EVersion.IxgPhase1A)] SG_SWITCH_LANGUAGE_BUTTON_JPN           ,
            [ReleaseVersion(IxgConsts.EVersion.IxgPhase1A)] SG_SWITCH_LANGUAGE_BUTTON_ENG           ,
            [ReleaseVersion(IxgConsts.EVersion.IxgPhase1A)] SG_SWITCH_LANGUAGE_BUTTON_FRE           ,
            [ReleaseVersion(IxgConsts.EVersion.IxgPhase1A)] SG_SWITCH_LANGUAGE_BUTTON_SPA           ,
            [ReleaseVersion(IxgConsts.EVersion.IxgPhase1A)] SG_SWITCH_LANGUAGE_BUTTON_DUT           ,
            [ReleaseVersion(IxgConsts.EVersion.IxgPhase1A)] SG_SWITCH_LANGUAGE_BUTTON_ZHT           ,
            [ReleaseVersion(IxgConsts.EVersion.IxgPhase1A)] SG_SWITCH_LANGUAGE_BUTTON_ZHC           ,
            [ReleaseVersion(IxgConsts.EVersion.IxgPhase1A)] SG_SWITCH_LANGUAGE_BUTTON_GER           ,
            [ReleaseVersion(IxgConsts.EVersion.IxgPhase1A)] SG_SWITCH_LANGUAGE_BUTTON_ITA           ,
            [ReleaseVersion(IxgConsts.EVersion.IxgPhase1A)] SG_SWITCH_LANGUAGE_BUTTON_NOR           ,
            [ReleaseVersion(IxgConsts.EVersion.IxgPhase1A)] SG_SWITCH_LANGUAGE_BUTTON_FIN           ,
            [ReleaseVersion(IxgConsts.EVersion.IxgPhase1A)] SG_SWITCH_LANGUAGE_BUTTON_TUR           ,
            [ReleaseVersion(IxgConsts.EVersion.IxgPhase1A)] SG_SHOCK_SENSOR_SETTING                 ,
            [ReleaseVersion(IxgConsts.EVersion.IxgPhase1A)] SG_SHOCK_SENSOR                         ,
            [ReleaseVersion(IxgConsts.EVersion.IxgPhase1A)] SG_SHOCK_SENSOR_WARNING_SOUND           ,
            [ReleaseVersion(IxgConsts.EVersion.IxgPhase1A)] SG_ACCESS_CONTROL_LOG_SETTING           ,
            [ReleaseVersion(IxgConsts.EVersion.IxgPhase1A)] SG_VIGIK_TYPE_SETTING                   ,
            [ReleaseVersion(IxgConsts.EVersion.IxgPhase1A)] SG_VIGIK_ROOM_FIRST_LAST_NAME_MANAGEMENT_SETTING  ,
            [ReleaseVersion(IxgConsts.EVersion.IxgPhase1A)] SG_ACCESS_CONTROL_COORDINATION_SETTING  ,
            [ReleaseVersion(IxgConsts.EVersion.IxgPhase1A)] SG_PIN_CODE_26BIT_WIEGAND               ,
            [ReleaseVersion(IxgConsts.EVersion.IxgPhase1A)] SG_PIN_CODE_4BIT_8BIT                   ,
            [ReleaseVersion(IxgConsts.EVersion.IxgPhase1A)] SG_PIN_CODE_OUTPUT_MODE_SETTING         ,
            [ReleaseVersion(IxgConsts.EVersion.IxgPhase1A)] SG_FACILITY_CODE                        ,
            [ReleaseVersion(IxgConsts.EVersion.IxgPhase1A)] SG_AC_UNLOCK_DETECTION_TIME             ,
            /// <summary>
            /// In the run from SG_SELECT_DISPLAY_TENKEY_UNLOCK to
            /// SG_CALL_RESTRICTION_IMAGE_DISPLAY, only SG_UNLOCK_CARD and SG_QUICK_SELECTION_GROUP
            /// are MultiRow. Attribute order on a member does not change their meaning, so this
            /// form matches the [MultiRow] [ReleaseVersion] form below.
            /// </summary>
            [ReleaseVersion(IxgConsts.EVersion.IxgPhase1A)] [MultiRow] SG_UNLOCK_CARD               ,
            [ReleaseVersion(IxgConsts.EVersion.IxgPhase1A)] [MultiRow] SG_QUICK_SELECTION_GROUP  ,
            [ReleaseVersion(IxgConsts.EVersion.IxgPhase1A)] SG_CALL_RESTRICTION                     ,
            [ReleaseVersion(IxgConsts.EVersion.IxgPhase1A)] SG_CALL_RESTRICTION_IMAGE_DISPLAY       ,
            // ---------------------------------------------------------------------------
            // 周期性設定
            // ---------------------------------------------------------------------------
            [MultiRow] [ReleaseVersion(IxgConsts.EVersion.IxgPhase1A)] SG_CALL_RESTRICTION_WEEKLY_SCHED_SUN ,
            /// <summary>
            /// The call-restriction weekly keys run Sunday to Saturday, so the seven day keys have
            /// consecutive values in weekday order, with Sunday lowest, directly after
            /// SG_CALL_RESTRICTION_IMAGE_DISPLAY.
            /// </summary>
            [MultiRow] [ReleaseVersion(IxgConsts.EVersion.IxgPhase1A)] SG_CALL_RESTRICTION_WEEKLY_SCHED_MON ,
            [MultiRow] [ReleaseVersion(IxgConsts.EVersion.IxgPhase1A)] SG_CALL_RESTRICTION_WEEKLY_SCHED_TUE ,
            [MultiRow] [ReleaseVersion(IxgConsts.EVersion.IxgPhase1A)] SG_CALL_RESTRICTION_WEEKLY_SCHED_WED ,
            [MultiRow] [ReleaseVersion(IxgConsts.EVersion.IxgPhase1A)] SG_CALL_RESTRICTION_WEEKLY_SCHED_THR ,
            [MultiRow] [ReleaseVersion(IxgConsts.EVersion.IxgPhase1A)] SG_CALL_RESTRICTION_WEEKLY_SCHED_FRI ,
            [MultiRow] [ReleaseVersion(IxgConsts.EVersion.IxgPhase1A)] SG_CALL_RESTRICTION_WEEKLY_SCHED_SAT ,
            // ---------------------------------------------------------------------------
            // 開錠時周期性設定
            // ---------------------------------------------------------------------------
            [MultiRow] [ReleaseVersion(IxgConsts.EVersion.IxgPhase1A)] SG_UNLOCK_CARD_SCHED_INFO ,
            /// <summary>
            /// The unlock-card day keys also run Sunday to Saturday, between
            /// SG_UNLOCK_CARD_SCHED_INFO and SG_UNLOCK_CARD_INDIVIDUAL_SCHED, and every key in this
            /// block is MultiRow.
            /// </summary>
            [MultiRow] [ReleaseVersion(IxgConsts.EVersion.IxgPhase1A)] SG_UNLOCK_CARD_SCHED_SUN ,
            [MultiRow] [ReleaseVersion(IxgConsts.EVersion.IxgPhase1A)] SG_UNLOCK_CARD_SCHED_MON ,
            [MultiRow] [ReleaseVersion(IxgConsts.EVersion.IxgPhase1A)] SG_UNLOCK_CARD_SCHED_TUE ,
            [MultiRow] [ReleaseVersion(IxgConsts.EVersion.IxgPhase1A)] SG_UNLOCK_CARD_SCHED_WED ,
            [MultiRow] [ReleaseVersion(IxgConsts.EVersion.IxgPhase1A)] SG_UNLOCK_CARD_SCHED_THR ,
            [MultiRow] [ReleaseVersion(IxgConsts.EVersion.IxgPhase1A)] SG_UNLOCK_CARD_SCHED_FRI ,
            [MultiRow] [ReleaseVersion(IxgConsts.EVersion.IxgPhase1A)] SG_UNLOCK_CARD_SCHED_SAT ,
            [MultiRow] [ReleaseVersion(IxgConsts.EVersion.IxgPhase1A)] SG_UNLOCK_CARD_INDIVIDUAL_SCHED ,
            // ---------------------------------------------------------------------------
            // 臨時解錠カード設定
            // ---------------------------------------------------------------------------
            [ReleaseVersion(IxgConsts.EVersion.IxgPhase1A)] SG_UNLOCK_CARD_FORMAT       ,
            /// <summary>
            /// The two temporary unlock card keys are single-row and end the SG enum, so this
            /// facility code key has the highest SG value.
            /// </summary>
            [ReleaseVersion(IxgConsts.EVersion.IxgPhase1A)] SG_UNLOCK_CARD_FACILITY_CODE,
        }

        /// <summary>
        /// Every SI key is MultiRow; the enum-level tag is Ix, and some members carry a later
        /// ReleaseVersion of their own.
        /// </summary>
        [ReleaseVersion(IxgConsts.EVersion.Ix)]
        public enum SI
        {
            /// <summary>
            /// The address book key has four variants occupying values 0 to 3: the unsuffixed one
            /// has only the enum-level Ix tag, and VER3, VER4 and VER5 are tagged NewIx, IxgPhase1
            /// and IxgPhase1A.
            /// </summary>
            [MultiRow] [IxData] SI_ADDRESS_BOOK             ,
            [MultiRow] [IxData] [ReleaseVersion(IxgConsts.EVersion.NewIx)] SI_ADDRESS_BOOK_VER3       ,
            [MultiRow] [IxData] [ReleaseVersion(IxgConsts.EVersion.IxgPhase1)] SI_ADDRESS_BOOK_VER4   ,
            [MultiRow] [IxData] [ReleaseVersion(IxgConsts.EVersion.IxgPhase1A)] SI_ADDRESS_BOOK_VER5  ,
            [MultiRow] [IxData] SI_CALL_GROUP_COM_MODE      ,
            [MultiRow] [IxData] SI_CALL_GROUP_INFO          ,
            /// <summary>
            /// SI_MOBILE_LIST and the IP phone, gateway and leave lists lack IxData, so by the
            /// marking rule at the top of the class they have no r_data, while each other SI key
            /// may have it.
            /// </summary>
            [MultiRow] [ReleaseVersion(IxgConsts.EVersion.IxgPhase1)] SI_MOBILE_LIST           ,
            [MultiRow] [IxData] SI_OTHER_PRODUCT_BOOK_VER3  ,
            [MultiRow] [IxData] [ReleaseVersion(IxgConsts.EVersion.IxgPhase1A)] SI_OTHER_PRODUCT_BOOK_VER3_ENC ,
            [MultiRow] [IxData] SI_USR_SOUND_SET            ,
            [MultiRow] [ReleaseVersion(IxgConsts.EVersion.IxgPhase1A)] SI_IPPHONE_LIST         ,
            [MultiRow] [ReleaseVersion(IxgConsts.EVersion.IxgPhase1A)] SI_GATEWAY_LIST         ,
            [MultiRow] [ReleaseVersion(IxgConsts.EVersion.IxgPhase1A)] SI_LEAVE_LIST           ,
        }

        /// <summary>
        /// Every TS member except the last two carries IxData, and only the four room-number keys
        /// are single-row.
        /// </summary>
        [ReleaseVersion(IxgConsts.EVersion.Ix)]
        public enum TS
        {
            [MultiRow] [IxData] TS_INDIVIDUAL_SCHED_TRANSFER        ,

            /// <summary>
            /// The weekly transfer keys are listed alphabetically by day code, not in weekday
            /// order: FRI is 1, MON 2, SAT 3, SUN 4, THR 5, TUE 6 and WED 7. Adding a weekday index
            /// to the Friday value would therefore pick the wrong key.
            /// </summary>
            [MultiRow] [IxData] TS_WEEKLY_SCHED_TRANSFER_FRI_VER3   ,
            [MultiRow] [IxData] TS_WEEKLY_SCHED_TRANSFER_MON_VER3   ,
            [MultiRow] [IxData] TS_WEEKLY_SCHED_TRANSFER_SAT_VER3   ,
            [MultiRow] [IxData] TS_WEEKLY_SCHED_TRANSFER_SUN_VER3   ,
            [MultiRow] [IxData] TS_WEEKLY_SCHED_TRANSFER_THR_VER3   ,
            [MultiRow] [IxData] TS_WEEKLY_SCHED_TRANSFER_TUE_VER3   ,
            [MultiRow] [IxData] TS_WEEKLY_SCHED_TRANSFER_WED_VER3   ,
            /// <summary>
            /// Absence and delay transfer follow the same four-key pattern: a multi-row destination
            /// node number, a single-row destination room number, a multi-row re-transfer entry and
            /// a single-row re-transfer room number.
            /// </summary>
            [MultiRow] [IxData] TS_ABSENCE_TRANSFER_DST_NODE_NO_VER3,
            [IxData] TS_ABSENCE_TRANSFER_DST_ROOM_NO                ,
            [MultiRow] [IxData] TS_ABSENCE_TRANSFER_RE_TRANSFER     ,
            [IxData] TS_ABSENCE_TRANSFER_RE_ROOM_NO                 ,
            [MultiRow] [IxData] TS_DELAY_TRANSFER_DST_NODE_NO_VER3  ,
            [IxData] TS_DELAY_TRANSFER_DST_ROOM_NO                  ,
            [MultiRow] [IxData] TS_DELAY_TRANSFER_RE_TRANSFER       ,
            [IxData] TS_DELAY_TRANSFER_RE_ROOM_NO                   ,
            /// <summary>
            /// The two reception keys end the enum and are the only TS keys tagged IxgPhase1A and
            /// lacking IxData.
            /// </summary>
            [MultiRow] [ReleaseVersion(IxgConsts.EVersion.IxgPhase1A)] TS_RECEPTION_CALL_ROOM_NO           ,
            [MultiRow] [ReleaseVersion(IxgConsts.EVersion.IxgPhase1A)] TS_RECEPTION_NOTIFICATION_NODE_NO   ,
        }
    }
}
