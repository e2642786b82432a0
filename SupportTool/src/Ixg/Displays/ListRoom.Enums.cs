/*
 * Declares private enums nested in ListRoom that give names to integer positions. Some name a
 * combo box or check box part within a group: building number and room type, display setting
 * items, and the not-used check boxes for 4, 9 and 13 displays. Others name the fields of the room
 * list. The part-index enums set every value explicitly, so their numbers stay fixed whatever the
 * member order, gaps included (setting check box 3, setting combos 2 to 4). _EField has no
 * explicit values, so each member's number is its declaration order from 0, and inserting or
 * moving a member shifts all later values.
 */
namespace SupportTool.Ixg.Displays
{
    public partial class ListRoom : IxgListBase
    {
        #region 名前

        /// <summary>
        /// 棟番号・部屋種別コンボボックスパーツのインデックス
        /// </summary>
        private enum _ETouRoomTypePartsComboBoxIndex
        {
            /// <summary>
            /// 棟番号
            /// </summary>
            TouNo = 0,

            /// <summary>
            /// 部屋種別
            /// </summary>
            RoomType = 1
        }

        /// <summary>
        /// 表示設定項目チェックボックスパーツのインデックス
        /// </summary>
        private enum _ESettingItemsPartsCheckBoxIndex
        {
            /// <summary>
            /// 部屋名称
            /// </summary>
            ResidenceName = 3
        }
        /// <summary>
        /// 表示設定項目コンボボックスパーツのインデックス
        /// </summary>
        private enum _ESettingItemsPartsComboBoxIndex
        {
            /// <summary>
            /// 親機No
            /// </summary>
            MasterDisplayNo = 2,

            /// <summary>
            /// インターホン・センサー等No
            /// </summary>
            DoorphoneOrSgDisplayNo = 3,

            /// <summary>
            /// モバイルアプリNo
            /// </summary>
            MobileDisplayNo = 4
        }
        /// <summary>
        /// 使用しないのチェックボックスパーツのインデックス
        /// </summary>
        private enum _ENotUseNoPartsCheckBoxIndex
        {
            /// <summary>
            /// 4表示
            /// </summary>
            Four = 0,

            /// <summary>
            /// 9表示
            /// </summary>
            Nine = 1,

            /// <summary>
            /// 13表示
            /// </summary>
            Thirteen = 2,
        }

        /// <summary>
        /// フィールド列挙
        /// </summary>
        private enum _EField
        {

