/*
 * Declares, inside the partial SettingKeys class, a delegate for matching key names and a set of
 * enums whose member names serve as setting keys, each enum grouping members that share its name
 * as a prefix. The code holds no logic of its own: the MultiRow, IxData and ReleaseVersion
 * attributes only tag enums and members, so any behavior tied to them comes from whatever inspects
 * these types. Members without explicit values are numbered from 0 in declaration order, so the
 * order of members fixes their numeric values.
 */
using QuaviLin.Security;
using System.Text.RegularExpressions;

namespace QuaviLin.Commons
{
	public static partial class SettingKeys
	{
		#region delegates
		/// <summary>
		/// Takes a key name and returns a Regex Match, so a caller tests Match.Success rather than
		/// getting a bool. Match comes from System.Text.RegularExpressions, which is why that using
		/// is present.
		/// </summary>
		public delegate Match MatchKeyNameDelegate(string keyName);
		#endregion //delegates

		#region enums

		/// <summary>
		/// Values start at 1, so default(EPbxConnectType), an unset field or a stored 0 matches
		/// neither member and needs handling by any code that casts a number to this type.
		/// </summary>
		public enum EPbxConnectType
		{
			StandardMode = 1,
			GenetecMode = 2,
		}

		[ReleaseVersion(IxgConsts.EVersion.NewIx)]
		public enum SE
		{
			/// <summary>
			/// The only member, pinned explicitly to 0, which is also what it would get implicitly.
			/// </summary>
			SE_BUILD_COMPANY_INFO = 0
		}

