using System.Collections.Generic;

namespace QuaviLin.Commons
{
    /// <summary>
    /// Setting keys.
    /// </summary>
    public static partial class SettingKeys
    {
        /// <summary>
        /// Control unit setting keys.
        /// </summary>
        [ReleaseVersion(IxgConsts.EVersion.Ix)]
        public enum CU
        {
            /// <summary>
            /// List of Contact#1-Open schedule rule representations.
            /// </summary>
            [MultiRow]
            CU_CONTACT_OUTPUT_1_INDIVIDUAL_SCHED = 0,

            /// <summary>
            /// Monday schedule of open time of Contact#1.
            /// </summary>
            [MultiRow]
            CU_CONTACT_OUTPUT_1_WEEKLY_SCHED_MON = 2,

            /// <summary>
            /// Tuesday schedule of open time of Contact#1.
            /// </summary>
            [MultiRow]
            CU_CONTACT_OUTPUT_1_WEEKLY_SCHED_TUE = 6,

            /// <summary>
            /// Wednesday schedule of open time of Contact#1.
            /// </summary>
            [MultiRow]
            CU_CONTACT_OUTPUT_1_WEEKLY_SCHED_WED = 7,

            /// <summary>
            /// Thursday schedule of open time of Contact#1.
            /// </summary>
            [MultiRow]
            CU_CONTACT_OUTPUT_1_WEEKLY_SCHED_THR = 5,

            /// <summary>
            /// Friday schedule of open time of Contact#1.
            /// </summary>
            [MultiRow]
            CU_CONTACT_OUTPUT_1_WEEKLY_SCHED_FRI = 1,

            /// <summary>
            /// Satruday schedule of open time of Contact#1.
            /// </summary>
            [MultiRow]
            CU_CONTACT_OUTPUT_1_WEEKLY_SCHED_SAT = 3,

            /// <summary>
            /// Sunday schedule of open time of Contact#1.
            /// </summary>
            [MultiRow]
            CU_CONTACT_OUTPUT_1_WEEKLY_SCHED_SUN = 4,

            /// <summary>
            /// List of Contact#2-Open schedule rule representations.
            /// </summary>
            [MultiRow]
            CU_CONTACT_OUTPUT_2_INDIVIDUAL_SCHED = 8,

            /// <summary>
            /// Monday schedule of open time of Contact#2.
            /// </summary>
            [MultiRow]
            CU_CONTACT_OUTPUT_2_WEEKLY_SCHED_MON = 10,

            /// <summary>
            /// Tuesday schedule of open time of Contact#2.
            /// </summary>
            [MultiRow]
            CU_CONTACT_OUTPUT_2_WEEKLY_SCHED_TUE = 14,

            /// <summary>
            /// Wednesday schedule of open time of Contact#2.
            /// </summary>
            [MultiRow]
            CU_CONTACT_OUTPUT_2_WEEKLY_SCHED_WED = 15,

            /// <summary>
            /// Thursday schedule of open time of Contact#2.
            /// </summary>
            [MultiRow]
            CU_CONTACT_OUTPUT_2_WEEKLY_SCHED_THR = 13,

            /// <summary>
            /// Friday schedule of open time of Contact#2.
            /// </summary>
            [MultiRow]
            CU_CONTACT_OUTPUT_2_WEEKLY_SCHED_FRI = 9,

            /// <summary>
            /// Satruday schedule of open time of Contact#2.
            /// </summary>
            [MultiRow]
            CU_CONTACT_OUTPUT_2_WEEKLY_SCHED_SAT = 11,

            /// <summary>
            /// Sunday schedule of open time of Contact#2.
            /// </summary>
            [MultiRow]
            CU_CONTACT_OUTPUT_2_WEEKLY_SCHED_SUN = 12,

            /// <summary>
            /// List of Contact#3-Open schedule rule representations.
            /// </summary>
            [MultiRow]
            CU_CONTACT_OUTPUT_3_INDIVIDUAL_SCHED = 16,

            /// <summary>
            /// Monday schedule of open time of Contact#3.
            /// </summary>
            [MultiRow]
            CU_CONTACT_OUTPUT_3_WEEKLY_SCHED_MON = 18,

            /// <summary>
            /// Tuesday schedule of open time of Contact#3.
            /// </summary>
            [MultiRow]
            CU_CONTACT_OUTPUT_3_WEEKLY_SCHED_TUE = 22,

            /// <summary>
            /// Wednesday schedule of open time of Contact#3.
            /// </summary>
            [MultiRow]
            CU_CONTACT_OUTPUT_3_WEEKLY_SCHED_WED = 23,

            /// <summary>
            /// Thursday schedule of open time of Contact#3.
            /// </summary>
            [MultiRow]
            CU_CONTACT_OUTPUT_3_WEEKLY_SCHED_THR = 21,

            /// <summary>
            /// Friday schedule of open time of Contact#3.
            /// </summary>
            [MultiRow]
            CU_CONTACT_OUTPUT_3_WEEKLY_SCHED_FRI = 17,