            // 棟番号・部屋タイプ コンボ
            BK_ROOM_TOU_NO_CD_CMB,
            // 部屋番号
            BK_ROOM_ROOM_NO_CD,
            // 名称
            BK_ROOM_ROOM_KBN,
            /// <summary>
            /// Counting from BK_ROOM_TOU_NO_CD_CMB at 0, BK_ROOM_ROOM_KBN is 2, so this _BTN entry
            /// is 3, and the next field starts at 4.
            /// </summary>
            BK_ROOM_ROOM_KBN_BTN,
            // 略称
            BK_ROOM_ROOM_NM,
            // フリガナ
            BK_ROOM_ROOM_KANA_NM,
            // 名字
            BK_ROOM_FIRST_NM,
            // 名前
            BK_ROOM_LAST_NM,
            // 名字（その他の言語）
            BK_ROOM_FIRST_NM_OTHER_LANGUAGES,
            // 名前（その他の言語）
            BK_ROOM_LAST_NM_OTHER_LANGUAGES,
            // 電話
            BK_ROOM_PHONE_USE_KBN,
            // 親機１種
            BK_ROOM_MASTER1_DEVICE_TYPE,
            /// <summary>
            /// BK_ROOM_PHONE_USE_KBN is 10, so parent unit 1 is 11 and its _BTN is 12. Each parent
            /// unit takes two consecutive values, so MASTERn is 9 + 2n and its _BTN is 10 + 2n.
            /// </summary>
            BK_ROOM_MASTER1_DEVICE_TYPE_BTN,
            // 親機２種
            BK_ROOM_MASTER2_DEVICE_TYPE,
            BK_ROOM_MASTER2_DEVICE_TYPE_BTN,
            // 親機３種
            BK_ROOM_MASTER3_DEVICE_TYPE,
            BK_ROOM_MASTER3_DEVICE_TYPE_BTN,
            // 親機４種
            BK_ROOM_MASTER4_DEVICE_TYPE,
            BK_ROOM_MASTER4_DEVICE_TYPE_BTN,
            // 親機５種
            BK_ROOM_MASTER5_DEVICE_TYPE,
            BK_ROOM_MASTER5_DEVICE_TYPE_BTN,
            // 親機６種
            BK_ROOM_MASTER6_DEVICE_TYPE,
            BK_ROOM_MASTER6_DEVICE_TYPE_BTN,
            // 親機７種
            BK_ROOM_MASTER7_DEVICE_TYPE,
            BK_ROOM_MASTER7_DEVICE_TYPE_BTN,
            // 親機８種
            BK_ROOM_MASTER8_DEVICE_TYPE,
            /// <summary>
            /// By that pattern, MASTER8_DEVICE_TYPE is 25 and this _BTN entry is 26, the last
            /// parent-unit value.
            /// </summary>
            BK_ROOM_MASTER8_DEVICE_TYPE_BTN,
            // ドアホン／センサー等１種～１０種
            BK_ROOM_DOORPHONE_OR_SG1_DEVICE_TYPE,
            /// <summary>
            /// Doorphone or sensor pairs continue right after parent unit 8: SGn is 25 + 2n and its
            /// _BTN is 26 + 2n, so SG1 is 27 and this entry is 28.
            /// </summary>
            BK_ROOM_DOORPHONE_OR_SG1_DEVICE_TYPE_BTN,
            BK_ROOM_DOORPHONE_OR_SG2_DEVICE_TYPE,
            BK_ROOM_DOORPHONE_OR_SG2_DEVICE_TYPE_BTN,
            BK_ROOM_DOORPHONE_OR_SG3_DEVICE_TYPE,
            BK_ROOM_DOORPHONE_OR_SG3_DEVICE_TYPE_BTN,
            BK_ROOM_DOORPHONE_OR_SG4_DEVICE_TYPE,
            BK_ROOM_DOORPHONE_OR_SG4_DEVICE_TYPE_BTN,
            BK_ROOM_DOORPHONE_OR_SG5_DEVICE_TYPE,
            BK_ROOM_DOORPHONE_OR_SG5_DEVICE_TYPE_BTN,
            BK_ROOM_DOORPHONE_OR_SG6_DEVICE_TYPE,
            BK_ROOM_DOORPHONE_OR_SG6_DEVICE_TYPE_BTN,
            BK_ROOM_DOORPHONE_OR_SG7_DEVICE_TYPE,
            BK_ROOM_DOORPHONE_OR_SG7_DEVICE_TYPE_BTN,
            BK_ROOM_DOORPHONE_OR_SG8_DEVICE_TYPE,
            BK_ROOM_DOORPHONE_OR_SG8_DEVICE_TYPE_BTN,
            BK_ROOM_DOORPHONE_OR_SG9_DEVICE_TYPE,
            BK_ROOM_DOORPHONE_OR_SG9_DEVICE_TYPE_BTN,
            BK_ROOM_DOORPHONE_OR_SG10_DEVICE_TYPE,
            /// <summary>
            /// SG10_DEVICE_TYPE is 45 and this _BTN entry is 46, which leaves
            /// BK_ROOM_MOBILE_DEVICE_TYPE_COUNT as the last member at 47.
            /// </summary>
            BK_ROOM_DOORPHONE_OR_SG10_DEVICE_TYPE_BTN,
            // モバイルアプリの親機種別数
            BK_ROOM_MOBILE_DEVICE_TYPE_COUNT,
        }
        #endregion
    }
}