		/// <summary>
		/// Members have implicit values, so inserting or reordering one shifts every later value.
		/// For example FU_CHIME_INDIVIDUAL_SCHED is 0, and FU_IP_UNLOCK_SET is 107. If numeric
		/// values are persisted anywhere, add new members only at the end.
		/// </summary>
		[ReleaseVersion(IxgConsts.EVersion.Ix)]
		public enum FU
		{
			[MultiRow]
			FU_CHIME_INDIVIDUAL_SCHED,
			/// <summary>
			/// The seven weekly members are in alphabetical order, not calendar order: FRI is 1,
			/// MON 2, SAT 3, SUN 4, THR 5, TUE 6, WED 7. A loop over values therefore does not walk
			/// the week from Monday.
			/// </summary>
			[MultiRow]
			FU_CHIME_WEEKLY_SCHED_FRI,
			[MultiRow]
			FU_CHIME_WEEKLY_SCHED_MON,
			[MultiRow]
			FU_CHIME_WEEKLY_SCHED_SAT,
			[MultiRow]
			FU_CHIME_WEEKLY_SCHED_SUN,
			[MultiRow]
			FU_CHIME_WEEKLY_SCHED_THR,
			[MultiRow]
			FU_CHIME_WEEKLY_SCHED_TUE,
			[MultiRow]
			FU_CHIME_WEEKLY_SCHED_WED,
			/// <summary>
			/// Groups 01 to 99 use two-digit padding, so sorting the names as strings matches their
			/// numeric order. Each value is 7 plus the group number: GROUP01 is 8 and GROUP99 is
			/// 106.
			/// </summary>
			[MultiRow]
			FU_DP_CONTACT_GROUP01,
			[MultiRow]
			FU_DP_CONTACT_GROUP02,
			[MultiRow]
			FU_DP_CONTACT_GROUP03,
			[MultiRow]
			FU_DP_CONTACT_GROUP04,
			[MultiRow]
			FU_DP_CONTACT_GROUP05,
			[MultiRow]
			FU_DP_CONTACT_GROUP06,
			[MultiRow]
			FU_DP_CONTACT_GROUP07,
			[MultiRow]
			FU_DP_CONTACT_GROUP08,
			[MultiRow]
			FU_DP_CONTACT_GROUP09,
			[MultiRow]
			FU_DP_CONTACT_GROUP10,
			[MultiRow]
			FU_DP_CONTACT_GROUP11,
			[MultiRow]
			FU_DP_CONTACT_GROUP12,
			[MultiRow]
			FU_DP_CONTACT_GROUP13,
			[MultiRow]
			FU_DP_CONTACT_GROUP14,
			[MultiRow]
			FU_DP_CONTACT_GROUP15,
			[MultiRow]
			FU_DP_CONTACT_GROUP16,
			[MultiRow]
			FU_DP_CONTACT_GROUP17,
			[MultiRow]
			FU_DP_CONTACT_GROUP18,
			[MultiRow]
			FU_DP_CONTACT_GROUP19,
			[MultiRow]
			FU_DP_CONTACT_GROUP20,
			[MultiRow]
			FU_DP_CONTACT_GROUP21,
			[MultiRow]
			FU_DP_CONTACT_GROUP22,
			[MultiRow]
			FU_DP_CONTACT_GROUP23,
			[MultiRow]
			FU_DP_CONTACT_GROUP24,
			[MultiRow]
			FU_DP_CONTACT_GROUP25,
			[MultiRow]
			FU_DP_CONTACT_GROUP26,
			[MultiRow]
			FU_DP_CONTACT_GROUP27,
			[MultiRow]
			FU_DP_CONTACT_GROUP28,
			[MultiRow]
			FU_DP_CONTACT_GROUP29,
			[MultiRow]
			FU_DP_CONTACT_GROUP30,
			[MultiRow]
			FU_DP_CONTACT_GROUP31,
			[MultiRow]
			FU_DP_CONTACT_GROUP32,
			[MultiRow]
			FU_DP_CONTACT_GROUP33,
			[MultiRow]
			FU_DP_CONTACT_GROUP34,
			[MultiRow]
			FU_DP_CONTACT_GROUP35,
			[MultiRow]
			FU_DP_CONTACT_GROUP36,
			[MultiRow]
			FU_DP_CONTACT_GROUP37,
			[MultiRow]
			FU_DP_CONTACT_GROUP38,
			[MultiRow]
			FU_DP_CONTACT_GROUP39,
			[MultiRow]
			FU_DP_CONTACT_GROUP40,
			[MultiRow]
			FU_DP_CONTACT_GROUP41,
			[MultiRow]
			FU_DP_CONTACT_GROUP42,
			[MultiRow]
			FU_DP_CONTACT_GROUP43,
			[MultiRow]
			FU_DP_CONTACT_GROUP44,
			[MultiRow]
			FU_DP_CONTACT_GROUP45,
			[MultiRow]
			FU_DP_CONTACT_GROUP46,
			[MultiRow]
			FU_DP_CONTACT_GROUP47,
			[MultiRow]
			FU_DP_CONTACT_GROUP48,
			[MultiRow]
			FU_DP_CONTACT_GROUP49,
			[MultiRow]
			FU_DP_CONTACT_GROUP50,
			[MultiRow]
			FU_DP_CONTACT_GROUP51,
			[MultiRow]
			FU_DP_CONTACT_GROUP52,
			[MultiRow]
			FU_DP_CONTACT_GROUP53,
			[MultiRow]
			FU_DP_CONTACT_GROUP54,
			[MultiRow]
			FU_DP_CONTACT_GROUP55,
			[MultiRow]
			FU_DP_CONTACT_GROUP56,
			[MultiRow]
			FU_DP_CONTACT_GROUP57,
			[MultiRow]
			FU_DP_CONTACT_GROUP58,
			[MultiRow]
			FU_DP_CONTACT_GROUP59,
			[MultiRow]
			FU_DP_CONTACT_GROUP60,
			[MultiRow]
			FU_DP_CONTACT_GROUP61,
			[MultiRow]
			FU_DP_CONTACT_GROUP62,
			[MultiRow]
			FU_DP_CONTACT_GROUP63,
			[MultiRow]
			FU_DP_CONTACT_GROUP64,
			[MultiRow]
			FU_DP_CONTACT_GROUP65,
			[MultiRow]
			FU_DP_CONTACT_GROUP66,
			[MultiRow]
			FU_DP_CONTACT_GROUP67,
			[MultiRow]
			FU_DP_CONTACT_GROUP68,
			[MultiRow]
			FU_DP_CONTACT_GROUP69,
			[MultiRow]
			FU_DP_CONTACT_GROUP70,
			[MultiRow]
			FU_DP_CONTACT_GROUP71,
			[MultiRow]
			FU_DP_CONTACT_GROUP72,
			[MultiRow]
			FU_DP_CONTACT_GROUP73,
			[MultiRow]
			FU_DP_CONTACT_GROUP74,
			[MultiRow]
			FU_DP_CONTACT_GROUP75,
			[MultiRow]
			FU_DP_CONTACT_GROUP76,
			[MultiRow]
			FU_DP_CONTACT_GROUP77,
			[MultiRow]
			FU_DP_CONTACT_GROUP78,
			[MultiRow]
			FU_DP_CONTACT_GROUP79,
			[MultiRow]
			FU_DP_CONTACT_GROUP80,
			[MultiRow]
			FU_DP_CONTACT_GROUP81,
			[MultiRow]
			FU_DP_CONTACT_GROUP82,
			[MultiRow]
			FU_DP_CONTACT_GROUP83,
			[MultiRow]
			FU_DP_CONTACT_GROUP84,
			[MultiRow]
			FU_DP_CONTACT_GROUP85,
			[MultiRow]
			FU_DP_CONTACT_GROUP86,
			[MultiRow]
			FU_DP_CONTACT_GROUP87,
			[MultiRow]
			FU_DP_CONTACT_GROUP88,
			[MultiRow]
			FU_DP_CONTACT_GROUP89,
			[MultiRow]
			FU_DP_CONTACT_GROUP90,
			[MultiRow]
			FU_DP_CONTACT_GROUP91,
			[MultiRow]
			FU_DP_CONTACT_GROUP92,
			[MultiRow]
			FU_DP_CONTACT_GROUP93,
			[MultiRow]
			FU_DP_CONTACT_GROUP94,
			[MultiRow]
			FU_DP_CONTACT_GROUP95,
			[MultiRow]
			FU_DP_CONTACT_GROUP96,
			[MultiRow]
			FU_DP_CONTACT_GROUP97,
			[MultiRow]
			FU_DP_CONTACT_GROUP98,
			[MultiRow]
			FU_DP_CONTACT_GROUP99,
			[MultiRow]
			FU_IP_UNLOCK_SET,
			/// <summary>
			/// Variants such as _ENC and _VER4 are separate members with their own values and
			/// attributes. Their member-level ReleaseVersion differs from the enum-level Ix, so a
			/// reader that checks both levels sees different versions for the base key and its
			/// variants.
			/// </summary>
			[MultiRow]
			[ReleaseVersion(IxgConsts.EVersion.IxgPhase1A)]
			[IxData]
			FU_IP_UNLOCK_SET_ENC,
			[MultiRow]
			[ReleaseVersion(IxgConsts.EVersion.IxgPhase1)]
			[IxData]
			FU_IP_UNLOCK_SET_VER4,
			[MultiRow]
			[ReleaseVersion(IxgConsts.EVersion.IxgPhase1A)]
			[IxData]
			FU_IP_UNLOCK_SET_VER4_ENC,
			[MultiRow]
			FU_NW_CAMERA_INTERLOCK_VER3,
			[MultiRow]
			[ReleaseVersion(IxgConsts.EVersion.IxgPhase1A)]
			[IxData]
			FU_NW_CAMERA_INTERLOCK_VER3_ENC,
			[MultiRow]
			FU_NW_CAMERA_VIDEO_SET,
			[MultiRow]
			FU_REC_WEEKLY_SCHED_FRI,
			[MultiRow]
			FU_REC_WEEKLY_SCHED_MON,
			[MultiRow]
			FU_REC_WEEKLY_SCHED_SAT,
			[MultiRow]
			FU_REC_WEEKLY_SCHED_SUN,
			[MultiRow]
			FU_REC_WEEKLY_SCHED_THR,
			[MultiRow]
			FU_REC_WEEKLY_SCHED_TUE,
			[MultiRow]
			FU_REC_WEEKLY_SCHED_WED,
			[MultiRow]
			FU_SIF_COMMUNICATION_SET,
			[ReleaseVersion(IxgConsts.EVersion.IxgPhase1A)]
			[IxData]
			FU_SECURITY_EAP_USER_PASS_ENC,
			/// <summary>
			/// Carries no attributes, unlike its neighbors, so a reflection lookup of MultiRow,
			/// IxData or a member-level ReleaseVersion finds none on this member.
			/// </summary>
			FU_SCREEN_MODE,
			[MultiRow]
			[ReleaseVersion(IxgConsts.EVersion.IxgPhase1A)]
			FU_AUTOMATIC_OPEN_CONTACT_OUTPUT,
			[ReleaseVersion(IxgConsts.EVersion.IxgPhase1A)]
			[IxData]
			FU_AUTH_PASSWORD_ENC,
			[ReleaseVersion(IxgConsts.EVersion.IxgPhase1A)]
			[IxData]
			FU_UNLOCK_KEY_ENC,
			[MultiRow]
			[ReleaseVersion(IxgConsts.EVersion.IxgPhase1A)]
			[IxData]
			FU_LOCATION_MESSAGE_ENC
		}