            /// <summary>
            /// Satruday schedule of open time of Contact#3.
            /// </summary>
            [MultiRow]
            CU_CONTACT_OUTPUT_3_WEEKLY_SCHED_SAT = 19,

            /// <summary>
            /// Sunday schedule of open time of Contact#3.
            /// </summary>
            [MultiRow]
            CU_CONTACT_OUTPUT_3_WEEKLY_SCHED_SUN = 20,

            /// <summary>
            /// List of Contact#4-Open schedule rule representations.
            /// </summary>
            [MultiRow]
            CU_CONTACT_OUTPUT_4_INDIVIDUAL_SCHED = 24,

            /// <summary>
            /// Monday schedule of open time of Contact#4.
            /// </summary>
            [MultiRow]
            CU_CONTACT_OUTPUT_4_WEEKLY_SCHED_MON = 26,

            /// <summary>
            /// Tuesday schedule of open time of Contact#4.
            /// </summary>
            [MultiRow]
            CU_CONTACT_OUTPUT_4_WEEKLY_SCHED_TUE = 30,

            /// <summary>
            /// Wednesday schedule of open time of Contact#4.
            /// </summary>
            [MultiRow]
            CU_CONTACT_OUTPUT_4_WEEKLY_SCHED_WED = 31,

            /// <summary>
            /// Thursday schedule of open time of Contact#4.
            /// </summary>
            [MultiRow]
            CU_CONTACT_OUTPUT_4_WEEKLY_SCHED_THR = 29,

            /// <summary>
            /// Friday schedule of open time of Contact#4.
            /// </summary>
            [MultiRow]
            CU_CONTACT_OUTPUT_4_WEEKLY_SCHED_FRI = 25,

            /// <summary>
            /// Satruday schedule of open time of Contact#4.
            /// </summary>
            [MultiRow]
            CU_CONTACT_OUTPUT_4_WEEKLY_SCHED_SAT = 27,

            /// <summary>
            /// Sunday schedule of open time of Contact#4.
            /// </summary>
            [MultiRow]
            CU_CONTACT_OUTPUT_4_WEEKLY_SCHED_SUN = 28,

            /// <summary>
            /// List of Contact#5-Open schedule rule representations.
            /// </summary>
            [MultiRow]
            CU_CONTACT_OUTPUT_5_INDIVIDUAL_SCHED = 32,

            /// <summary>
            /// Monday schedule of open time of Contact#5.
            /// </summary>
            [MultiRow]
            CU_CONTACT_OUTPUT_5_WEEKLY_SCHED_MON = 34,

            /// <summary>
            /// Tuesday schedule of open time of Contact#5.
            /// </summary>
            [MultiRow]
            CU_CONTACT_OUTPUT_5_WEEKLY_SCHED_TUE = 38,

            /// <summary>
            /// Wednesday schedule of open time of Contact#5.
            /// </summary>
            [MultiRow]
            CU_CONTACT_OUTPUT_5_WEEKLY_SCHED_WED = 39,

            /// <summary>
            /// Thursday schedule of open time of Contact#5.
            /// </summary>
            [MultiRow]
            CU_CONTACT_OUTPUT_5_WEEKLY_SCHED_THR = 37,

            /// <summary>
            /// Friday schedule of open time of Contact#5.
            /// </summary>
            [MultiRow]
            CU_CONTACT_OUTPUT_5_WEEKLY_SCHED_FRI = 33,

            /// <summary>
            /// Satruday schedule of open time of Contact#5.
            /// </summary>
            [MultiRow]
            CU_CONTACT_OUTPUT_5_WEEKLY_SCHED_SAT = 35,

            /// <summary>
            /// Sunday schedule of open time of Contact#5.
            /// </summary>
            [MultiRow]
            CU_CONTACT_OUTPUT_5_WEEKLY_SCHED_SUN = 36,

            /// <summary>
            /// List of Contact#6-Open schedule rule representations.
            /// </summary>
            [MultiRow]
            CU_CONTACT_OUTPUT_6_INDIVIDUAL_SCHED = 40,

            /// <summary>
            /// Monday schedule of open time of Contact#6.
            /// </summary>
            [MultiRow]
            CU_CONTACT_OUTPUT_6_WEEKLY_SCHED_MON = 42,

            /// <summary>
            /// Tuesday schedule of open time of Contact#6.
            /// </summary>
            [MultiRow]
            CU_CONTACT_OUTPUT_6_WEEKLY_SCHED_TUE = 46,

            /// <summary>
            /// Wednesday schedule of open time of Contact#6.
            /// </summary>
            [MultiRow]
            CU_CONTACT_OUTPUT_6_WEEKLY_SCHED_WED = 47,

            /// <summary>
            /// Thursday schedule of open time of Contact#6.
            /// </summary>
            [MultiRow]
            CU_CONTACT_OUTPUT_6_WEEKLY_SCHED_THR = 45,

            /// <summary>
            /// Friday schedule of open time of Contact#6.
            /// </summary>
            [MultiRow]
            CU_CONTACT_OUTPUT_6_WEEKLY_SCHED_FRI = 41,

