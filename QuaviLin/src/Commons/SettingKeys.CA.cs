/*
 * Declares setting keys as a nested enum, CA, inside the static partial class SettingKeys, which
 * other files can extend with further members of that class. No member has an explicit value, so
 * each key's underlying integer is its position in declaration order, counting from zero. The 187
 * members therefore run from 0 to 186. They fall into five runs: ten call keys, six contact-input
 * tone keys, eight schedule keys for each of contact inputs one to six, the same eight for inputs
 * seven to nine, and ninety-nine contact-group keys. Per-member attributes mark which keys are
 * MultiRow and which carry IxData, and inputs seven to nine also get a second release marker.
 */
using Newtonsoft.Json;

namespace QuaviLin.Commons {
    public static partial class SettingKeys {


        /// <summary>
        /// The enum-level ReleaseVersion names IxgConsts.EVersion.Ix. An attribute placed on a
        /// member is read from that member's field, not from the enum type, so reflection needs
        /// separate lookups to see both the type-level value and any member-level one.
        /// </summary>
        [ReleaseVersion(IxgConsts.EVersion.Ix)]
        public enum CA {
            /// <summary>
            /// These ten keys hold values 0 through 9. Because values follow position, inserting,
            /// removing or reordering any member shifts the integer of every key after it. Anything
            /// that stores or compares keys by number rather than by name would then land on a
            /// different key. The weekly keys are listed FRI, MON, SAT, SUN, THR, TUE, WED, which
            /// is alphabetical order, not calendar order.
            /// </summary>
            [MultiRow] CA_CALL_INDIVIDUAL_SCHED,
            [MultiRow] CA_CALL_WEEKLY_SCHED_FRI,
            [MultiRow] CA_CALL_WEEKLY_SCHED_MON,
            [MultiRow] CA_CALL_WEEKLY_SCHED_SAT,
            [MultiRow] CA_CALL_WEEKLY_SCHED_SUN,
            [MultiRow] CA_CALL_WEEKLY_SCHED_THR,
            [MultiRow] CA_CALL_WEEKLY_SCHED_TUE,
            [MultiRow] CA_CALL_WEEKLY_SCHED_WED,
            [MultiRow] CA_DP_CALL_DST,
            [MultiRow] CA_RING_TONE_KIND,