		/// <summary>
		/// PA_ALL_PAGING_SELECT repeats the enum-level NewIx on itself, while every VER5 member
		/// carries IxgPhase1A instead. All six members carry IxData.
		/// </summary>
		[ReleaseVersion(IxgConsts.EVersion.NewIx)]
		public enum PA
		{
			[IxData]
			[MultiRow]
			[ReleaseVersion(IxgConsts.EVersion.NewIx)]
			PA_ALL_PAGING_SELECT,
			[IxData]
			[MultiRow]
			[ReleaseVersion(IxgConsts.EVersion.IxgPhase1A)]
			PA_ALL_PAGING_SELECT_VER5,
			[IxData]
			[ReleaseVersion(IxgConsts.EVersion.IxgPhase1A)]
			PA_CONTACT_INPUT1_DST_GRUP_VER5,
			[IxData]
			[ReleaseVersion(IxgConsts.EVersion.IxgPhase1A)]
			PA_CONTACT_INPUT2_DST_GRUP_VER5,
			[IxData]
			[ReleaseVersion(IxgConsts.EVersion.IxgPhase1A)]
			PA_CONTACT_INPUT3_DST_GRUP_VER5,
			[IxData]
			[ReleaseVersion(IxgConsts.EVersion.IxgPhase1A)]
			PA_CONTACT_INPUT4_DST_GRUP_VER5
		}