            /// <summary>
            /// Satruday schedule of open time of Contact#6.
            /// </summary>
            [MultiRow]
            CU_CONTACT_OUTPUT_6_WEEKLY_SCHED_SAT = 43,

            /// <summary>
            /// Sunday schedule of open time of Contact#6.
            /// </summary>
            [MultiRow]
            CU_CONTACT_OUTPUT_6_WEEKLY_SCHED_SUN = 44,

            /// <summary>
            /// List of Contact#7-Open schedule rule representations.
            /// </summary>
            [MultiRow]
            CU_CONTACT_OUTPUT_7_INDIVIDUAL_SCHED = 48,

            /// <summary>
            /// Monday schedule of open time of Contact#7.
            /// </summary>
            [MultiRow]
            CU_CONTACT_OUTPUT_7_WEEKLY_SCHED_MON = 50,

            /// <summary>
            /// Tuesday schedule of open time of Contact#7.
            /// </summary>
            [MultiRow]
            CU_CONTACT_OUTPUT_7_WEEKLY_SCHED_TUE = 54,

            /// <summary>
            /// Wednesday schedule of open time of Contact#7.
            /// </summary>
            [MultiRow]
            CU_CONTACT_OUTPUT_7_WEEKLY_SCHED_WED = 55,

            /// <summary>
            /// Thursday schedule of open time of Contact#7.
            /// </summary>
            [MultiRow]
            CU_CONTACT_OUTPUT_7_WEEKLY_SCHED_THR = 53,

            /// <summary>
            /// Friday schedule of open time of Contact#7.
            /// </summary>
            [MultiRow]
            CU_CONTACT_OUTPUT_7_WEEKLY_SCHED_FRI = 49,

            /// <summary>
            /// Satruday schedule of open time of Contact#7.
            /// </summary>
            [MultiRow]
            CU_CONTACT_OUTPUT_7_WEEKLY_SCHED_SAT = 51,

            /// <summary>
            /// Sunday schedule of open time of Contact#7.
            /// </summary>
            [MultiRow]
            CU_CONTACT_OUTPUT_7_WEEKLY_SCHED_SUN = 52,

            /// <summary>
            /// List of Contact#8-Open schedule rule representations.
            /// </summary>
            [MultiRow]
            CU_CONTACT_OUTPUT_8_INDIVIDUAL_SCHED = 56,

            /// <summary>
            /// Monday schedule of open time of Contact#8.
            /// </summary>
            [MultiRow]
            CU_CONTACT_OUTPUT_8_WEEKLY_SCHED_MON = 58,

            /// <summary>
            /// Tuesday schedule of open time of Contact#8.
            /// </summary>
            [MultiRow]
            CU_CONTACT_OUTPUT_8_WEEKLY_SCHED_TUE = 62,

            /// <summary>
            /// Wednesday schedule of open time of Contact#8.
            /// </summary>
            [MultiRow]
            CU_CONTACT_OUTPUT_8_WEEKLY_SCHED_WED = 63,

            /// <summary>
            /// Thursday schedule of open time of Contact#8.
            /// </summary>
            [MultiRow]
            CU_CONTACT_OUTPUT_8_WEEKLY_SCHED_THR = 61,

            /// <summary>
            /// Friday schedule of open time of Contact#8.
            /// </summary>
            [MultiRow]
            CU_CONTACT_OUTPUT_8_WEEKLY_SCHED_FRI = 57,

            /// <summary>
            /// Satruday schedule of open time of Contact#8.
            /// </summary>
            [MultiRow]
            CU_CONTACT_OUTPUT_8_WEEKLY_SCHED_SAT = 59,

            /// <summary>
            /// Sunday schedule of open time of Contact#8.
            /// </summary>
            [MultiRow]
            CU_CONTACT_OUTPUT_8_WEEKLY_SCHED_SUN = 60,

            /// <summary>
            /// List of Contact#9-Open schedule rule representations.
            /// </summary>
            [MultiRow]
            CU_CONTACT_OUTPUT_9_INDIVIDUAL_SCHED = 64,

            /// <summary>
            /// Monday schedule of open time of Contact#9.
            /// </summary>
            [MultiRow]
            CU_CONTACT_OUTPUT_9_WEEKLY_SCHED_MON = 66,

            /// <summary>
            /// Tuesday schedule of open time of Contact#9.
            /// </summary>
            [MultiRow]
            CU_CONTACT_OUTPUT_9_WEEKLY_SCHED_TUE = 70,

            /// <summary>
            /// Wednesday schedule of open time of Contact#9.
            /// </summary>
            [MultiRow]
            CU_CONTACT_OUTPUT_9_WEEKLY_SCHED_WED = 71,

            /// <summary>
            /// Thursday schedule of open time of Contact#9.
            /// </summary>
            [MultiRow]
            CU_CONTACT_OUTPUT_9_WEEKLY_SCHED_THR = 69,