            /// <summary>
            /// Six tone keys, values 10 to 15, one for each contact input from one through six.
            /// Unlike the schedule keys around them, they carry no MultiRow attribute. This enum
            /// has no tone key for inputs seven to nine.
            /// </summary>
            CA_CONTACT_INPUT1_CALL_TONE_KIND,
            CA_CONTACT_INPUT2_CALL_TONE_KIND,
            CA_CONTACT_INPUT3_CALL_TONE_KIND,
            CA_CONTACT_INPUT4_CALL_TONE_KIND,
            CA_CONTACT_INPUT5_CALL_TONE_KIND,
            CA_CONTACT_INPUT6_CALL_TONE_KIND,
            /// <summary>
            /// Each contact input from one to six gets a block of eight keys: its individual
            /// schedule first, then the seven weekday keys in the same alphabetical order as the
            /// call keys above. Input N's block starts at 16 + (N - 1) * 8. For example, input 3
            /// starts at 32 with INDIVIDUAL_SCHED, and its SAT key is 32 + 3 = 35 because SAT is
            /// third in that weekday order.
            /// </summary>
            [MultiRow] CA_CONTACT_INPUT1_INDIVIDUAL_SCHED,
            [MultiRow] CA_CONTACT_INPUT1_WEEKLY_SCHED_FRI,
            [MultiRow] CA_CONTACT_INPUT1_WEEKLY_SCHED_MON,
            [MultiRow] CA_CONTACT_INPUT1_WEEKLY_SCHED_SAT,
            [MultiRow] CA_CONTACT_INPUT1_WEEKLY_SCHED_SUN,
            [MultiRow] CA_CONTACT_INPUT1_WEEKLY_SCHED_THR,
            [MultiRow] CA_CONTACT_INPUT1_WEEKLY_SCHED_TUE,
            [MultiRow] CA_CONTACT_INPUT1_WEEKLY_SCHED_WED,
            [MultiRow] CA_CONTACT_INPUT2_INDIVIDUAL_SCHED,
            [MultiRow] CA_CONTACT_INPUT2_WEEKLY_SCHED_FRI,
            [MultiRow] CA_CONTACT_INPUT2_WEEKLY_SCHED_MON,
            [MultiRow] CA_CONTACT_INPUT2_WEEKLY_SCHED_SAT,
            [MultiRow] CA_CONTACT_INPUT2_WEEKLY_SCHED_SUN,
            [MultiRow] CA_CONTACT_INPUT2_WEEKLY_SCHED_THR,
            [MultiRow] CA_CONTACT_INPUT2_WEEKLY_SCHED_TUE,
            [MultiRow] CA_CONTACT_INPUT2_WEEKLY_SCHED_WED,
            [MultiRow] CA_CONTACT_INPUT3_INDIVIDUAL_SCHED,
            [MultiRow] CA_CONTACT_INPUT3_WEEKLY_SCHED_FRI,
            [MultiRow] CA_CONTACT_INPUT3_WEEKLY_SCHED_MON,
            [MultiRow] CA_CONTACT_INPUT3_WEEKLY_SCHED_SAT,
            [MultiRow] CA_CONTACT_INPUT3_WEEKLY_SCHED_SUN,
            [MultiRow] CA_CONTACT_INPUT3_WEEKLY_SCHED_THR,
            [MultiRow] CA_CONTACT_INPUT3_WEEKLY_SCHED_TUE,
            [MultiRow] CA_CONTACT_INPUT3_WEEKLY_SCHED_WED,
            [MultiRow] CA_CONTACT_INPUT4_INDIVIDUAL_SCHED,
            [MultiRow] CA_CONTACT_INPUT4_WEEKLY_SCHED_FRI,
            [MultiRow] CA_CONTACT_INPUT4_WEEKLY_SCHED_MON,
            [MultiRow] CA_CONTACT_INPUT4_WEEKLY_SCHED_SAT,
            [MultiRow] CA_CONTACT_INPUT4_WEEKLY_SCHED_SUN,
            [MultiRow] CA_CONTACT_INPUT4_WEEKLY_SCHED_THR,
            [MultiRow] CA_CONTACT_INPUT4_WEEKLY_SCHED_TUE,
            [MultiRow] CA_CONTACT_INPUT4_WEEKLY_SCHED_WED,
            [MultiRow] CA_CONTACT_INPUT5_INDIVIDUAL_SCHED,
            [MultiRow] CA_CONTACT_INPUT5_WEEKLY_SCHED_FRI,
            [MultiRow] CA_CONTACT_INPUT5_WEEKLY_SCHED_MON,
            [MultiRow] CA_CONTACT_INPUT5_WEEKLY_SCHED_SAT,
            [MultiRow] CA_CONTACT_INPUT5_WEEKLY_SCHED_SUN,
            [MultiRow] CA_CONTACT_INPUT5_WEEKLY_SCHED_THR,
            [MultiRow] CA_CONTACT_INPUT5_WEEKLY_SCHED_TUE,
            [MultiRow] CA_CONTACT_INPUT5_WEEKLY_SCHED_WED,
            /// <summary>
            /// Input six's block covers 56 to 63, the last block before the second release group,
            /// so the key after its WED key is 64.
            /// </summary>
            [MultiRow] CA_CONTACT_INPUT6_INDIVIDUAL_SCHED,
            [MultiRow] CA_CONTACT_INPUT6_WEEKLY_SCHED_FRI,
            [MultiRow] CA_CONTACT_INPUT6_WEEKLY_SCHED_MON,
            [MultiRow] CA_CONTACT_INPUT6_WEEKLY_SCHED_SAT,
            [MultiRow] CA_CONTACT_INPUT6_WEEKLY_SCHED_SUN,
            [MultiRow] CA_CONTACT_INPUT6_WEEKLY_SCHED_THR,
            [MultiRow] CA_CONTACT_INPUT6_WEEKLY_SCHED_TUE,
            [MultiRow] CA_CONTACT_INPUT6_WEEKLY_SCHED_WED,


