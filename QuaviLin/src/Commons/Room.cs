/*
 * Answers whether a given setting or registration applies to one room kind. Every method is a
 * plain comparison against fixed ERoomKbn values and holds no state. Most methods list the kinds
 * that are allowed, but CanGuardCalleeIpPhone and CanSGCallSetting list the kinds that are
 * excluded. A room kind added to the enum later is therefore allowed by those two and refused by
 * the rest.
 */
using static QuaviLin.IxgConsts;

namespace QuaviLin.Commons
{
    /// <summary>
    /// 部屋区分判定のユーティリティクラスです
    /// </summary>
    public static class Room
    {
        #region|=== Business

        /// <summary>
        /// 電話センタに台帳登録可能な部屋区分かどうか
        /// </summary>
        /// <param name="roomKbn">部屋区分</param>
        /// <returns>判定結果（true:台帳登録可能、false:台帳登録不可）</returns>
        public static bool CanUsePhoneRoom(ERoomKbn roomKbn)
        {
            // Same set as CanRoomNmInitialize and CanQrCodeUnlockAreaSettingRoom: Residence,
            // MasterRoom and Tenant.
            return roomKbn == ERoomKbn.Residence || roomKbn == ERoomKbn.MasterRoom || roomKbn == ERoomKbn.Tenant;
        }

        /// <summary>
        /// 設定用他棟1斉設定可能な部屋区分かどうか
        /// </summary>
        /// <param name="roomKbn">部屋区分</param>
        /// <returns>判定結果（true:斉設定可能、false:斉設定不可）</returns>
        public static bool CanAutoSettingOtherBuildingTermRoom(ERoomKbn roomKbn)
        {
            // Single-kind test: any value other than MasterRoom, including undefined enum values,
            // returns false.
            return roomKbn == ERoomKbn.MasterRoom;
        }

        /// <summary>
        /// 警備ボタンの登録ができる部屋判定
        /// </summary>
        /// <param name="roomKbn">部屋区分</param>
        /// <returns>判定結果（true:登録できる、false:登録できない）</returns>
        public static bool CanGuardBtnRoom(ERoomKbn roomKbn)
        {
            // Entrance and Residence only; Entrance also passes CanGuardCalleeIpPhone, while
            // Residence does not.
            return roomKbn == ERoomKbn.Entrance || roomKbn == ERoomKbn.Residence;
        }

        /// <summary>
        /// 警備室の通話先IP電話登録ができる部屋判定
        /// </summary>
        /// <param name="roomKbn">部屋区分</param>
        /// <returns>判定結果（true:登録できる、false:登録できない）</returns>
        public static bool CanGuardCalleeIpPhone(ERoomKbn roomKbn)
        {
            // Exclusion test: every kind except Residence returns true, including Entrance and
            // common areas.
            return roomKbn != ERoomKbn.Residence;
        }

        /// <summary>
        /// 自動解錠設定不要な部屋判定（自動解錠設定していても強制的に表示制御で自動解錠しない設定になる部屋の判定）
        /// </summary>
        /// <param name="roomKbn">部屋区分</param>
        /// <returns>判定結果（true:自動解錠設定不要,false:自動解錠設定可能）</returns>
        public static bool CanNotAutoUnlockSetttingRoom(ERoomKbn roomKbn)
        {
            // The sense is inverted: true means automatic unlocking is forced off for this room,
            // and Residence is the only kind for which that holds.
            return roomKbn == ERoomKbn.Residence;
        }

        /// <summary>
        /// QRコード解錠区画設定が可能な部屋判定
        /// </summary>
        /// <param name="roomKbn">部屋区分</param>
        /// <returns>判定結果（true:設定可能,false:設定不可）</returns>
        public static bool CanQrCodeUnlockAreaSettingRoom(ERoomKbn roomKbn)
        {
            return roomKbn == ERoomKbn.MasterRoom || roomKbn == ERoomKbn.Tenant || roomKbn == ERoomKbn.Residence;
        }

        /// <summary>
        /// ルームトランスファー設定可能の部屋判定
        /// </summary>
        /// <param name="roomKbn">部屋区分</param>
        /// <returns>判定結果（true:設定可能,false:設定不可）</returns>
        public static bool CanCalledByRoomTransferSetting(ERoomKbn roomKbn)
        {
            // Adds IndoorCommonArea to the Residence, MasterRoom and Tenant set; OutdoorCommonArea
            // and Entrance are refused.
            return roomKbn == ERoomKbn.MasterRoom || 
                   roomKbn == ERoomKbn.Residence || 
                   roomKbn == ERoomKbn.Tenant || 
                   roomKbn == ERoomKbn.IndoorCommonArea;
        }

        /// <summary>
        /// 受付転送可能な部屋判定
        /// </summary>
        /// <param name="roomKbn">部屋区分</param>
        /// <returns>判定結果（true:転送可能、false:転送不可）</returns>
        public static bool CanReceptionCallRoom(ERoomKbn roomKbn)
        {
            // Narrower than the phone-room set, because MasterRoom is left out.
            return roomKbn == ERoomKbn.Residence || roomKbn == ERoomKbn.Tenant;
        }

        /// <summary>
        /// 受付モード通知が可能な部屋判定
        /// </summary>
        /// <param name="roomKbn">部屋区分</param>
        /// <returns>判定結果（true:通知可能、false:通知不可）</returns>
        public static bool CanReceptionModeNotificationsCallRoom(ERoomKbn roomKbn)
        {
            // MasterRoom only, the same single kind as CanAutoSettingOtherBuildingTermRoom.
            return roomKbn == ERoomKbn.MasterRoom;
        }
        #endregion

        /// <summary>
        /// SG呼出設定が可能な部屋か判定			
        /// </summary>	
        /// <param name="roomKbn">部屋区分</param>
        /// <returns>判定結果（true:可能、false:不可）</returns>
        public static bool CanSGCallSetting(ERoomKbn roomKbn)
        {
            // Exclusion test: only Entrance and OutdoorCommonArea are refused.
            return roomKbn != ERoomKbn.Entrance && roomKbn != ERoomKbn.OutdoorCommonArea;
        }

        /// <summary>
        /// 事前通知が可能な部屋判定
        /// </summary>
        /// <param name="roomKbn">部屋区分</param>
        /// <returns>判定結果（true:通知可能、false:通知不可）</returns>
        public static bool CanSendNotification(ERoomKbn roomKbn)
        {
            // Residence only, as in CanNotAutoUnlockSetttingRoom.
            return roomKbn == ERoomKbn.Residence;
        }

        /// <summary>
        /// 部屋名称初期化可能な部屋区分か判定
        /// </summary>
        /// <param name="roomKbn">部屋区分</param>
        /// <returns>判定結果（true:初期化可能、false:初期化不可）</returns>
        public static bool CanRoomNmInitialize(ERoomKbn roomKbn)
        {
            // Accepts the same three kinds as CanUsePhoneRoom.
            return roomKbn == ERoomKbn.Residence ||
                   roomKbn == ERoomKbn.MasterRoom ||
                   roomKbn == ERoomKbn.Tenant;
        }
    }
}