            /// <summary>
            /// Friday schedule of open time of Contact#9.
            /// </summary>
            [MultiRow]
            CU_CONTACT_OUTPUT_9_WEEKLY_SCHED_FRI = 65,

            /// <summary>
            /// Satruday schedule of open time of Contact#9.
            /// </summary>
            [MultiRow]
            CU_CONTACT_OUTPUT_9_WEEKLY_SCHED_SAT = 67,

            /// <summary>
            /// Sunday schedule of open time of Contact#9.
            /// </summary>
            [MultiRow]
            CU_CONTACT_OUTPUT_9_WEEKLY_SCHED_SUN = 68,

            /// <summary>
            /// List of Contact#10-Open schedule rule representations.
            /// </summary>
            [MultiRow]
            CU_CONTACT_OUTPUT_10_INDIVIDUAL_SCHED = 72,

            /// <summary>
            /// Monday schedule of open time of Contact#10.
            /// </summary>
            [MultiRow]
            CU_CONTACT_OUTPUT_10_WEEKLY_SCHED_MON = 74,

            /// <summary>
            /// Tuesday schedule of open time of Contact#10.
            /// </summary>
            [MultiRow]
            CU_CONTACT_OUTPUT_10_WEEKLY_SCHED_TUE = 78,

            /// <summary>
            /// Wednesday schedule of open time of Contact#10.
            /// </summary>
            [MultiRow]
            CU_CONTACT_OUTPUT_10_WEEKLY_SCHED_WED = 79,

            /// <summary>
            /// Thursday schedule of open time of Contact#10.
            /// </summary>
            [MultiRow]
            CU_CONTACT_OUTPUT_10_WEEKLY_SCHED_THR = 77,

            /// <summary>
            /// Friday schedule of open time of Contact#10.
            /// </summary>
            [MultiRow]
            CU_CONTACT_OUTPUT_10_WEEKLY_SCHED_FRI = 73,

            /// <summary>
            /// Satruday schedule of open time of Contact#10.
            /// </summary>
            [MultiRow]
            CU_CONTACT_OUTPUT_10_WEEKLY_SCHED_SAT = 75,

            /// <summary>
            /// Sunday schedule of open time of Contact#10.
            /// </summary>
            [MultiRow]
            CU_CONTACT_OUTPUT_10_WEEKLY_SCHED_SUN = 76,

            /// <summary>
            /// List of Contact#11-Open schedule rule representations.
            /// </summary>
            [MultiRow]
            CU_CONTACT_OUTPUT_11_INDIVIDUAL_SCHED = 80,

            /// <summary>
            /// Monday schedule of open time of Contact#11.
            /// </summary>
            [MultiRow]
            CU_CONTACT_OUTPUT_11_WEEKLY_SCHED_MON = 82,

            /// <summary>
            /// Tuesday schedule of open time of Contact#11.
            /// </summary>
            [MultiRow]
            CU_CONTACT_OUTPUT_11_WEEKLY_SCHED_TUE = 86,

            /// <summary>
            /// Wednesday schedule of open time of Contact#11.
            /// </summary>
            [MultiRow]
            CU_CONTACT_OUTPUT_11_WEEKLY_SCHED_WED = 87,

            /// <summary>
            /// Thursday schedule of open time of Contact#11.
            /// </summary>
            [MultiRow]
            CU_CONTACT_OUTPUT_11_WEEKLY_SCHED_THR = 85,

            /// <summary>
            /// Friday schedule of open time of Contact#11.
            /// </summary>
            [MultiRow]
            CU_CONTACT_OUTPUT_11_WEEKLY_SCHED_FRI = 81,

            /// <summary>
            /// Satruday schedule of open time of Contact#11.
            /// </summary>
            [MultiRow]
            CU_CONTACT_OUTPUT_11_WEEKLY_SCHED_SAT = 83,

            /// <summary>
            /// Sunday schedule of open time of Contact#11.
            /// </summary>
            [MultiRow]
            CU_CONTACT_OUTPUT_11_WEEKLY_SCHED_SUN = 84,

            /// <summary>
            /// List of Contact#12-Open schedule rule representations.
            /// </summary>
            [MultiRow]
            CU_CONTACT_OUTPUT_12_INDIVIDUAL_SCHED = 88,

            /// <summary>
            /// Monday schedule of open time of Contact#12.
            /// </summary>
            [MultiRow]
            CU_CONTACT_OUTPUT_12_WEEKLY_SCHED_MON = 90,

            /// <summary>
            /// Tuesday schedule of open time of Contact#12.
            /// </summary>
            [MultiRow]
            CU_CONTACT_OUTPUT_12_WEEKLY_SCHED_TUE = 94,

            /// <summary>
            /// Wednesday schedule of open time of Contact#12.
            /// </summary>
            [MultiRow]
            CU_CONTACT_OUTPUT_12_WEEKLY_SCHED_WED = 95,

            /// <summary>
            /// Thursday schedule of open time of Contact#12.
            /// </summary>
            [MultiRow]
            CU_CONTACT_OUTPUT_12_WEEKLY_SCHED_THR = 93,

