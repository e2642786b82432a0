namespace QuaviLin.Commons
{
    /// <summary>
    /// 設定値のキー情報を格納するクラス
    /// </summary>
    public static partial class SettingKeys
    {
        /// <summary>
        /// Speed dial settings keys
        /// </summary>
        [SettingKeys.ReleaseVersionAttribute(IxgConsts.EVersion.NewIx)]
        public enum DS
        {
            #region ローカル領域
            /// <summary>表示言語 IxgPhase1</summary>
            [SettingKeys.ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            DS_DISPLAY_LANGUAGE,

            #region ローカル ガードユニット リスト

            /// <summary>ガードユニット情報 IxgPhase1</summary>
            [SettingKeys.ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [SettingKeys.MultiRow]
            DS_GUARD_BTN_LIST,

            /// <summary>ガードユニットRoomNo. IxgPhase1</summary>
            [SettingKeys.ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            DS_GUARD_BTN_ROOM_NO,

            #endregion

            /// <summary>GWガードユニットボタン情報 IxgPhase1A</summary>
            [SettingKeys.ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1A)]
            [SettingKeys.MultiRow]
            DS_GATEWAY_GUARD_BTN_LIST,

            /// <summary>接続チェック確認時間(単位100ms) IxgPhase1A</summary>
            [SettingKeys.ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1A)]
            DS_PHONE_MOBILE_CONNECTION_CHECK_INTERVAL,

            #endregion ローカル領域

            #region スキャン領域
            /// <summary>スキャン切り替え間隔</summary>
            [SettingKeys.MultiRow]
            DS_SCAN_MONITORING,
            #endregion スキャン領域

            #region TEL/MOBILE登録情報

            #region 登録情報 Button1の登録情報
            /// <summary>TEL/MOBILE Button1の登録情報 </summary>
            [MultiRow]
            DS_SPEEDDIAL_BTN_1_DEVICE_LIST,
            /// <summary>TEL/MOBILE Button2の登録情報 </summary>
            [MultiRow]
            DS_SPEEDDIAL_BTN_2_DEVICE_LIST,
            /// <summary>TEL/MOBILE Button3の登録情報 </summary>
            [MultiRow]
            DS_SPEEDDIAL_BTN_3_DEVICE_LIST,
            /// <summary>TEL/MOBILE Button4の登録情報 </summary>
            [MultiRow]
            DS_SPEEDDIAL_BTN_4_DEVICE_LIST,
            /// <summary>TEL/MOBILE Button5の登録情報 </summary>
            [MultiRow]
            DS_SPEEDDIAL_BTN_5_DEVICE_LIST,
            /// <summary>TEL/MOBILE Button6の登録情報 </summary>
            [MultiRow]
            DS_SPEEDDIAL_BTN_6_DEVICE_LIST,
            /// <summary>TEL/MOBILE Button7の登録情報 </summary>
            [MultiRow]
            DS_SPEEDDIAL_BTN_7_DEVICE_LIST,
            /// <summary>TEL/MOBILE Button8の登録情報 </summary>
            [MultiRow]
            DS_SPEEDDIAL_BTN_8_DEVICE_LIST,

            /// <summary>TEL/MOBILE Button9の登録情報 </summary>
            [MultiRow]
            DS_SPEEDDIAL_BTN_9_DEVICE_LIST,
            /// <summary>TEL/MOBILE Button10の登録情報 </summary>
            [MultiRow]
            DS_SPEEDDIAL_BTN_10_DEVICE_LIST,
            /// <summary>TEL/MOBILE Button11の登録情報 </summary>
            [MultiRow]
            DS_SPEEDDIAL_BTN_11_DEVICE_LIST,
            /// <summary>TEL/MOBILE Button12の登録情報 </summary>
            [MultiRow]
            DS_SPEEDDIAL_BTN_12_DEVICE_LIST,
            /// <summary>TEL/MOBILE Button13の登録情報 </summary>
            [MultiRow]
            DS_SPEEDDIAL_BTN_13_DEVICE_LIST,
            /// <summary>TEL/MOBILE Button14の登録情報 </summary>
            [MultiRow]
            DS_SPEEDDIAL_BTN_14_DEVICE_LIST,
            /// <summary>TEL/MOBILE Button15の登録情報 </summary>
            [MultiRow]
            DS_SPEEDDIAL_BTN_15_DEVICE_LIST,
            /// <summary>TEL/MOBILE Button16の登録情報 </summary>
            [MultiRow]
            DS_SPEEDDIAL_BTN_16_DEVICE_LIST,
            /// <summary>TEL/MOBILE Button17の登録情報 </summary>
            [MultiRow]
            DS_SPEEDDIAL_BTN_17_DEVICE_LIST,
            /// <summary>TEL/MOBILE Button18の登録情報 </summary>
            [MultiRow]
            DS_SPEEDDIAL_BTN_18_DEVICE_LIST,
            /// <summary>TEL/MOBILE Button19の登録情報 </summary>
            [MultiRow]
            DS_SPEEDDIAL_BTN_19_DEVICE_LIST,
            /// <summary>TEL/MOBILE Button20の登録情報 </summary>
            [MultiRow]
            DS_SPEEDDIAL_BTN_20_DEVICE_LIST,
            /// <summary>TEL/MOBILE Button21の登録情報 </summary>
            [MultiRow]
            DS_SPEEDDIAL_BTN_21_DEVICE_LIST,
            /// <summary>TEL/MOBILE Button22の登録情報 </summary>
            [MultiRow]
            DS_SPEEDDIAL_BTN_22_DEVICE_LIST,
            /// <summary>TEL/MOBILE Button23の登録情報 </summary>
            [MultiRow]
            DS_SPEEDDIAL_BTN_23_DEVICE_LIST,
            /// <summary>TEL/MOBILE Button24の登録情報 </summary>
            [MultiRow]
            DS_SPEEDDIAL_BTN_24_DEVICE_LIST,
            /// <summary>TEL/MOBILE Button25の登録情報 </summary>
            [MultiRow]
            DS_SPEEDDIAL_BTN_25_DEVICE_LIST,
            /// <summary>TEL/MOBILE Button26の登録情報 </summary>
            [MultiRow]
            DS_SPEEDDIAL_BTN_26_DEVICE_LIST,
            /// <summary>TEL/MOBILE Button27の登録情報 </summary>
            [MultiRow]
            DS_SPEEDDIAL_BTN_27_DEVICE_LIST,
            /// <summary>TEL/MOBILE Button28の登録情報 </summary>
            [MultiRow]
            DS_SPEEDDIAL_BTN_28_DEVICE_LIST,
            /// <summary>TEL/MOBILE Button29の登録情報 </summary>
            [MultiRow]
            DS_SPEEDDIAL_BTN_29_DEVICE_LIST,
            /// <summary>TEL/MOBILE Button30の登録情報 </summary>
            [MultiRow]
            DS_SPEEDDIAL_BTN_30_DEVICE_LIST,
            /// <summary>TEL/MOBILE Button31の登録情報 </summary>
            [MultiRow]
            DS_SPEEDDIAL_BTN_31_DEVICE_LIST,
            /// <summary>TEL/MOBILE Button32の登録情報 </summary>
            [MultiRow]
            DS_SPEEDDIAL_BTN_32_DEVICE_LIST,
            /// <summary>TEL/MOBILE Button33の登録情報 </summary>
            [MultiRow]
            DS_SPEEDDIAL_BTN_33_DEVICE_LIST,
            /// <summary>TEL/MOBILE Button34の登録情報 </summary>
            [MultiRow]
            DS_SPEEDDIAL_BTN_34_DEVICE_LIST,
            /// <summary>TEL/MOBILE Button35の登録情報 </summary>
            [MultiRow]
            DS_SPEEDDIAL_BTN_35_DEVICE_LIST,
            /// <summary>TEL/MOBILE Button36の登録情報 </summary>
            [MultiRow]
            DS_SPEEDDIAL_BTN_36_DEVICE_LIST,
            /// <summary>TEL/MOBILE Button37の登録情報 </summary>
            [MultiRow]
            DS_SPEEDDIAL_BTN_37_DEVICE_LIST,
            /// <summary>TEL/MOBILE Button38の登録情報 </summary>
            [MultiRow]
            DS_SPEEDDIAL_BTN_38_DEVICE_LIST,
            /// <summary>TEL/MOBILE Button39の登録情報 </summary>
            [MultiRow]
            DS_SPEEDDIAL_BTN_39_DEVICE_LIST,
            /// <summary>TEL/MOBILE Button40の登録情報 </summary>
            [MultiRow]
            DS_SPEEDDIAL_BTN_40_DEVICE_LIST,
            /// <summary>TEL/MOBILE Button41の登録情報 </summary>
            [MultiRow]
            DS_SPEEDDIAL_BTN_41_DEVICE_LIST,
            /// <summary>TEL/MOBILE Button42の登録情報 </summary>
            [MultiRow]
            DS_SPEEDDIAL_BTN_42_DEVICE_LIST,
            /// <summary>TEL/MOBILE Button43の登録情報 </summary>
            [MultiRow]
            DS_SPEEDDIAL_BTN_43_DEVICE_LIST,
            /// <summary>TEL/MOBILE Button44の登録情報 </summary>
            [MultiRow]
            DS_SPEEDDIAL_BTN_44_DEVICE_LIST,
            /// <summary>TEL/MOBILE Button45の登録情報 </summary>
            [MultiRow]
            DS_SPEEDDIAL_BTN_45_DEVICE_LIST,
            /// <summary>TEL/MOBILE Button46の登録情報 </summary>
            [MultiRow]
            DS_SPEEDDIAL_BTN_46_DEVICE_LIST,
            /// <summary>TEL/MOBILE Button47の登録情報 </summary>
            [MultiRow]
            DS_SPEEDDIAL_BTN_47_DEVICE_LIST,
            /// <summary>TEL/MOBILE Button48の登録情報 </summary>
            [MultiRow]
            DS_SPEEDDIAL_BTN_48_DEVICE_LIST,
            /// <summary>TEL/MOBILE Button49の登録情報 </summary>
            [MultiRow]
            DS_SPEEDDIAL_BTN_49_DEVICE_LIST,
            /// <summary>TEL/MOBILE Button50の登録情報 </summary>
            [MultiRow]
            DS_SPEEDDIAL_BTN_50_DEVICE_LIST,

            /// <summary>TEL/MOBILE Button1の登録情報（H6000rf 方式3 暗号有り）IxgPhase1A </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1A)]
            [IxData]
            DS_SPEEDDIAL_BTN_1_VER3_ENC,
            /// <summary>TEL/MOBILE Button2の登録情報（H6000rf 方式3 暗号有り）IxgPhase1A </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1A)]
            [IxData]
            DS_SPEEDDIAL_BTN_2_VER3_ENC,
            /// <summary>TEL/MOBILE Button3の登録情報（H6000rf 方式3 暗号有り）IxgPhase1A </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1A)]
            [IxData]
            DS_SPEEDDIAL_BTN_3_VER3_ENC,
            /// <summary>TEL/MOBILE Button4の登録情報（H6000rf 方式3 暗号有り）IxgPhase1A </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1A)]
            [IxData]
            DS_SPEEDDIAL_BTN_4_VER3_ENC,
            /// <summary>TEL/MOBILE Button5の登録情報（H6000rf 方式3 暗号有り）IxgPhase1A </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1A)]
            [IxData]
            DS_SPEEDDIAL_BTN_5_VER3_ENC,
            /// <summary>TEL/MOBILE Button6の登録情報（H6000rf 方式3 暗号有り）IxgPhase1A </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1A)]
            [IxData]
            DS_SPEEDDIAL_BTN_6_VER3_ENC,
            /// <summary>TEL/MOBILE Button7の登録情報（H6000rf 方式3 暗号有り）IxgPhase1A </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1A)]
            [IxData]
            DS_SPEEDDIAL_BTN_7_VER3_ENC,
            /// <summary>TEL/MOBILE Button8の登録情報（H6000rf 方式3 暗号有り）IxgPhase1A </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1A)]
            [IxData]
            DS_SPEEDDIAL_BTN_8_VER3_ENC,

            /// <summary>TEL/MOBILE Button9の登録情報（H6000rf 方式3 暗号有り）IxgPhase1A </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1A)]
            [IxData]
            DS_SPEEDDIAL_BTN_9_VER3_ENC,
            /// <summary>TEL/MOBILE Button10の登録情報（H6000rf 方式3 暗号有り）IxgPhase1A </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1A)]
            [IxData]
            DS_SPEEDDIAL_BTN_10_VER3_ENC,
            /// <summary>TEL/MOBILE Button11の登録情報（H6000rf 方式3 暗号有り）IxgPhase1A </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1A)]
            [IxData]
            DS_SPEEDDIAL_BTN_11_VER3_ENC,
            /// <summary>TEL/MOBILE Button12の登録情報（H6000rf 方式3 暗号有り）IxgPhase1A </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1A)]
            [IxData]
            DS_SPEEDDIAL_BTN_12_VER3_ENC,
            /// <summary>TEL/MOBILE Button13の登録情報（H6000rf 方式3 暗号有り）IxgPhase1A </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1A)]
            [IxData]
            DS_SPEEDDIAL_BTN_13_VER3_ENC,
            /// <summary>TEL/MOBILE Button14の登録情報（H6000rf 方式3 暗号有り）IxgPhase1A </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1A)]
            [IxData]
            DS_SPEEDDIAL_BTN_14_VER3_ENC,
            /// <summary>TEL/MOBILE Button15の登録情報（H6000rf 方式3 暗号有り）IxgPhase1A </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1A)]
            [IxData]
            DS_SPEEDDIAL_BTN_15_VER3_ENC,
            /// <summary>TEL/MOBILE Button16の登録情報（H6000rf 方式3 暗号有り）IxgPhase1A </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1A)]
            [IxData]
            DS_SPEEDDIAL_BTN_16_VER3_ENC,
            /// <summary>TEL/MOBILE Button17の登録情報（H6000rf 方式3 暗号有り）IxgPhase1A </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1A)]
            [IxData]
            DS_SPEEDDIAL_BTN_17_VER3_ENC,
            /// <summary>TEL/MOBILE Button18の登録情報（H6000rf 方式3 暗号有り）IxgPhase1A </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1A)]
            [IxData]
            DS_SPEEDDIAL_BTN_18_VER3_ENC,
            /// <summary>TEL/MOBILE Button19の登録情報（H6000rf 方式3 暗号有り）IxgPhase1A </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1A)]
            [IxData]
            DS_SPEEDDIAL_BTN_19_VER3_ENC,
            /// <summary>TEL/MOBILE Button20の登録情報（H6000rf 方式3 暗号有り）IxgPhase1A </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1A)]
            [IxData]
            DS_SPEEDDIAL_BTN_20_VER3_ENC,
            /// <summary>TEL/MOBILE Button21の登録情報（H6000rf 方式3 暗号有り）IxgPhase1A </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1A)]
            [IxData]
            DS_SPEEDDIAL_BTN_21_VER3_ENC,
            /// <summary>TEL/MOBILE Button22の登録情報（H6000rf 方式3 暗号有り）IxgPhase1A </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1A)]
            [IxData]
            DS_SPEEDDIAL_BTN_22_VER3_ENC,
            /// <summary>TEL/MOBILE Button23の登録情報（H6000rf 方式3 暗号有り）IxgPhase1A </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1A)]
            [IxData]
            DS_SPEEDDIAL_BTN_23_VER3_ENC,
            /// <summary>TEL/MOBILE Button24の登録情報（H6000rf 方式3 暗号有り）IxgPhase1A </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1A)]
            [IxData]
            DS_SPEEDDIAL_BTN_24_VER3_ENC,
            /// <summary>TEL/MOBILE Button25の登録情報（H6000rf 方式3 暗号有り）IxgPhase1A </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1A)]
            [IxData]
            DS_SPEEDDIAL_BTN_25_VER3_ENC,
            /// <summary>TEL/MOBILE Button26の登録情報（H6000rf 方式3 暗号有り）IxgPhase1A </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1A)]
            [IxData]
            DS_SPEEDDIAL_BTN_26_VER3_ENC,
            /// <summary>TEL/MOBILE Button27の登録情報（H6000rf 方式3 暗号有り）IxgPhase1A </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1A)]
            [IxData]
            DS_SPEEDDIAL_BTN_27_VER3_ENC,
            /// <summary>TEL/MOBILE Button28の登録情報（H6000rf 方式3 暗号有り）IxgPhase1A </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1A)]
            [IxData]
            DS_SPEEDDIAL_BTN_28_VER3_ENC,
            /// <summary>TEL/MOBILE Button29の登録情報（H6000rf 方式3 暗号有り）IxgPhase1A </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1A)]
            [IxData]
            DS_SPEEDDIAL_BTN_29_VER3_ENC,
            /// <summary>TEL/MOBILE Button30の登録情報（H6000rf 方式3 暗号有り）IxgPhase1A </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1A)]
            [IxData]
            DS_SPEEDDIAL_BTN_30_VER3_ENC,
            /// <summary>TEL/MOBILE Button31の登録情報（H6000rf 方式3 暗号有り）IxgPhase1A </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1A)]
            [IxData]
            DS_SPEEDDIAL_BTN_31_VER3_ENC,
            /// <summary>TEL/MOBILE Button32の登録情報（H6000rf 方式3 暗号有り）IxgPhase1A </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1A)]
            [IxData]
            DS_SPEEDDIAL_BTN_32_VER3_ENC,
            /// <summary>TEL/MOBILE Button33の登録情報（H6000rf 方式3 暗号有り）IxgPhase1A </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1A)]
            [IxData]
            DS_SPEEDDIAL_BTN_33_VER3_ENC,
            /// <summary>TEL/MOBILE Button34の登録情報（H6000rf 方式3 暗号有り）IxgPhase1A </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1A)]
            [IxData]
            DS_SPEEDDIAL_BTN_34_VER3_ENC,
            /// <summary>TEL/MOBILE Button35の登録情報（H6000rf 方式3 暗号有り）IxgPhase1A </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1A)]
            [IxData]
            DS_SPEEDDIAL_BTN_35_VER3_ENC,
            /// <summary>TEL/MOBILE Button36の登録情報（H6000rf 方式3 暗号有り）IxgPhase1A </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1A)]
            [IxData]
            DS_SPEEDDIAL_BTN_36_VER3_ENC,
            /// <summary>TEL/MOBILE Button37の登録情報（H6000rf 方式3 暗号有り）IxgPhase1A </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1A)]
            [IxData]
            DS_SPEEDDIAL_BTN_37_VER3_ENC,
            /// <summary>TEL/MOBILE Button38の登録情報（H6000rf 方式3 暗号有り）IxgPhase1A </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1A)]
            [IxData]
            DS_SPEEDDIAL_BTN_38_VER3_ENC,
            /// <summary>TEL/MOBILE Button39の登録情報（H6000rf 方式3 暗号有り）IxgPhase1A </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1A)]
            [IxData]
            DS_SPEEDDIAL_BTN_39_VER3_ENC,
            /// <summary>TEL/MOBILE Button40の登録情報（H6000rf 方式3 暗号有り）IxgPhase1A </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1A)]
            [IxData]
            DS_SPEEDDIAL_BTN_40_VER3_ENC,
            /// <summary>TEL/MOBILE Button41の登録情報（H6000rf 方式3 暗号有り）IxgPhase1A </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1A)]
            [IxData]
            DS_SPEEDDIAL_BTN_41_VER3_ENC,
            /// <summary>TEL/MOBILE Button42の登録情報（H6000rf 方式3 暗号有り）IxgPhase1A </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1A)]
            [IxData]
            DS_SPEEDDIAL_BTN_42_VER3_ENC,
            /// <summary>TEL/MOBILE Button43の登録情報（H6000rf 方式3 暗号有り）IxgPhase1A </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1A)]
            [IxData]
            DS_SPEEDDIAL_BTN_43_VER3_ENC,
            /// <summary>TEL/MOBILE Button44の登録情報（H6000rf 方式3 暗号有り）IxgPhase1A </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1A)]
            [IxData]
            DS_SPEEDDIAL_BTN_44_VER3_ENC,
            /// <summary>TEL/MOBILE Button45の登録情報（H6000rf 方式3 暗号有り）IxgPhase1A </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1A)]
            [IxData]
            DS_SPEEDDIAL_BTN_45_VER3_ENC,
            /// <summary>TEL/MOBILE Button46の登録情報（H6000rf 方式3 暗号有り）IxgPhase1A </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1A)]
            [IxData]
            DS_SPEEDDIAL_BTN_46_VER3_ENC,
            /// <summary>TEL/MOBILE Button47の登録情報（H6000rf 方式3 暗号有り）IxgPhase1A </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1A)]
            [IxData]
            DS_SPEEDDIAL_BTN_47_VER3_ENC,
            /// <summary>TEL/MOBILE Button48の登録情報（H6000rf 方式3 暗号有り）IxgPhase1A </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1A)]
            [IxData]
            DS_SPEEDDIAL_BTN_48_VER3_ENC,
            /// <summary>TEL/MOBILE Button49の登録情報（H6000rf 方式3 暗号有り）IxgPhase1A </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1A)]
            [IxData]
            DS_SPEEDDIAL_BTN_49_VER3_ENC,
            /// <summary>TEL/MOBILE Button50の登録情報（H6000rf 方式3 暗号有り）IxgPhase1A </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1A)]
            [IxData]
            DS_SPEEDDIAL_BTN_50_VER3_ENC,

            /// <summary>TEL/MOBILE Button1の登録情報（H6000rf 方式4 暗号有り）IxgPhase1A </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1A)]
            [IxData]
            DS_SPEEDDIAL_BTN_1_VER4_ENC,
            /// <summary>TEL/MOBILE Button2の登録情報（H6000rf 方式4 暗号有り）IxgPhase1A </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1A)]
            [IxData]
            DS_SPEEDDIAL_BTN_2_VER4_ENC,
            /// <summary>TEL/MOBILE Button3の登録情報（H6000rf 方式4 暗号有り）IxgPhase1A </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1A)]
            [IxData]
            DS_SPEEDDIAL_BTN_3_VER4_ENC,
            /// <summary>TEL/MOBILE Button4の登録情報（H6000rf 方式4 暗号有り）IxgPhase1A </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1A)]
            [IxData]
            DS_SPEEDDIAL_BTN_4_VER4_ENC,
            /// <summary>TEL/MOBILE Button5の登録情報（H6000rf 方式4 暗号有り）IxgPhase1A </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1A)]
            [IxData]
            DS_SPEEDDIAL_BTN_5_VER4_ENC,
            /// <summary>TEL/MOBILE Button6の登録情報（H6000rf 方式4 暗号有り）IxgPhase1A </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1A)]
            [IxData]
            DS_SPEEDDIAL_BTN_6_VER4_ENC,
            /// <summary>TEL/MOBILE Button7の登録情報（H6000rf 方式4 暗号有り）IxgPhase1A </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1A)]
            [IxData]
            DS_SPEEDDIAL_BTN_7_VER4_ENC,
            /// <summary>TEL/MOBILE Button8の登録情報（H6000rf 方式4 暗号有り）IxgPhase1A </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1A)]
            [IxData]
            DS_SPEEDDIAL_BTN_8_VER4_ENC,

            /// <summary>TEL/MOBILE Button1の登録情報（H6000rf 方式5 暗号無し）IxgPhase1A </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1A)]
            [IxData]
            DS_SPEEDDIAL_BTN_1_VER5,
            /// <summary>TEL/MOBILE Button2の登録情報（H6000rf 方式5 暗号無し）IxgPhase1A </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1A)]
            [IxData]
            DS_SPEEDDIAL_BTN_2_VER5,
            /// <summary>TEL/MOBILE Button3の登録情報（H6000rf 方式5 暗号無し）IxgPhase1A </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1A)]
            [IxData]
            DS_SPEEDDIAL_BTN_3_VER5,
            /// <summary>TEL/MOBILE Button4の登録情報（H6000rf 方式5 暗号無し）IxgPhase1A </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1A)]
            [IxData]
            DS_SPEEDDIAL_BTN_4_VER5,
            /// <summary>TEL/MOBILE Button5の登録情報（H6000rf 方式5 暗号無し）IxgPhase1A </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1A)]
            [IxData]
            DS_SPEEDDIAL_BTN_5_VER5,
            /// <summary>TEL/MOBILE Button6の登録情報（H6000rf 方式5 暗号無し）IxgPhase1A </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1A)]
            [IxData]
            DS_SPEEDDIAL_BTN_6_VER5,
            /// <summary>TEL/MOBILE Button7の登録情報（H6000rf 方式5 暗号無し）IxgPhase1A </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1A)]
            [IxData]
            DS_SPEEDDIAL_BTN_7_VER5,
            /// <summary>TEL/MOBILE Button8の登録情報（H6000rf 方式5 暗号無し）IxgPhase1A </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1A)]
            [IxData]
            DS_SPEEDDIAL_BTN_8_VER5,

            /// <summary>TEL/MOBILE Button1の登録情報（H6000rf 方式5 暗号有り）IxgPhase1A </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1A)]
            [IxData]
            DS_SPEEDDIAL_BTN_1_VER5_ENC,
            /// <summary>TEL/MOBILE Button2の登録情報（H6000rf 方式5 暗号有り）IxgPhase1A </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1A)]
            [IxData]
            DS_SPEEDDIAL_BTN_2_VER5_ENC,
            /// <summary>TEL/MOBILE Button3の登録情報（H6000rf 方式5 暗号有り）IxgPhase1A </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1A)]
            [IxData]
            DS_SPEEDDIAL_BTN_3_VER5_ENC,
            /// <summary>TEL/MOBILE Button4の登録情報（H6000rf 方式5 暗号有り）IxgPhase1A </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1A)]
            [IxData]
            DS_SPEEDDIAL_BTN_4_VER5_ENC,
            /// <summary>TEL/MOBILE Button5の登録情報（H6000rf 方式5 暗号有り）IxgPhase1A </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1A)]
            [IxData]
            DS_SPEEDDIAL_BTN_5_VER5_ENC,
            /// <summary>TEL/MOBILE Button6の登録情報（H6000rf 方式5 暗号有り）IxgPhase1A </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1A)]
            [IxData]
            DS_SPEEDDIAL_BTN_6_VER5_ENC,
            /// <summary>TEL/MOBILE Button7の登録情報（H6000rf 方式5 暗号有り）IxgPhase1A </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1A)]
            [IxData]
            DS_SPEEDDIAL_BTN_7_VER5_ENC,
            /// <summary>TEL/MOBILE Button8の登録情報（H6000rf 方式5 暗号有り）IxgPhase1A </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1A)]
            [IxData]
            DS_SPEEDDIAL_BTN_8_VER5_ENC,
            #endregion

            #endregion

            #region GW登録情報

            #region Function
            /// <summary>GW Button1のFunction IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_1_FUNCTION,
            /// <summary>GW Button2のFunction IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_2_FUNCTION,
            /// <summary>GW Button3のFunction IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_3_FUNCTION,
            /// <summary>GW Button4のFunction IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_4_FUNCTION,
            /// <summary>GW Button5のFunction IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_5_FUNCTION,
            /// <summary>GW Button6のFunction IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_6_FUNCTION,
            /// <summary>GW Button7のFunction IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_7_FUNCTION,
            /// <summary>GW Button8のFunction IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_8_FUNCTION,
            /// <summary>GW Button9のFunction IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_9_FUNCTION,
            /// <summary>GW Button10のFunction IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_10_FUNCTION,
            /// <summary>GW Button11のFunction IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_11_FUNCTION,
            /// <summary>GW Button12のFunction IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_12_FUNCTION,
            /// <summary>GW Button13のFunction IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_13_FUNCTION,
            /// <summary>GW Button14のFunction IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_14_FUNCTION,
            /// <summary>GW Button15のFunction IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_15_FUNCTION,
            /// <summary>GW Button16のFunction IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_16_FUNCTION,
            /// <summary>GW Button17のFunction IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_17_FUNCTION,
            /// <summary>GW Button18のFunction IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_18_FUNCTION,
            /// <summary>GW Button19のFunction IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_19_FUNCTION,
            /// <summary>GW Button20のFunction IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_20_FUNCTION,
            /// <summary>GW Button21のFunction IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_21_FUNCTION,
            /// <summary>GW Button22のFunction IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_22_FUNCTION,
            /// <summary>GW Button23のFunction IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_23_FUNCTION,
            /// <summary>GW Button24のFunction IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_24_FUNCTION,
            /// <summary>GW Button25のFunction IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_25_FUNCTION,
            /// <summary>GW Button26のFunction IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_26_FUNCTION,
            /// <summary>GW Button27のFunction IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_27_FUNCTION,
            /// <summary>GW Button28のFunction IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_28_FUNCTION,
            /// <summary>GW Button29のFunction IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_29_FUNCTION,
            /// <summary>GW Button30のFunction IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_30_FUNCTION,
            /// <summary>GW Button31のFunction IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_31_FUNCTION,
            /// <summary>GW Button32のFunction IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_32_FUNCTION,
            /// <summary>GW Button33のFunction IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_33_FUNCTION,
            /// <summary>GW Button34のFunction IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_34_FUNCTION,
            /// <summary>GW Button35のFunction IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_35_FUNCTION,
            /// <summary>GW Button36のFunction IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_36_FUNCTION,
            /// <summary>GW Button37のFunction IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_37_FUNCTION,
            /// <summary>GW Button38のFunction IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_38_FUNCTION,
            /// <summary>GW Button39のFunction IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_39_FUNCTION,
            /// <summary>GW Button40のFunction IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_40_FUNCTION,
            /// <summary>GW Button41のFunction IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_41_FUNCTION,
            /// <summary>GW Button42のFunction IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_42_FUNCTION,
            /// <summary>GW Button43のFunction IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_43_FUNCTION,
            /// <summary>GW Button44のFunction IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_44_FUNCTION,
            /// <summary>GW Button45のFunction IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_45_FUNCTION,
            /// <summary>GW Button46のFunction IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_46_FUNCTION,
            /// <summary>GW Button47のFunction IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_47_FUNCTION,
            /// <summary>GW Button48のFunction IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_48_FUNCTION,
            /// <summary>GW Button49のFunction IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_49_FUNCTION,
            /// <summary>GW Button50のFunction IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_50_FUNCTION,
            #endregion

            #region 玄関子機呼出方式（着信方法）
            /// <summary>GW Button1の玄関子機呼出方式（着信方法） IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_1_ROOM_CALL_TOU,
            /// <summary>GW Button2の玄関子機呼出方式（着信方法） IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_2_ROOM_CALL_TOU,
            /// <summary>GW Button3の玄関子機呼出方式（着信方法） IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_3_ROOM_CALL_TOU,
            /// <summary>GW Button4の玄関子機呼出方式（着信方法） IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_4_ROOM_CALL_TOU,
            /// <summary>GW Button5の玄関子機呼出方式（着信方法） IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_5_ROOM_CALL_TOU,
            /// <summary>GW Button6の玄関子機呼出方式（着信方法） IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_6_ROOM_CALL_TOU,
            /// <summary>GW Button7の玄関子機呼出方式（着信方法） IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_7_ROOM_CALL_TOU,
            /// <summary>GW Button8の玄関子機呼出方式（着信方法） IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_8_ROOM_CALL_TOU,
            #endregion

            #region 玄関子機呼出部屋番号
            /// <summary>GW Button1の玄関子機呼出部屋番号 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_1_ROOM_CALL_NO,
            /// <summary>GW Button2の玄関子機呼出部屋番号 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_2_ROOM_CALL_NO,
            /// <summary>GW Button3の玄関子機呼出部屋番号 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_3_ROOM_CALL_NO,
            /// <summary>GW Button4の玄関子機呼出部屋番号 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_4_ROOM_CALL_NO,
            /// <summary>GW Button5の玄関子機呼出部屋番号 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_5_ROOM_CALL_NO,
            /// <summary>GW Button6の玄関子機呼出部屋番号 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_6_ROOM_CALL_NO,
            /// <summary>GW Button7の玄関子機呼出部屋番号 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_7_ROOM_CALL_NO,
            /// <summary>GW Button8の玄関子機呼出部屋番号 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_8_ROOM_CALL_NO,
            #endregion

            #region 玄関子機呼出名
            /// <summary>GW Button1の玄関子機呼出名 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_1_ROOM_CALL_NM,
            /// <summary>GW Button2の玄関子機呼出名 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_2_ROOM_CALL_NM,
            /// <summary>GW Button3の玄関子機呼出名 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_3_ROOM_CALL_NM,
            /// <summary>GW Button4の玄関子機呼出名 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_4_ROOM_CALL_NM,
            /// <summary>GW Button5の玄関子機呼出名 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_5_ROOM_CALL_NM,
            /// <summary>GW Button6の玄関子機呼出名 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_6_ROOM_CALL_NM,
            /// <summary>GW Button7の玄関子機呼出名 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_7_ROOM_CALL_NM,
            /// <summary>GW Button8の玄関子機呼出名 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_8_ROOM_CALL_NM,
            #endregion

            #region 玄関子機呼出ボタン
            /// <summary>GW Button1の玄関子機呼出ボタン IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_1_ROOM_CALL_BTN,
            /// <summary>GW Button2の玄関子機呼出ボタン IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_2_ROOM_CALL_BTN,
            /// <summary>GW Button3の玄関子機呼出ボタン IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_3_ROOM_CALL_BTN,
            /// <summary>GW Button4の玄関子機呼出ボタン IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_4_ROOM_CALL_BTN,
            /// <summary>GW Button5の玄関子機呼出ボタン IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_5_ROOM_CALL_BTN,
            /// <summary>GW Button6の玄関子機呼出ボタン IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_6_ROOM_CALL_BTN,
            /// <summary>GW Button7の玄関子機呼出ボタン IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_7_ROOM_CALL_BTN,
            /// <summary>GW Button8の玄関子機呼出ボタン IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_8_ROOM_CALL_BTN,
            #endregion

            #region 玄関子機呼出液晶表示
            /// <summary>GW Button1の玄関子機呼出液晶表示 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_1_ROOM_CALL_PRI,
            /// <summary>GW Button2の玄関子機呼出液晶表示 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_2_ROOM_CALL_PRI,
            /// <summary>GW Button3の玄関子機呼出液晶表示 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_3_ROOM_CALL_PRI,
            /// <summary>GW Button4の玄関子機呼出液晶表示 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_4_ROOM_CALL_PRI,
            /// <summary>GW Button5の玄関子機呼出液晶表示 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_5_ROOM_CALL_PRI,
            /// <summary>GW Button6の玄関子機呼出液晶表示 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_6_ROOM_CALL_PRI,
            /// <summary>GW Button7の玄関子機呼出液晶表示 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_7_ROOM_CALL_PRI,
            /// <summary>GW Button8の玄関子機呼出液晶表示 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_8_ROOM_CALL_PRI,
            #endregion

            #region 宅配BOX部屋番号
            /// <summary>GW Button1の宅配BOX部屋番号 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_1_TMPA_SEL,
            /// <summary>GW Button2の宅配BOX部屋番号 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_2_TMPA_SEL,
            /// <summary>GW Button3の宅配BOX部屋番号 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_3_TMPA_SEL,
            /// <summary>GW Button4の宅配BOX部屋番号 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_4_TMPA_SEL,
            /// <summary>GW Button5の宅配BOX部屋番号 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_5_TMPA_SEL,
            /// <summary>GW Button6の宅配BOX部屋番号 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_6_TMPA_SEL,
            /// <summary>GW Button7の宅配BOX部屋番号 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_7_TMPA_SEL,
            /// <summary>GW Button8の宅配BOX部屋番号 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_8_TMPA_SEL,
            #endregion

            #region 宅配BOX宅配OP番号
            /// <summary>GW Button1の宅配BOX宅配OP番号 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_1_TMPA_NO,
            /// <summary>GW Button2の宅配BOX宅配OP番号 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_2_TMPA_NO,
            /// <summary>GW Button3の宅配BOX宅配OP番号 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_3_TMPA_NO,
            /// <summary>GW Button4の宅配BOX宅配OP番号 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_4_TMPA_NO,
            /// <summary>GW Button5の宅配BOX宅配OP番号 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_5_TMPA_NO,
            /// <summary>GW Button6の宅配BOX宅配OP番号 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_6_TMPA_NO,
            /// <summary>GW Button7の宅配BOX宅配OP番号 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_7_TMPA_NO,
            /// <summary>GW Button8の宅配BOX宅配OP番号 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_8_TMPA_NO,
            #endregion

            #region 宅配BOX宅配OP名
            /// <summary>GW Button1の宅配BOX宅配OP名 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_1_TMPA_CUSTOM,
            /// <summary>GW Button2の宅配BOX宅配OP名 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_2_TMPA_CUSTOM,
            /// <summary>GW Button3の宅配BOX宅配OP名 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_3_TMPA_CUSTOM,
            /// <summary>GW Button4の宅配BOX宅配OP名 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_4_TMPA_CUSTOM,
            /// <summary>GW Button5の宅配BOX宅配OP名 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_5_TMPA_CUSTOM,
            /// <summary>GW Button6の宅配BOX宅配OP名 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_6_TMPA_CUSTOM,
            /// <summary>GW Button7の宅配BOX宅配OP名 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_7_TMPA_CUSTOM,
            /// <summary>GW Button8の宅配BOX宅配OP名 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_8_TMPA_CUSTOM,
            #endregion

            #region 宅配BOX液晶表示
            /// <summary>GW Button1の宅配BOX液晶表示 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_1_TMPA_PRI,
            /// <summary>GW Button2の宅配BOX液晶表示 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_2_TMPA_PRI,
            /// <summary>GW Button3の宅配BOX液晶表示 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_3_TMPA_PRI,
            /// <summary>GW Button4の宅配BOX液晶表示 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_4_TMPA_PRI,
            /// <summary>GW Button5の宅配BOX液晶表示 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_5_TMPA_PRI,
            /// <summary>GW Button6の宅配BOX液晶表示 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_6_TMPA_PRI,
            /// <summary>GW Button7の宅配BOX液晶表示 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_7_TMPA_PRI,
            /// <summary>GW Button8の宅配BOX液晶表示 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_8_TMPA_PRI,
            #endregion

            #region 宅配BOXベル呼出回数
            /// <summary>GW Button1の宅配BOXベル呼出回数 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_1_TMPA_COUNT,
            /// <summary>GW Button2の宅配BOXベル呼出回数 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_2_TMPA_COUNT,
            /// <summary>GW Button3の宅配BOXベル呼出回数 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_3_TMPA_COUNT,
            /// <summary>GW Button4の宅配BOXベル呼出回数 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_4_TMPA_COUNT,
            /// <summary>GW Button5の宅配BOXベル呼出回数 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_5_TMPA_COUNT,
            /// <summary>GW Button6の宅配BOXベル呼出回数 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_6_TMPA_COUNT,
            /// <summary>GW Button7の宅配BOXベル呼出回数 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_7_TMPA_COUNT,
            /// <summary>GW Button8の宅配BOXベル呼出回数 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_8_TMPA_COUNT,
            #endregion

            #region 館内放送Ch番号
            /// <summary>GW Button1の館内放送Ch番号 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_1_BUILDING_PAGING,
            /// <summary>GW Button2の館内放送Ch番号 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_2_BUILDING_PAGING,
            /// <summary>GW Button3の館内放送Ch番号 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_3_BUILDING_PAGING,
            /// <summary>GW Button4の館内放送Ch番号 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_4_BUILDING_PAGING,
            /// <summary>GW Button5の館内放送Ch番号 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_5_BUILDING_PAGING,
            /// <summary>GW Button6の館内放送Ch番号 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_6_BUILDING_PAGING,
            /// <summary>GW Button7の館内放送Ch番号 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_7_BUILDING_PAGING,
            /// <summary>GW Button8の館内放送Ch番号 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_8_BUILDING_PAGING,
            #endregion

            #region 管理人放送Ch番号
            /// <summary>GW Button1の管理人放送Ch番号 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_1_TPA_PAGING_TYPE,
            /// <summary>GW Button2の管理人放送Ch番号 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_2_TPA_PAGING_TYPE,
            /// <summary>GW Button3の管理人放送Ch番号 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_3_TPA_PAGING_TYPE,
            /// <summary>GW Button4の管理人放送Ch番号 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_4_TPA_PAGING_TYPE,
            /// <summary>GW Button5の管理人放送Ch番号 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_5_TPA_PAGING_TYPE,
            /// <summary>GW Button6の管理人放送Ch番号 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_6_TPA_PAGING_TYPE,
            /// <summary>GW Button7の管理人放送Ch番号 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_7_TPA_PAGING_TYPE,
            /// <summary>GW Button8の管理人放送Ch番号 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_8_TPA_PAGING_TYPE,
            #endregion

            #region 全館放送Ch番号
            /// <summary>GW Button1の全館放送Ch番号 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_1_ALL_PAGING,
            /// <summary>GW Button2の全館放送Ch番号 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_2_ALL_PAGING,
            /// <summary>GW Button3の全館放送Ch番号 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_3_ALL_PAGING,
            /// <summary>GW Button4の全館放送Ch番号 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_4_ALL_PAGING,
            /// <summary>GW Button5の全館放送Ch番号 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_5_ALL_PAGING,
            /// <summary>GW Button6の全館放送Ch番号 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_6_ALL_PAGING,
            /// <summary>GW Button7の全館放送Ch番号 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_7_ALL_PAGING,
            /// <summary>GW Button8の全館放送Ch番号 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_8_ALL_PAGING,
            /// <summary>GW Button9の全館放送Ch番号 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_9_ALL_PAGING,
            /// <summary>GW Button10の全館放送Ch番号 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_10_ALL_PAGING,
            /// <summary>GW Button11の全館放送Ch番号 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_11_ALL_PAGING,
            /// <summary>GW Button12の全館放送Ch番号 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_12_ALL_PAGING,
            /// <summary>GW Button13の全館放送Ch番号 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_13_ALL_PAGING,
            /// <summary>GW Button14の全館放送Ch番号 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_14_ALL_PAGING,
            /// <summary>GW Button15の全館放送Ch番号 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_15_ALL_PAGING,
            /// <summary>GW Button16の全館放送Ch番号 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_16_ALL_PAGING,
            /// <summary>GW Button17の全館放送Ch番号 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_17_ALL_PAGING,
            /// <summary>GW Button18の全館放送Ch番号 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_18_ALL_PAGING,
            /// <summary>GW Button19の全館放送Ch番号 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_19_ALL_PAGING,
            /// <summary>GW Button20の全館放送Ch番号 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_20_ALL_PAGING,
            /// <summary>GW Button21の全館放送Ch番号 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_21_ALL_PAGING,
            /// <summary>GW Button22の全館放送Ch番号 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_22_ALL_PAGING,
            /// <summary>GW Button23の全館放送Ch番号 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_23_ALL_PAGING,
            /// <summary>GW Button24の全館放送Ch番号 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_24_ALL_PAGING,
            /// <summary>GW Button25の全館放送Ch番号 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_25_ALL_PAGING,
            /// <summary>GW Button26の全館放送Ch番号 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_26_ALL_PAGING,
            /// <summary>GW Button27の全館放送Ch番号 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_27_ALL_PAGING,
            /// <summary>GW Button28の全館放送Ch番号 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_28_ALL_PAGING,
            /// <summary>GW Button29の全館放送Ch番号 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_29_ALL_PAGING,
            /// <summary>GW Button30の全館放送Ch番号 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_30_ALL_PAGING,
            /// <summary>GW Button31の全館放送Ch番号 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_31_ALL_PAGING,
            /// <summary>GW Button32の全館放送Ch番号 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_32_ALL_PAGING,
            /// <summary>GW Button33の全館放送Ch番号 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_33_ALL_PAGING,
            /// <summary>GW Button34の全館放送Ch番号 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_34_ALL_PAGING,
            /// <summary>GW Button35の全館放送Ch番号 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_35_ALL_PAGING,
            /// <summary>GW Button36の全館放送Ch番号 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_36_ALL_PAGING,
            /// <summary>GW Button37の全館放送Ch番号 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_37_ALL_PAGING,
            /// <summary>GW Button38の全館放送Ch番号 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_38_ALL_PAGING,
            /// <summary>GW Button39の全館放送Ch番号 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_39_ALL_PAGING,
            /// <summary>GW Button40の全館放送Ch番号 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_40_ALL_PAGING,
            /// <summary>GW Button41の全館放送Ch番号 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_41_ALL_PAGING,
            /// <summary>GW Button42の全館放送Ch番号 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_42_ALL_PAGING,
            /// <summary>GW Button43の全館放送Ch番号 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_43_ALL_PAGING,
            /// <summary>GW Button44の全館放送Ch番号 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_44_ALL_PAGING,
            /// <summary>GW Button45の全館放送Ch番号 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_45_ALL_PAGING,
            /// <summary>GW Button46の全館放送Ch番号 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_46_ALL_PAGING,
            /// <summary>GW Button47の全館放送Ch番号 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_47_ALL_PAGING,
            /// <summary>GW Button48の全館放送Ch番号 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_48_ALL_PAGING,
            /// <summary>GW Button49の全館放送Ch番号 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_49_ALL_PAGING,
            /// <summary>GW Button50の全館放送Ch番号 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_50_ALL_PAGING,
            #endregion

            #region アパート放送Ch番号
            /// <summary>GW Button1のアパート放送Ch番号 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_1_APA_PAGING_TYPE,
            /// <summary>GW Button2のアパート放送Ch番号 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_2_APA_PAGING_TYPE,
            /// <summary>GW Button3のアパート放送Ch番号 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_3_APA_PAGING_TYPE,
            /// <summary>GW Button4のアパート放送Ch番号 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_4_APA_PAGING_TYPE,
            /// <summary>GW Button5のアパート放送Ch番号 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_5_APA_PAGING_TYPE,
            /// <summary>GW Button6のアパート放送Ch番号 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_6_APA_PAGING_TYPE,
            /// <summary>GW Button7のアパート放送Ch番号 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_7_APA_PAGING_TYPE,
            /// <summary>GW Button8のアパート放送Ch番号 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_8_APA_PAGING_TYPE,
            /// <summary>GW Button9のアパート放送Ch番号 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_9_APA_PAGING_TYPE,
            /// <summary>GW Button10のアパート放送Ch番号 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_10_APA_PAGING_TYPE,
            /// <summary>GW Button11のアパート放送Ch番号 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_11_APA_PAGING_TYPE,
            /// <summary>GW Button12のアパート放送Ch番号 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_12_APA_PAGING_TYPE,
            /// <summary>GW Button13のアパート放送Ch番号 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_13_APA_PAGING_TYPE,
            /// <summary>GW Button14のアパート放送Ch番号 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_14_APA_PAGING_TYPE,
            /// <summary>GW Button15のアパート放送Ch番号 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_15_APA_PAGING_TYPE,
            /// <summary>GW Button16のアパート放送Ch番号 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_16_APA_PAGING_TYPE,
            /// <summary>GW Button17のアパート放送Ch番号 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_17_APA_PAGING_TYPE,
            /// <summary>GW Button18のアパート放送Ch番号 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_18_APA_PAGING_TYPE,
            /// <summary>GW Button19のアパート放送Ch番号 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_19_APA_PAGING_TYPE,
            /// <summary>GW Button20のアパート放送Ch番号 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_20_APA_PAGING_TYPE,
            /// <summary>GW Button21のアパート放送Ch番号 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_21_APA_PAGING_TYPE,
            /// <summary>GW Button22のアパート放送Ch番号 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_22_APA_PAGING_TYPE,
            /// <summary>GW Button23のアパート放送Ch番号 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_23_APA_PAGING_TYPE,
            /// <summary>GW Button24のアパート放送Ch番号 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_24_APA_PAGING_TYPE,
            /// <summary>GW Button25のアパート放送Ch番号 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_25_APA_PAGING_TYPE,
            /// <summary>GW Button26のアパート放送Ch番号 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_26_APA_PAGING_TYPE,
            /// <summary>GW Button27のアパート放送Ch番号 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_27_APA_PAGING_TYPE,
            /// <summary>GW Button28のアパート放送Ch番号 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_28_APA_PAGING_TYPE,
            /// <summary>GW Button29のアパート放送Ch番号 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_29_APA_PAGING_TYPE,
            /// <summary>GW Button30のアパート放送Ch番号 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_30_APA_PAGING_TYPE,
            /// <summary>GW Button31のアパート放送Ch番号 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_31_APA_PAGING_TYPE,
            /// <summary>GW Button32のアパート放送Ch番号 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_32_APA_PAGING_TYPE,
            /// <summary>GW Button33のアパート放送Ch番号 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_33_APA_PAGING_TYPE,
            /// <summary>GW Button34のアパート放送Ch番号 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_34_APA_PAGING_TYPE,
            /// <summary>GW Button35のアパート放送Ch番号 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_35_APA_PAGING_TYPE,
            /// <summary>GW Button36のアパート放送Ch番号 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_36_APA_PAGING_TYPE,
            /// <summary>GW Button37のアパート放送Ch番号 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_37_APA_PAGING_TYPE,
            /// <summary>GW Button38のアパート放送Ch番号 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_38_APA_PAGING_TYPE,
            /// <summary>GW Button39のアパート放送Ch番号 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_39_APA_PAGING_TYPE,
            /// <summary>GW Button40のアパート放送Ch番号 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_40_APA_PAGING_TYPE,
            /// <summary>GW Button41のアパート放送Ch番号 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_41_APA_PAGING_TYPE,
            /// <summary>GW Button42のアパート放送Ch番号 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_42_APA_PAGING_TYPE,
            /// <summary>GW Button43のアパート放送Ch番号 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_43_APA_PAGING_TYPE,
            /// <summary>GW Button44のアパート放送Ch番号 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_44_APA_PAGING_TYPE,
            /// <summary>GW Button45のアパート放送Ch番号 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_45_APA_PAGING_TYPE,
            /// <summary>GW Button46のアパート放送Ch番号 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_46_APA_PAGING_TYPE,
            /// <summary>GW Button47のアパート放送Ch番号 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_47_APA_PAGING_TYPE,
            /// <summary>GW Button48のアパート放送Ch番号 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_48_APA_PAGING_TYPE,
            /// <summary>GW Button49のアパート放送Ch番号 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_49_APA_PAGING_TYPE,
            /// <summary>GW Button50のアパート放送Ch番号 IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_50_APA_PAGING_TYPE,
            #endregion

            #region オプションリレー
            /// <summary>GW Button1のオプションリレー IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_1_OPTIONRELAY,
            /// <summary>GW Button2のオプションリレー IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_2_OPTIONRELAY,
            /// <summary>GW Button3のオプションリレー IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_3_OPTIONRELAY,
            /// <summary>GW Button4のオプションリレー IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_4_OPTIONRELAY,
            /// <summary>GW Button5のオプションリレー IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_5_OPTIONRELAY,
            /// <summary>GW Button6のオプションリレー IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_6_OPTIONRELAY,
            /// <summary>GW Button7のオプションリレー IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_7_OPTIONRELAY,
            /// <summary>GW Button8のオプションリレー IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_8_OPTIONRELAY,
            /// <summary>GW Button9のオプションリレー IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_9_OPTIONRELAY,
            /// <summary>GW Button10のオプションリレー IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_10_OPTIONRELAY,
            /// <summary>GW Button11のオプションリレー IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_11_OPTIONRELAY,
            /// <summary>GW Button12のオプションリレー IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_12_OPTIONRELAY,
            /// <summary>GW Button13のオプションリレー IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_13_OPTIONRELAY,
            /// <summary>GW Button14のオプションリレー IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_14_OPTIONRELAY,
            /// <summary>GW Button15のオプションリレー IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_15_OPTIONRELAY,
            /// <summary>GW Button16のオプションリレー IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_16_OPTIONRELAY,
            /// <summary>GW Button17のオプションリレー IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_17_OPTIONRELAY,
            /// <summary>GW Button18のオプションリレー IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_18_OPTIONRELAY,
            /// <summary>GW Button19のオプションリレー IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_19_OPTIONRELAY,
            /// <summary>GW Button20のオプションリレー IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_20_OPTIONRELAY,
            /// <summary>GW Button21のオプションリレー IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_21_OPTIONRELAY,
            /// <summary>GW Button22のオプションリレー IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_22_OPTIONRELAY,
            /// <summary>GW Button23のオプションリレー IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_23_OPTIONRELAY,
            /// <summary>GW Button24のオプションリレー IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_24_OPTIONRELAY,
            /// <summary>GW Button25のオプションリレー IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_25_OPTIONRELAY,
            /// <summary>GW Button26のオプションリレー IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_26_OPTIONRELAY,
            /// <summary>GW Button27のオプションリレー IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_27_OPTIONRELAY,
            /// <summary>GW Button28のオプションリレー IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_28_OPTIONRELAY,
            /// <summary>GW Button29のオプションリレー IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_29_OPTIONRELAY,
            /// <summary>GW Button30のオプションリレー IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_30_OPTIONRELAY,
            /// <summary>GW Button31のオプションリレー IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_31_OPTIONRELAY,
            /// <summary>GW Button32のオプションリレー IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_32_OPTIONRELAY,
            /// <summary>GW Button33のオプションリレー IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_33_OPTIONRELAY,
            /// <summary>GW Button34のオプションリレー IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_34_OPTIONRELAY,
            /// <summary>GW Button35のオプションリレー IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_35_OPTIONRELAY,
            /// <summary>GW Button36のオプションリレー IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_36_OPTIONRELAY,
            /// <summary>GW Button37のオプションリレー IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_37_OPTIONRELAY,
            /// <summary>GW Button38のオプションリレー IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_38_OPTIONRELAY,
            /// <summary>GW Button39のオプションリレー IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_39_OPTIONRELAY,
            /// <summary>GW Button40のオプションリレー IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_40_OPTIONRELAY,
            /// <summary>GW Button41のオプションリレー IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_41_OPTIONRELAY,
            /// <summary>GW Button42のオプションリレー IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_42_OPTIONRELAY,
            /// <summary>GW Button43のオプションリレー IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_43_OPTIONRELAY,
            /// <summary>GW Button44のオプションリレー IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_44_OPTIONRELAY,
            /// <summary>GW Button45のオプションリレー IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_45_OPTIONRELAY,
            /// <summary>GW Button46のオプションリレー IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_46_OPTIONRELAY,
            /// <summary>GW Button47のオプションリレー IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_47_OPTIONRELAY,
            /// <summary>GW Button48のオプションリレー IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_48_OPTIONRELAY,
            /// <summary>GW Button49のオプションリレー IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_49_OPTIONRELAY,
            /// <summary>GW Button50のオプションリレー IxgPhase1 </summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            [IxData]
            DS_SPEEDDIAL_BTN_50_OPTIONRELAY,
            #endregion

            #endregion

            #region その他

            #region 宅内LAN
            /// <summary>宅内LAN</summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1)]
            DS_VIDEO_PRIORITY,
            #endregion

            #region Ver2 解錠動作関連
            /// <summary>解錠動作(暗号有り) IxgPhase1A</summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1A)]
            [IxData]
            DS_UNLOCK_OPERATION_GROUP1_ENC,
            /// <summary>解錠動作(暗号有り) IxgPhase1A</summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1A)]
            [IxData]
            DS_UNLOCK_OPERATION_GROUP2_ENC,
            /// <summary>解錠動作(暗号有り) IxgPhase1A</summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1A)]
            [IxData]
            DS_UNLOCK_OPERATION_GROUP3_ENC,
            /// <summary>解錠動作(暗号有り) IxgPhase1A</summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1A)]
            [IxData]
            DS_UNLOCK_OPERATION_GROUP4_ENC,
            /// <summary>解錠動作(暗号有り) IxgPhase1A</summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1A)]
            [IxData]
            DS_UNLOCK_OPERATION_GROUP5_ENC,
            /// <summary>解錠動作(暗号有り) IxgPhase1A</summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1A)]
            [IxData]
            DS_UNLOCK_OPERATION_GROUP6_ENC,
            /// <summary>解錠動作(暗号有り) IxgPhase1A</summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1A)]
            [IxData]
            DS_UNLOCK_OPERATION_GROUP7_ENC,
            /// <summary>解錠動作(暗号有り) IxgPhase1A</summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1A)]
            [IxData]
            DS_UNLOCK_OPERATION_GROUP8_ENC,
            /// <summary>解錠動作(暗号有り) IxgPhase1A</summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1A)]
            [IxData]
            DS_UNLOCK_OPERATION_GROUP9_ENC,
            /// <summary>解錠動作(暗号有り) IxgPhase1A</summary>
            [ReleaseVersionAttribute(IxgConsts.EVersion.IxgPhase1A)]
            [IxData]
            DS_UNLOCK_OPERATION_GROUP10_ENC,

            #endregion

            #endregion
        }
    }
}