		[ReleaseVersion(IxgConsts.EVersion.IxgPhase1)]
		public enum GW
		{
			/// <summary>
			/// Only the two gateway-info members carry MultiRow. GW_GATEWAY_INFO is 0 and its VER5
			/// variant is 1, so the older key keeps the lower value.
			/// </summary>
			[MultiRow]
			GW_GATEWAY_INFO,
			[MultiRow]
			[ReleaseVersion(IxgConsts.EVersion.IxgPhase1A)]
			GW_GATEWAY_INFO_VER5,
			GW_GATEWAY_CHG_PRIORITY,
			GW_GATEWAY_NO,
			GW_GATEWAY_SERIALNO,
			GW_TALK_CH_NUM,
			/// <summary>
			/// The nine IVR language members take consecutive values 6 through 14, from JPN to FIN.
			/// Adding a language in the middle would shift GW_IVR_TIMEOUT and every later member,
			/// which currently run from 15 to 18.
			/// </summary>
			[ReleaseVersion(IxgConsts.EVersion.IxgPhase1A)]
			GW_IVR_LANGUAGE_JPN,
			[ReleaseVersion(IxgConsts.EVersion.IxgPhase1A)]
			GW_IVR_LANGUAGE_ENG,
			[ReleaseVersion(IxgConsts.EVersion.IxgPhase1A)]
			GW_IVR_LANGUAGE_FRE,
			[ReleaseVersion(IxgConsts.EVersion.IxgPhase1A)]
			GW_IVR_LANGUAGE_SPA,
			[ReleaseVersion(IxgConsts.EVersion.IxgPhase1A)]
			GW_IVR_LANGUAGE_DUT,
			[ReleaseVersion(IxgConsts.EVersion.IxgPhase1A)]
			GW_IVR_LANGUAGE_GER,
			[ReleaseVersion(IxgConsts.EVersion.IxgPhase1A)]
			GW_IVR_LANGUAGE_ITA,
			[ReleaseVersion(IxgConsts.EVersion.IxgPhase1A)]
			GW_IVR_LANGUAGE_NOR,
			[ReleaseVersion(IxgConsts.EVersion.IxgPhase1A)]
			GW_IVR_LANGUAGE_FIN,
			[ReleaseVersion(IxgConsts.EVersion.IxgPhase1A)]
			GW_IVR_TIMEOUT,
			[ReleaseVersion(IxgConsts.EVersion.IxgPhase1A)]
			GW_COMMUNICATION_METHOD,
			[ReleaseVersion(IxgConsts.EVersion.IxgPhase1A)]
			GW_SIM_SETTING,
			[ReleaseVersion(IxgConsts.EVersion.IxgPhase1A)]
			GW_PHONE_UNLOCK_KEY
		}