            /// <summary>
            /// Friday schedule of open time of Contact#12.
            /// </summary>
            [MultiRow]
            CU_CONTACT_OUTPUT_12_WEEKLY_SCHED_FRI = 89,

            /// <summary>
            /// Satruday schedule of open time of Contact#12.
            /// </summary>
            [MultiRow]
            CU_CONTACT_OUTPUT_12_WEEKLY_SCHED_SAT = 91,

            /// <summary>
            /// Sunday schedule of open time of Contact#12.
            /// </summary>
            [MultiRow]
            CU_CONTACT_OUTPUT_12_WEEKLY_SCHED_SUN = 92,

            /// <summary>
            /// List of Contact#13-Open schedule rule representations.
            /// </summary>
            [MultiRow]
            CU_CONTACT_OUTPUT_13_INDIVIDUAL_SCHED = 96,

            /// <summary>
            /// Monday schedule of open time of Contact#13.
            /// </summary>
            [MultiRow]
            CU_CONTACT_OUTPUT_13_WEEKLY_SCHED_MON = 98,

            /// <summary>
            /// Tuesday schedule of open time of Contact#13.
            /// </summary>
            [MultiRow]
            CU_CONTACT_OUTPUT_13_WEEKLY_SCHED_TUE = 102,

            /// <summary>
            /// Wednesday schedule of open time of Contact#13.
            /// </summary>
            [MultiRow]
            CU_CONTACT_OUTPUT_13_WEEKLY_SCHED_WED = 103,

            /// <summary>
            /// Thursday schedule of open time of Contact#13.
            /// </summary>
            [MultiRow]
            CU_CONTACT_OUTPUT_13_WEEKLY_SCHED_THR = 101,

            /// <summary>
            /// Friday schedule of open time of Contact#13.
            /// </summary>
            [MultiRow]
            CU_CONTACT_OUTPUT_13_WEEKLY_SCHED_FRI = 97,

            /// <summary>
            /// Satruday schedule of open time of Contact#13.
            /// </summary>
            [MultiRow]
            CU_CONTACT_OUTPUT_13_WEEKLY_SCHED_SAT = 99,

            /// <summary>
            /// Sunday schedule of open time of Contact#13.
            /// </summary>
            [MultiRow]
            CU_CONTACT_OUTPUT_13_WEEKLY_SCHED_SUN = 100,

            /// <summary>
            /// List of Contact#14-Open schedule rule representations.
            /// </summary>
            [MultiRow]
            CU_CONTACT_OUTPUT_14_INDIVIDUAL_SCHED = 104,

            /// <summary>
            /// Monday schedule of open time of Contact#14.
            /// </summary>
            [MultiRow]
            CU_CONTACT_OUTPUT_14_WEEKLY_SCHED_MON = 106,

            /// <summary>
            /// Tuesday schedule of open time of Contact#14.
            /// </summary>
            [MultiRow]
            CU_CONTACT_OUTPUT_14_WEEKLY_SCHED_TUE = 110,

            /// <summary>
            /// Wednesday schedule of open time of Contact#14.
            /// </summary>
            [MultiRow]
            CU_CONTACT_OUTPUT_14_WEEKLY_SCHED_WED = 111,

            /// <summary>
            /// Thursday schedule of open time of Contact#14.
            /// </summary>
            [MultiRow]
            CU_CONTACT_OUTPUT_14_WEEKLY_SCHED_THR = 109,

            /// <summary>
            /// Friday schedule of open time of Contact#14.
            /// </summary>
            [MultiRow]
            CU_CONTACT_OUTPUT_14_WEEKLY_SCHED_FRI = 105,

            /// <summary>
            /// Satruday schedule of open time of Contact#14.
            /// </summary>
            [MultiRow]
            CU_CONTACT_OUTPUT_14_WEEKLY_SCHED_SAT = 107,

            /// <summary>
            /// Sunday schedule of open time of Contact#14.
            /// </summary>
            [MultiRow]
            CU_CONTACT_OUTPUT_14_WEEKLY_SCHED_SUN = 108,

            /// <summary>
            /// List of Contact#15-Open schedule rule representations.
            /// </summary>
            [MultiRow]
            CU_CONTACT_OUTPUT_15_INDIVIDUAL_SCHED = 112,

            /// <summary>
            /// Monday schedule of open time of Contact#15.
            /// </summary>
            [MultiRow]
            CU_CONTACT_OUTPUT_15_WEEKLY_SCHED_MON = 114,

            /// <summary>
            /// Tuesday schedule of open time of Contact#15.
            /// </summary>
            [MultiRow]
            CU_CONTACT_OUTPUT_15_WEEKLY_SCHED_TUE = 118,

            /// <summary>
            /// Wednesday schedule of open time of Contact#15.
            /// </summary>
            [MultiRow]
            CU_CONTACT_OUTPUT_15_WEEKLY_SCHED_WED = 119,

            /// <summary>
            /// Thursday schedule of open time of Contact#15.
            /// </summary>
            [MultiRow]
            CU_CONTACT_OUTPUT_15_WEEKLY_SCHED_THR = 117,