            /// <summary>
            /// Inputs seven to nine keep the same eight-key layout and continue the numbering:
            /// input 7 starts at 64 and input 9 ends with WED at 87. Besides MultiRow, these
            /// members carry IxData and their own ReleaseVersion naming
            /// IxgConsts.EVersion.IxgPhase1, alongside the Ix value on the enum itself.
            /// </summary>
            [MultiRow, IxData] [ReleaseVersion(IxgConsts.EVersion.IxgPhase1)] CA_CONTACT_INPUT7_INDIVIDUAL_SCHED,
            [MultiRow, IxData] [ReleaseVersion(IxgConsts.EVersion.IxgPhase1)] CA_CONTACT_INPUT7_WEEKLY_SCHED_FRI,
            [MultiRow, IxData] [ReleaseVersion(IxgConsts.EVersion.IxgPhase1)] CA_CONTACT_INPUT7_WEEKLY_SCHED_MON,
            [MultiRow, IxData] [ReleaseVersion(IxgConsts.EVersion.IxgPhase1)] CA_CONTACT_INPUT7_WEEKLY_SCHED_SAT,
            [MultiRow, IxData] [ReleaseVersion(IxgConsts.EVersion.IxgPhase1)] CA_CONTACT_INPUT7_WEEKLY_SCHED_SUN,
            [MultiRow, IxData] [ReleaseVersion(IxgConsts.EVersion.IxgPhase1)] CA_CONTACT_INPUT7_WEEKLY_SCHED_THR,
            [MultiRow, IxData] [ReleaseVersion(IxgConsts.EVersion.IxgPhase1)] CA_CONTACT_INPUT7_WEEKLY_SCHED_TUE,
            [MultiRow, IxData] [ReleaseVersion(IxgConsts.EVersion.IxgPhase1)] CA_CONTACT_INPUT7_WEEKLY_SCHED_WED,
            /// <summary>
            /// Input eight's block starts at 64 + (8 - 7) * 8 = 72 and ends at 79.
            /// </summary>
            [MultiRow, IxData] [ReleaseVersion(IxgConsts.EVersion.IxgPhase1)] CA_CONTACT_INPUT8_INDIVIDUAL_SCHED,
            [MultiRow, IxData] [ReleaseVersion(IxgConsts.EVersion.IxgPhase1)] CA_CONTACT_INPUT8_WEEKLY_SCHED_FRI,
            [MultiRow, IxData] [ReleaseVersion(IxgConsts.EVersion.IxgPhase1)] CA_CONTACT_INPUT8_WEEKLY_SCHED_MON,
            [MultiRow, IxData] [ReleaseVersion(IxgConsts.EVersion.IxgPhase1)] CA_CONTACT_INPUT8_WEEKLY_SCHED_SAT,
            [MultiRow, IxData] [ReleaseVersion(IxgConsts.EVersion.IxgPhase1)] CA_CONTACT_INPUT8_WEEKLY_SCHED_SUN,
            [MultiRow, IxData] [ReleaseVersion(IxgConsts.EVersion.IxgPhase1)] CA_CONTACT_INPUT8_WEEKLY_SCHED_THR,
            [MultiRow, IxData] [ReleaseVersion(IxgConsts.EVersion.IxgPhase1)] CA_CONTACT_INPUT8_WEEKLY_SCHED_TUE,
            [MultiRow, IxData] [ReleaseVersion(IxgConsts.EVersion.IxgPhase1)] CA_CONTACT_INPUT8_WEEKLY_SCHED_WED,
            /// <summary>
            /// Input nine's block covers 80 to 87, closing the schedule keys.
            /// </summary>
            [MultiRow, IxData] [ReleaseVersion(IxgConsts.EVersion.IxgPhase1)] CA_CONTACT_INPUT9_INDIVIDUAL_SCHED,
            [MultiRow, IxData] [ReleaseVersion(IxgConsts.EVersion.IxgPhase1)] CA_CONTACT_INPUT9_WEEKLY_SCHED_FRI,
            [MultiRow, IxData] [ReleaseVersion(IxgConsts.EVersion.IxgPhase1)] CA_CONTACT_INPUT9_WEEKLY_SCHED_MON,
            [MultiRow, IxData] [ReleaseVersion(IxgConsts.EVersion.IxgPhase1)] CA_CONTACT_INPUT9_WEEKLY_SCHED_SAT,
            [MultiRow, IxData] [ReleaseVersion(IxgConsts.EVersion.IxgPhase1)] CA_CONTACT_INPUT9_WEEKLY_SCHED_SUN,
            [MultiRow, IxData] [ReleaseVersion(IxgConsts.EVersion.IxgPhase1)] CA_CONTACT_INPUT9_WEEKLY_SCHED_THR,
            [MultiRow, IxData] [ReleaseVersion(IxgConsts.EVersion.IxgPhase1)] CA_CONTACT_INPUT9_WEEKLY_SCHED_TUE,
            [MultiRow, IxData] [ReleaseVersion(IxgConsts.EVersion.IxgPhase1)] CA_CONTACT_INPUT9_WEEKLY_SCHED_WED,