		[ReleaseVersion(IxgConsts.EVersion.IxgPhase1)]
		public enum LC
		{
			/// <summary>
			/// The only LC member without MultiRow. No LC member carries a member-level
			/// ReleaseVersion, so each has only the enum-level IxgPhase1.
			/// </summary>
			LC_GO_OUT_USE,
			[MultiRow]
			LC_GO_OUT_LIST,
			[MultiRow]
			LC_LIFTCONTROL_INFO,
			[MultiRow]
			LC_GETTING_OFF_LIST_ROOM,
			[MultiRow]
			LC_MEETING_LIST
		}

		[ReleaseVersion(IxgConsts.EVersion.Ix)]
		public enum NE
		{
			/// <summary>
			/// Every NE member carries IxData. Only the three SIP password _ENC members add a
			/// member-level ReleaseVersion.
			/// </summary>
			[IxData]
			NE_HOST_NAME,
			[IxData]
			NE_IPV4_SRC_ADDR,
			[IxData]
			NE_SUBNET_MASK,
			[IxData]
			NE_IPV6_SRC_ADDR,
			[IxData]
			NE_IPV4_PRIMARY_SIP_ADDR,
			[IxData]
			NE_IPV6_PRIMARY_SIP_ADDR,
			[IxData]
			NE_IPV4_SECONDARY_SIP_ADDR,
			[IxData]
			NE_IPV6_SECONDARY_SIP_ADDR,
			[IxData]
			NE_IPV4_TERTIARY_SIP_ADDR,
			[IxData]
			NE_IPV6_TERTIARY_SIP_ADDR,
			/// <summary>
			/// Has value 10, a plain enum position that is unrelated to the values 1 and 2 declared
			/// in EPbxConnectType.
			/// </summary>
			[IxData]
			NE_PBX_CONNECT_TYPE,
			[IxData]
			[ReleaseVersion(IxgConsts.EVersion.IxgPhase1A)]
			NE_PRIMARY_SIP_PASS_ENC,
			[IxData]
			[ReleaseVersion(IxgConsts.EVersion.IxgPhase1A)]
			NE_SECONDARY_SIP_PASS_ENC,
			[IxData]
			[ReleaseVersion(IxgConsts.EVersion.IxgPhase1A)]
			NE_TERTIARY_SIP_PASS_ENC
		}

		[ReleaseVersion(IxgConsts.EVersion.IxgPhase1A)]
		public enum ME
		{
			/// <summary>
			/// The only member, with implicit value 0. Its member-level ReleaseVersion equals the
			/// enum-level one.
			/// </summary>
			[ReleaseVersion(IxgConsts.EVersion.IxgPhase1A)]
			ME_UNLOCK_CARD_OVERWRITTEN_MODE
		}
		#endregion

	}
}