            /// <summary>
            /// Friday schedule of open time of Contact#15.
            /// </summary>
            [MultiRow]
            CU_CONTACT_OUTPUT_15_WEEKLY_SCHED_FRI = 113,

            /// <summary>
            /// Satruday schedule of open time of Contact#15.
            /// </summary>
            [MultiRow]
            CU_CONTACT_OUTPUT_15_WEEKLY_SCHED_SAT = 115,

            /// <summary>
            /// Sunday schedule of open time of Contact#15.
            /// </summary>
            [MultiRow]
            CU_CONTACT_OUTPUT_15_WEEKLY_SCHED_SUN = 116,

            /// <summary>
            /// List of Contact#16-Open schedule rule representations.
            /// </summary>
            [MultiRow]
            CU_CONTACT_OUTPUT_16_INDIVIDUAL_SCHED = 120,

            /// <summary>
            /// Monday schedule of open time of Contact#16.
            /// </summary>
            [MultiRow]
            CU_CONTACT_OUTPUT_16_WEEKLY_SCHED_MON = 122,

            /// <summary>
            /// Tuesday schedule of open time of Contact#16.
            /// </summary>
            [MultiRow]
            CU_CONTACT_OUTPUT_16_WEEKLY_SCHED_TUE = 126,

            /// <summary>
            /// Wednesday schedule of open time of Contact#16.
            /// </summary>
            [MultiRow]
            CU_CONTACT_OUTPUT_16_WEEKLY_SCHED_WED = 127,

            /// <summary>
            /// Thursday schedule of open time of Contact#16.
            /// </summary>
            [MultiRow]
            CU_CONTACT_OUTPUT_16_WEEKLY_SCHED_THR = 125,

            /// <summary>
            /// Friday schedule of open time of Contact#16.
            /// </summary>
            [MultiRow]
            CU_CONTACT_OUTPUT_16_WEEKLY_SCHED_FRI = 121,

            /// <summary>
            /// Satruday schedule of open time of Contact#16.
            /// </summary>
            [MultiRow]
            CU_CONTACT_OUTPUT_16_WEEKLY_SCHED_SAT = 123,

            /// <summary>
            /// Sunday schedule of open time of Contact#16.
            /// </summary>
            [MultiRow]
            CU_CONTACT_OUTPUT_16_WEEKLY_SCHED_SUN = 124,

            /// <summary>
            /// List of Contact#17-Open schedule rule representations.
            /// </summary>
            [MultiRow]
            CU_CONTACT_OUTPUT_17_INDIVIDUAL_SCHED = 128,

            /// <summary>
            /// Monday schedule of open time of Contact#17.
            /// </summary>
            [MultiRow]
            CU_CONTACT_OUTPUT_17_WEEKLY_SCHED_MON = 130,

            /// <summary>
            /// Tuesday schedule of open time of Contact#17.
            /// </summary>
            [MultiRow]
            CU_CONTACT_OUTPUT_17_WEEKLY_SCHED_TUE = 134,

            /// <summary>
            /// Wednesday schedule of open time of Contact#17.
            /// </summary>
            [MultiRow]
            CU_CONTACT_OUTPUT_17_WEEKLY_SCHED_WED = 135,

            /// <summary>
            /// Thursday schedule of open time of Contact#17.
            /// </summary>
            [MultiRow]
            CU_CONTACT_OUTPUT_17_WEEKLY_SCHED_THR = 133,

            /// <summary>
            /// Friday schedule of open time of Contact#17.
            /// </summary>
            [MultiRow]
            CU_CONTACT_OUTPUT_17_WEEKLY_SCHED_FRI = 129,

            /// <summary>
            /// Satruday schedule of open time of Contact#17.
            /// </summary>
            [MultiRow]
            CU_CONTACT_OUTPUT_17_WEEKLY_SCHED_SAT = 131,

            /// <summary>
            /// Sunday schedule of open time of Contact#17.
            /// </summary>
            [MultiRow]
            CU_CONTACT_OUTPUT_17_WEEKLY_SCHED_SUN = 132,

            /// <summary>
            /// List of Contact#18-Open schedule rule representations.
            /// </summary>
            [MultiRow]
            CU_CONTACT_OUTPUT_18_INDIVIDUAL_SCHED = 136,

            /// <summary>
            /// Monday schedule of open time of Contact#18.
            /// </summary>
            [MultiRow]
            CU_CONTACT_OUTPUT_18_WEEKLY_SCHED_MON = 138,

            /// <summary>
            /// Tuesday schedule of open time of Contact#18.
            /// </summary>
            [MultiRow]
            CU_CONTACT_OUTPUT_18_WEEKLY_SCHED_TUE = 142,

            /// <summary>
            /// Wednesday schedule of open time of Contact#18.
            /// </summary>
            [MultiRow]
            CU_CONTACT_OUTPUT_18_WEEKLY_SCHED_WED = 143,

            /// <summary>
            /// Thursday schedule of open time of Contact#18.
            /// </summary>
            [MultiRow]
            CU_CONTACT_OUTPUT_18_WEEKLY_SCHED_THR = 141,