            /// <summary>
            /// Ninety-nine contact-group keys follow, each MultiRow with IxData but with no
            /// member-level release marker. Group NN has value 87 + NN, so GROUP01 is 88 and
            /// GROUP50 is 137. The number in each name is zero-padded to two digits, so sorting
            /// these names as plain strings keeps them in group order, with GROUP09 before GROUP10.
            /// </summary>
            [MultiRow, IxData] CA_DP_CONTACT_GROUP01_VER3,
            [MultiRow, IxData] CA_DP_CONTACT_GROUP02_VER3,
            [MultiRow, IxData] CA_DP_CONTACT_GROUP03_VER3,
            [MultiRow, IxData] CA_DP_CONTACT_GROUP04_VER3,
            [MultiRow, IxData] CA_DP_CONTACT_GROUP05_VER3,
            [MultiRow, IxData] CA_DP_CONTACT_GROUP06_VER3,
            [MultiRow, IxData] CA_DP_CONTACT_GROUP07_VER3,
            [MultiRow, IxData] CA_DP_CONTACT_GROUP08_VER3,
            [MultiRow, IxData] CA_DP_CONTACT_GROUP09_VER3,
            [MultiRow, IxData] CA_DP_CONTACT_GROUP10_VER3,
            [MultiRow, IxData] CA_DP_CONTACT_GROUP11_VER3,
            [MultiRow, IxData] CA_DP_CONTACT_GROUP12_VER3,
            [MultiRow, IxData] CA_DP_CONTACT_GROUP13_VER3,
            [MultiRow, IxData] CA_DP_CONTACT_GROUP14_VER3,
            [MultiRow, IxData] CA_DP_CONTACT_GROUP15_VER3,
            [MultiRow, IxData] CA_DP_CONTACT_GROUP16_VER3,
            [MultiRow, IxData] CA_DP_CONTACT_GROUP17_VER3,
            [MultiRow, IxData] CA_DP_CONTACT_GROUP18_VER3,
            [MultiRow, IxData] CA_DP_CONTACT_GROUP19_VER3,
            [MultiRow, IxData] CA_DP_CONTACT_GROUP20_VER3,
            [MultiRow, IxData] CA_DP_CONTACT_GROUP21_VER3,
            [MultiRow, IxData] CA_DP_CONTACT_GROUP22_VER3,
            [MultiRow, IxData] CA_DP_CONTACT_GROUP23_VER3,
            [MultiRow, IxData] CA_DP_CONTACT_GROUP24_VER3,
            [MultiRow, IxData] CA_DP_CONTACT_GROUP25_VER3,
            [MultiRow, IxData] CA_DP_CONTACT_GROUP26_VER3,
            [MultiRow, IxData] CA_DP_CONTACT_GROUP27_VER3,
            [MultiRow, IxData] CA_DP_CONTACT_GROUP28_VER3,
            [MultiRow, IxData] CA_DP_CONTACT_GROUP29_VER3,
            [MultiRow, IxData] CA_DP_CONTACT_GROUP30_VER3,
            [MultiRow, IxData] CA_DP_CONTACT_GROUP31_VER3,
            [MultiRow, IxData] CA_DP_CONTACT_GROUP32_VER3,
            [MultiRow, IxData] CA_DP_CONTACT_GROUP33_VER3,
            [MultiRow, IxData] CA_DP_CONTACT_GROUP34_VER3,
            [MultiRow, IxData] CA_DP_CONTACT_GROUP35_VER3,
            [MultiRow, IxData] CA_DP_CONTACT_GROUP36_VER3,
            [MultiRow, IxData] CA_DP_CONTACT_GROUP37_VER3,
            [MultiRow, IxData] CA_DP_CONTACT_GROUP38_VER3,
            [MultiRow, IxData] CA_DP_CONTACT_GROUP39_VER3,
            [MultiRow, IxData] CA_DP_CONTACT_GROUP40_VER3,
            [MultiRow, IxData] CA_DP_CONTACT_GROUP41_VER3,
            [MultiRow, IxData] CA_DP_CONTACT_GROUP42_VER3,
            [MultiRow, IxData] CA_DP_CONTACT_GROUP43_VER3,
            [MultiRow, IxData] CA_DP_CONTACT_GROUP44_VER3,
            [MultiRow, IxData] CA_DP_CONTACT_GROUP45_VER3,
            [MultiRow, IxData] CA_DP_CONTACT_GROUP46_VER3,
            [MultiRow, IxData] CA_DP_CONTACT_GROUP47_VER3,
            [MultiRow, IxData] CA_DP_CONTACT_GROUP48_VER3,
            [MultiRow, IxData] CA_DP_CONTACT_GROUP49_VER3,
            [MultiRow, IxData] CA_DP_CONTACT_GROUP50_VER3,
            [MultiRow, IxData] CA_DP_CONTACT_GROUP51_VER3,
            [MultiRow, IxData] CA_DP_CONTACT_GROUP52_VER3,
            [MultiRow, IxData] CA_DP_CONTACT_GROUP53_VER3,
            [MultiRow, IxData] CA_DP_CONTACT_GROUP54_VER3,
            [MultiRow, IxData] CA_DP_CONTACT_GROUP55_VER3,
            [MultiRow, IxData] CA_DP_CONTACT_GROUP56_VER3,
            [MultiRow, IxData] CA_DP_CONTACT_GROUP57_VER3,
            [MultiRow, IxData] CA_DP_CONTACT_GROUP58_VER3,
            [MultiRow, IxData] CA_DP_CONTACT_GROUP59_VER3,
            [MultiRow, IxData] CA_DP_CONTACT_GROUP60_VER3,
            [MultiRow, IxData] CA_DP_CONTACT_GROUP61_VER3,
            [MultiRow, IxData] CA_DP_CONTACT_GROUP62_VER3,
            [MultiRow, IxData] CA_DP_CONTACT_GROUP63_VER3,
            [MultiRow, IxData] CA_DP_CONTACT_GROUP64_VER3,
            [MultiRow, IxData] CA_DP_CONTACT_GROUP65_VER3,
            [MultiRow, IxData] CA_DP_CONTACT_GROUP66_VER3,
            [MultiRow, IxData] CA_DP_CONTACT_GROUP67_VER3,
            [MultiRow, IxData] CA_DP_CONTACT_GROUP68_VER3,
            [MultiRow, IxData] CA_DP_CONTACT_GROUP69_VER3,
            [MultiRow, IxData] CA_DP_CONTACT_GROUP70_VER3,
            [MultiRow, IxData] CA_DP_CONTACT_GROUP71_VER3,
            [MultiRow, IxData] CA_DP_CONTACT_GROUP72_VER3,
            [MultiRow, IxData] CA_DP_CONTACT_GROUP73_VER3,
            [MultiRow, IxData] CA_DP_CONTACT_GROUP74_VER3,
            [MultiRow, IxData] CA_DP_CONTACT_GROUP75_VER3,
            [MultiRow, IxData] CA_DP_CONTACT_GROUP76_VER3,
            [MultiRow, IxData] CA_DP_CONTACT_GROUP77_VER3,
            [MultiRow, IxData] CA_DP_CONTACT_GROUP78_VER3,
            [MultiRow, IxData] CA_DP_CONTACT_GROUP79_VER3,
            [MultiRow, IxData] CA_DP_CONTACT_GROUP80_VER3,
            [MultiRow, IxData] CA_DP_CONTACT_GROUP81_VER3,
            [MultiRow, IxData] CA_DP_CONTACT_GROUP82_VER3,
            [MultiRow, IxData] CA_DP_CONTACT_GROUP83_VER3,
            [MultiRow, IxData] CA_DP_CONTACT_GROUP84_VER3,
            [MultiRow, IxData] CA_DP_CONTACT_GROUP85_VER3,
            [MultiRow, IxData] CA_DP_CONTACT_GROUP86_VER3,
            [MultiRow, IxData] CA_DP_CONTACT_GROUP87_VER3,
            [MultiRow, IxData] CA_DP_CONTACT_GROUP88_VER3,
            [MultiRow, IxData] CA_DP_CONTACT_GROUP89_VER3,
            [MultiRow, IxData] CA_DP_CONTACT_GROUP90_VER3,
            [MultiRow, IxData] CA_DP_CONTACT_GROUP91_VER3,
            [MultiRow, IxData] CA_DP_CONTACT_GROUP92_VER3,
            [MultiRow, IxData] CA_DP_CONTACT_GROUP93_VER3,
            [MultiRow, IxData] CA_DP_CONTACT_GROUP94_VER3,
            [MultiRow, IxData] CA_DP_CONTACT_GROUP95_VER3,
            [MultiRow, IxData] CA_DP_CONTACT_GROUP96_VER3,
            [MultiRow, IxData] CA_DP_CONTACT_GROUP97_VER3,
            [MultiRow, IxData] CA_DP_CONTACT_GROUP98_VER3,
            /// <summary>
            /// GROUP99, at 186, is the last member and the highest underlying value. C# allows the
            /// trailing comma after it, and it has no effect. A key appended below would take 187
            /// without shifting any existing value, unlike an insertion anywhere above.
            /// </summary>
            [MultiRow, IxData] CA_DP_CONTACT_GROUP99_VER3,
        }
    }
}