            /// <summary>
            /// Friday schedule of open time of Contact#18.
            /// </summary>
            [MultiRow]
            CU_CONTACT_OUTPUT_18_WEEKLY_SCHED_FRI = 137,

            /// <summary>
            /// Satruday schedule of open time of Contact#18.
            /// </summary>
            [MultiRow]
            CU_CONTACT_OUTPUT_18_WEEKLY_SCHED_SAT = 139,

            /// <summary>
            /// Sunday schedule of open time of Contact#18.
            /// </summary>
            [MultiRow]
            CU_CONTACT_OUTPUT_18_WEEKLY_SCHED_SUN = 140,

            /// <summary>
            /// List of Contact#19-Open schedule rule representations.
            /// </summary>
            [MultiRow]
            CU_CONTACT_OUTPUT_19_INDIVIDUAL_SCHED = 144,

            /// <summary>
            /// Monday schedule of open time of Contact#19.
            /// </summary>
            [MultiRow]
            CU_CONTACT_OUTPUT_19_WEEKLY_SCHED_MON = 146,

            /// <summary>
            /// Tuesday schedule of open time of Contact#19.
            /// </summary>
            [MultiRow]
            CU_CONTACT_OUTPUT_19_WEEKLY_SCHED_TUE = 150,

            /// <summary>
            /// Wednesday schedule of open time of Contact#19.
            /// </summary>
            [MultiRow]
            CU_CONTACT_OUTPUT_19_WEEKLY_SCHED_WED = 151,

            /// <summary>
            /// Thursday schedule of open time of Contact#19.
            /// </summary>
            [MultiRow]
            CU_CONTACT_OUTPUT_19_WEEKLY_SCHED_THR = 149,

            /// <summary>
            /// Friday schedule of open time of Contact#19.
            /// </summary>
            [MultiRow]
            CU_CONTACT_OUTPUT_19_WEEKLY_SCHED_FRI = 145,

            /// <summary>
            /// Satruday schedule of open time of Contact#19.
            /// </summary>
            [MultiRow]
            CU_CONTACT_OUTPUT_19_WEEKLY_SCHED_SAT = 147,

            /// <summary>
            /// Sunday schedule of open time of Contact#19.
            /// </summary>
            [MultiRow]
            CU_CONTACT_OUTPUT_19_WEEKLY_SCHED_SUN = 148,

            /// <summary>
            /// List of Contact#20-Open schedule rule representations.
            /// </summary>
            [MultiRow]
            CU_CONTACT_OUTPUT_20_INDIVIDUAL_SCHED = 152,

            /// <summary>
            /// Monday schedule of open time of Contact#20.
            /// </summary>
            [MultiRow]
            CU_CONTACT_OUTPUT_20_WEEKLY_SCHED_MON = 154,

            /// <summary>
            /// Tuesday schedule of open time of Contact#20.
            /// </summary>
            [MultiRow]
            CU_CONTACT_OUTPUT_20_WEEKLY_SCHED_TUE = 158,

            /// <summary>
            /// Wednesday schedule of open time of Contact#20.
            /// </summary>
            [MultiRow]
            CU_CONTACT_OUTPUT_20_WEEKLY_SCHED_WED = 159,

            /// <summary>
            /// Thursday schedule of open time of Contact#20.
            /// </summary>
            [MultiRow]
            CU_CONTACT_OUTPUT_20_WEEKLY_SCHED_THR = 157,

            /// <summary>
            /// Friday schedule of open time of Contact#20.
            /// </summary>
            [MultiRow]
            CU_CONTACT_OUTPUT_20_WEEKLY_SCHED_FRI = 153,

            /// <summary>
            /// Satruday schedule of open time of Contact#20.
            /// </summary>
            [MultiRow]
            CU_CONTACT_OUTPUT_20_WEEKLY_SCHED_SAT = 155,

            /// <summary>
            /// Sunday schedule of open time of Contact#20.
            /// </summary>
            [MultiRow]
            CU_CONTACT_OUTPUT_20_WEEKLY_SCHED_SUN = 156,

            /// <summary>
            /// 4bit/8bit code of Contact#1.
            /// </summary>
            [ReleaseVersion(IxgConsts.EVersion.IxgPhase1A)]
            CU_CONTACT_INPUT_1_4BIT_8BIT_PIN_CODE = 160,

            /// <summary>
            /// 4bit/8bit code of Contact#2.
            /// </summary>
            [ReleaseVersion(IxgConsts.EVersion.IxgPhase1A)]
            CU_CONTACT_INPUT_2_4BIT_8BIT_PIN_CODE = 161,

            /// <summary>
            /// 26bit wiegand pin code of Contact#1.
            /// </summary>
            [ReleaseVersion(IxgConsts.EVersion.IxgPhase1A)]
            CU_CONTACT_INPUT_1_26BIT_WIEGAND_PIN_CODE = 162,

            /// <summary>
            /// 26bit wiegand pin code of Contact#2.
            /// </summary>
            [ReleaseVersion(IxgConsts.EVersion.IxgPhase1A)]
            CU_CONTACT_INPUT_2_26BIT_WIEGAND_PIN_CODE = 163,

            /// <summary>
            /// Secret key-1 of Contact#1.
            /// </summary>
            [ReleaseVersion(IxgConsts.EVersion.IxgPhase1A), IxData]
            CU_CONTACT_INPUT_1_API1_ENC = 164,

            /// <summary>
            /// Secret key-1 of Contact#2.
            /// </summary>
            [ReleaseVersion(IxgConsts.EVersion.IxgPhase1A), IxData]
            CU_CONTACT_INPUT_2_API1_ENC = 165,

            /// <summary>
            /// Secret key-1 of Contact#3.
            /// </summary>
            [ReleaseVersion(IxgConsts.EVersion.IxgPhase1A), IxData]
            CU_CONTACT_INPUT_3_API1_ENC = 166,

            /// <summary>
            /// Secret key-1 of Contact#4.
            /// </summary>
            [ReleaseVersion(IxgConsts.EVersion.IxgPhase1A), IxData]
            CU_CONTACT_INPUT_4_API1_ENC = 167,

            /// <summary>
            /// Secret key-1 of Contact#5.
            /// </summary>
            [ReleaseVersion(IxgConsts.EVersion.IxgPhase1A), IxData]
            CU_CONTACT_INPUT_5_API1_ENC = 168,

            /// <summary>
            /// Secret key-1 of Contact#6.
            /// </summary>
            [ReleaseVersion(IxgConsts.EVersion.IxgPhase1A), IxData]
            CU_CONTACT_INPUT_6_API1_ENC = 169,

            /// <summary>
            /// Secret key-1 of Contact#7.
            /// </summary>
            [ReleaseVersion(IxgConsts.EVersion.IxgPhase1A), IxData]
            CU_CONTACT_INPUT_7_API1_ENC = 170,

            /// <summary>
            /// Secret key-1 of Contact#8.
            /// </summary>
            [ReleaseVersion(IxgConsts.EVersion.IxgPhase1A), IxData]
            CU_CONTACT_INPUT_8_API1_ENC = 171,

            /// <summary>
            /// Secret key-2 of Contact#1.
            /// </summary>
            [ReleaseVersion(IxgConsts.EVersion.IxgPhase1A), IxData]
            CU_CONTACT_INPUT_1_API2_ENC = 172,

            /// <summary>
            /// Secret key-2 of Contact#2.
            /// </summary>
            [ReleaseVersion(IxgConsts.EVersion.IxgPhase1A), IxData]
            CU_CONTACT_INPUT_2_API2_ENC = 173,

            /// <summary>
            /// Secret key-2 of Contact#3.
            /// </summary>
            [ReleaseVersion(IxgConsts.EVersion.IxgPhase1A), IxData]
            CU_CONTACT_INPUT_3_API2_ENC = 174,

            /// <summary>
            /// Secret key-2 of Contact#4.
            /// </summary>
            [ReleaseVersion(IxgConsts.EVersion.IxgPhase1A), IxData]
            CU_CONTACT_INPUT_4_API2_ENC = 175,

            /// <summary>
            /// Secret key-2 of Contact#5.
            /// </summary>
            [ReleaseVersion(IxgConsts.EVersion.IxgPhase1A), IxData]
            CU_CONTACT_INPUT_5_API2_ENC = 176,

            /// <summary>
            /// Secret key-2 of Contact#6.
            /// </summary>
            [ReleaseVersion(IxgConsts.EVersion.IxgPhase1A), IxData]
            CU_CONTACT_INPUT_6_API2_ENC = 177,

            /// <summary>
            /// Secret key-2 of Contact#7.
            /// </summary>
            [ReleaseVersion(IxgConsts.EVersion.IxgPhase1A), IxData]
            CU_CONTACT_INPUT_7_API2_ENC = 178,

            /// <summary>
            /// Secret key-2 of Contact#8.
            /// </summary>
            [ReleaseVersion(IxgConsts.EVersion.IxgPhase1A), IxData]
            CU_CONTACT_INPUT_8_API2_ENC = 179,

            /// <summary>
            /// Menu key of Contact#1 to open locking device.
            /// </summary>
            [ReleaseVersion(IxgConsts.EVersion.IxgPhase1A), IxData]
            CU_CONTACT_OUTPUT_1_UNLOCK_KEY_ENC = 180,

            /// <summary>
            /// Menu key of Contact#2 to open locking device.
            /// </summary>
            [ReleaseVersion(IxgConsts.EVersion.IxgPhase1A), IxData]
            CU_CONTACT_OUTPUT_2_UNLOCK_KEY_ENC = 181,

            /// <summary>
            /// Secret key to enable/disable M/E by collective input of M/E.
            /// </summary>
            [ReleaseVersion(IxgConsts.EVersion.IxgPhase1A), IxData]
            CU_OPTIONRELAY_KEY_ENC = 182,
        }
    }
}
