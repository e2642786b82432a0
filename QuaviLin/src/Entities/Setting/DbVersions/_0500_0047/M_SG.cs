using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using DravoDex.Net.System.Data.Common;


namespace QuaviLin.Entities.Setting.DbVersions._0500_0047
{
    /// <summary>
    /// ドア子機
    /// </summary>
    [Table("M_SG")]
    public class M_SG : INorveviaDbEntityLight
    {
        #region 物理テーブルと一致するプロパティ

        /// <summary>
        /// 子機ID
        /// </summary>
        [Column(nameof(TERM_ID))]
        [Key]
        public long TERM_ID { get; set; }

        /// <summary>
        /// Vigik種別区分
        /// </summary>
        /// <remarks>
        /// VN3：VN3-2000対応 - M_SG_VN3<br />
        /// Vigik：VIGIKⅡ/BC/VN2/VN3-50
        /// </remarks>
        [Column(nameof(VIGIK_TYPE_KBN))]
        public int VIGIK_TYPE_KBN { get; set; }

        /// <summary>
        /// 施設コード
        /// </summary>
        /// <remarks>共通コード/施設コード</remarks>
        [Column(nameof(FACILITY_CD))]
        public int FACILITY_CD { get; set; }

        /// <summary>
        /// PIN 26-bit Wiegand コード
        /// </summary>
        [Column(nameof(PIN_26BIT_WIEGAND_CD))]
        public int PIN_26BIT_WIEGAND_CD { get; set; }

        /// <summary>
        /// 解錠カード形式区分
        /// </summary>
        /// <remarks>
        /// 1：Felica<br />
        /// 2：ISO14443A
        /// </remarks>
        [Column(nameof(UNLOCK_CARD_FORMAT_KBN))]
        public int UNLOCK_CARD_FORMAT_KBN { get; set; }

        /// <summary>
        /// 省略画面ﾃﾝｷｰ解錠使用区分
        /// </summary>
        [Column(nameof(SCREEN_TENKEY_UNLOCK_KBN))]
        public int SCREEN_TENKEY_UNLOCK_KBN { get; set; } = 1;

        /// <summary>
        /// 省略画面ﾃﾝｷｰ使用区分
        /// </summary>
        [Column(nameof(SCREEN_TENKEY_KBN))]
        public int SCREEN_TENKEY_KBN { get; set; } = 1;

        /// <summary>
        /// 省略画面全角ｶﾅ使用区分
        /// </summary>
        [Column(nameof(SCREEN_FULLKEY_KBN))]
        public int SCREEN_FULLKEY_KBN { get; set; } = 2;

        /// <summary>
        /// 省略画面姓名検索使用区分
        /// </summary>
        [Column(nameof(SCREEN_NAME_SEARCH_KBN))]
        public int SCREEN_NAME_SEARCH_KBN { get; set; } = 2;

        /// <summary>
        /// 省略画面専用素早く使用区分
        /// </summary>
        [Column(nameof(SCREEN_QUICK_KBN))]
        public int SCREEN_QUICK_KBN { get; set; } = 2;

        /// <summary>
        /// 省略画面ﾔｻｼｸQRｺｰﾄﾞ使用区分
        /// </summary>
        [Column(nameof(SCREEN_QR_CODE_KBN))]
        public int SCREEN_QR_CODE_KBN { get; set; } = 2;

        /// <summary>
        /// 省略画面解錠優先度設定
        /// </summary>
        [Column(nameof(SCREEN_PRIORITY_KBN))]
        public int SCREEN_PRIORITY_KBN { get; set; } = 1;

        /// <summary>
        /// 省略画面ﾃﾝｷｰｶｰﾄﾞ面接操作案内
        /// </summary>
        [Column(nameof(SCREEN_GUIDE_KBN))]
        public int SCREEN_GUIDE_KBN { get; set; } = 2;

        /// <summary>
        /// 省略画面TOU選択
        /// </summary>
        [Column(nameof(SCREEN_TOU_SELECT_KBN))]
        public int SCREEN_TOU_SELECT_KBN { get; set; } = 2;

        /// <summary>
        /// 省略画面聴覚障害者向けﾏｰｸ表示
        /// </summary>
        [Column(nameof(HEARING_ICON_KBN))]
        public int HEARING_ICON_KBN { get; set; } = 2;

        /// <summary>
        /// 省略画面素早く利用時に室外ﾓﾆﾀ
        /// </summary>
        [Column(nameof(QUICK_THUMBNAIL_KBN))]
        public int QUICK_THUMBNAIL_KBN { get; set; } = 2;

        /// <summary>
        /// 室外ｶﾒﾗ映像の表示方法
        /// </summary>
        [Column(nameof(VIDEO_DISPLAY_KBN))]
        public int VIDEO_DISPLAY_KBN { get; set; } = 1;

        /// <summary>
        /// 言語切替使用区分
        /// </summary>
        [Column(nameof(SWITCH_LANGUAGE_KBN))]
        public int SWITCH_LANGUAGE_KBN { get; set; } = 1;

        /// <summary>
        /// 言語切替日本語使用可否
        /// </summary>
        [Column(nameof(SWITCH_LANGUAGE_JPN_KBN))]
        public int SWITCH_LANGUAGE_JPN_KBN { get; set; } = 1;

        /// <summary>
        /// 言語切替英語使用可否
        /// </summary>
        [Column(nameof(SWITCH_LANGUAGE_ENG_KBN))]
        public int SWITCH_LANGUAGE_ENG_KBN { get; set; } = 1;

        /// <summary>
        /// 言語切替ﾌﾗﾝｽ語使用可否
        /// </summary>
        [Column(nameof(SWITCH_LANGUAGE_FRE_KBN))]
        public int SWITCH_LANGUAGE_FRE_KBN { get; set; } = 1;

        /// <summary>
        /// 言語切替ｽﾍﾟｲﾝ語使用可否
        /// </summary>
        [Column(nameof(SWITCH_LANGUAGE_SPA_KBN))]
        public int SWITCH_LANGUAGE_SPA_KBN { get; set; } = 1;

        /// <summary>
        /// 言語切替ｵﾗﾝﾀﾞ語使用可否
        /// </summary>
        [Column(nameof(SWITCH_LANGUAGE_DUT_KBN))]
        public int SWITCH_LANGUAGE_DUT_KBN { get; set; } = 1;

        /// <summary>
        /// 言語切替中国語(繁体字)使用可否
        /// </summary>
        [Column(nameof(SWITCH_LANGUAGE_ZHT_KBN))]
        public int SWITCH_LANGUAGE_ZHT_KBN { get; set; } = 1;

        /// <summary>
        /// 言語切替中国語(簡体字)使用可否
        /// </summary>
        [Column(nameof(SWITCH_LANGUAGE_ZHC_KBN))]
        public int SWITCH_LANGUAGE_ZHC_KBN { get; set; } = 1;

        /// <summary>
        /// 言語切替ﾄﾞｲﾂ語使用可否
        /// </summary>
        [Column(nameof(SWITCH_LANGUAGE_GER_KBN))]
        public int SWITCH_LANGUAGE_GER_KBN { get; set; } = 1;

        /// <summary>
        /// 言語切替ｲﾀﾘｱ語使用可否
        /// </summary>
        [Column(nameof(SWITCH_LANGUAGE_ITA_KBN))]
        public int SWITCH_LANGUAGE_ITA_KBN { get; set; } = 1;

        /// <summary>
        /// 言語切替ﾉﾙｳｪｰ語使用可否
        /// </summary>
        [Column(nameof(SWITCH_LANGUAGE_NOR_KBN))]
        public int SWITCH_LANGUAGE_NOR_KBN { get; set; } = 1;

        /// <summary>
        /// 言語切替ﾌｨﾝﾗﾝﾄﾞ語使用可否
        /// </summary>
        [Column(nameof(SWITCH_LANGUAGE_FIN_KBN))]
        public int SWITCH_LANGUAGE_FIN_KBN { get; set; } = 1;

        /// <summary>
        /// 言語切替ﾄﾙｺ語使用可否
        /// </summary>
        [Column(nameof(SWITCH_LANGUAGE_TUR_KBN))]
        public int SWITCH_LANGUAGE_TUR_KBN { get; set; } = 1;

        /// <summary>
        /// ﾃﾝｷｰ用壁紙使用区分
        /// </summary>
        [Column(nameof(WALLPAPER_USE_KBN))]
        public int WALLPAPER_USE_KBN { get; set; } = 1;

        /// <summary>
        /// 液晶画面ｻﾑﾈｲﾙ画像使用区分
        /// </summary>
        [Column(nameof(THUMBNAIL_USE_KBN))]
        public int THUMBNAIL_USE_KBN { get; set; } = 2;

        /// <summary>
        /// 液晶画面ﾊﾞｯｸﾗｲﾄOFF区分
        /// </summary>
        [Column(nameof(LCD_BACKLIGHT_OFF_KBN))]
        public int LCD_BACKLIGHT_OFF_KBN { get; set; } = 1;

        /// <summary>
        /// 室外モニタ人感センサ使用区分
        /// </summary>
        [Column(nameof(MOTION_DETECTOR_KBN))]
        public int MOTION_DETECTOR_KBN { get; set; } = 1;

        /// <summary>
        /// 室外モニタ人感センサ感度区分
        /// </summary>
        [Column(nameof(MOTION_DETECTOR_SENSE_KBN))]
        public int MOTION_DETECTOR_SENSE_KBN { get; set; } = 2;

        /// <summary>
        /// 解錠後自動終話使用区分
        /// </summary>
        [Column(nameof(HANGUP_AFTER_UNLOCK_KBN))]
        public int HANGUP_AFTER_UNLOCK_KBN { get; set; } = 2;

        /// <summary>
        /// 振動センサ使用区分
        /// </summary>
        [Column(nameof(SHOCK_SENSOR_KBN))]
        public int SHOCK_SENSOR_KBN { get; set; } = 1;

        /// <summary>
        /// 振動センサ感度区分
        /// </summary>
        [Column(nameof(SHOCK_SENSOR_SENSE_KBN))]
        public int SHOCK_SENSOR_SENSE_KBN { get; set; } = 2;

        /// <summary>
        /// 警告音指定
        /// </summary>
        [Column(nameof(SHOCK_SENSOR_WARNING_SOUND_NO))]
        public int SHOCK_SENSOR_WARNING_SOUND_NO { get; set; } = 7;

        /// <summary>
        /// 解錠警告音番号
        /// </summary>
        [Column(nameof(SHOCK_SENSOR_WARNING_CUSTOM_NO))]
        public string SHOCK_SENSOR_WARNING_CUSTOM_NO { get; set; } = "";

        /// <summary>
        /// 出入履歴記録使用区分
        /// </summary>
        [Column(nameof(ACCESS_CONTROL_LOG_KBN))]
        public int ACCESS_CONTROL_LOG_KBN { get; set; } = 1;

        /// <summary>
        /// 省略入力情報の室名姓名管理区分
        /// </summary>
        [Column(nameof(VIGIK_ROOM_FIRST_LAST_NAME_MGMT_KBN))]
        public int VIGIK_ROOM_FIRST_LAST_NAME_MGMT_KBN { get; set; } = 1;

        /// <summary>
        /// 連動出入管理子機のTOU内一斉登録区分
        /// </summary>
        [Column(nameof(ACCESS_CONTROL_COORDINATION_KBN))]
        public int ACCESS_CONTROL_COORDINATION_KBN { get; set; } = 1;

        /// <summary>
        /// PINｺｰﾄﾞ出力形式区分
        /// </summary>
        /// <remarks>
        /// 1：4bitﾊﾞｲﾅﾘ × 2桁 で出力<br />
        /// 2：8bitﾊﾞｲﾅﾘ × 1桁 で出力<br />
        /// 3：4bitと8bitのどちらか（4bitを優先）で出力
        /// </remarks>
        [Column(nameof(PIN_CODE_OUTPUT_MODE_KBN))]
        public int PIN_CODE_OUTPUT_MODE_KBN { get; set; } = 3;

        /// <summary>
        /// PIN 4,8-bit ﾊﾞｲﾅﾘ ｺｰﾄﾞ
        /// </summary>
        [Column(nameof(PIN_4_8BIT_CD))]
        public string PIN_4_8BIT_CD { get; set; } = "";

        /// <summary>
        /// PIN 4,8-bit ﾊﾞｲﾅﾘ ｺｰﾄﾞ(暗号化文字列)
        /// </summary>
        [Column(nameof(PIN_4_8BIT_CD_CIPHER_TEXT))]
        public string PIN_4_8BIT_CD_CIPHER_TEXT { get; set; } = "";

        /// <summary>
        /// PIN 26-bit Wiegand ｺｰﾄﾞ(暗号化文字列)
        /// </summary>
        [Column(nameof(PIN_26BIT_WIEGAND_CD_CIPHER_TEXT))]
        public string PIN_26BIT_WIEGAND_CD_CIPHER_TEXT { get; set; } = "";

        /// <summary>
        /// 解錠信号検出時間
        /// </summary>
        [Column(nameof(UNLOCK_DETECTION_TIME))]
        public int UNLOCK_DETECTION_TIME { get; set; } = 100;

        /// <summary>
        /// 呼出制限使用区分
        /// </summary>
        [Column(nameof(CALL_RESTRICTION_KBN))]
        public int CALL_RESTRICTION_KBN { get; set; } = 2;

        /// <summary>
        /// 呼出ｻﾑﾈｲﾙ画像使用区分
        /// </summary>
        [Column(nameof(CALL_RESTRICTION_THUMBNAIL_USE_KBN))]
        public int CALL_RESTRICTION_THUMBNAIL_USE_KBN { get; set; } = 2;

        /// <summary>
        /// 解錠ｶｰﾄﾞ施設ｺｰﾄﾞ
        /// </summary>
        [Column(nameof(UNLOCK_CARD_FACILITY_CD))]
        public string UNLOCK_CARD_FACILITY_CD { get; set; } = "";

        /// <summary>
        /// 解錠ｶｰﾄﾞ施設ｺｰﾄﾞ(暗号化文字列)
        /// </summary>
        [Column(nameof(UNLOCK_CARD_FACILITY_CD_CIPHER_TEXT))]
        public string UNLOCK_CARD_FACILITY_CD_CIPHER_TEXT { get; set; } = "";

        #endregion


        #region Entityフレームワークで利用するプロパティ

        /// <summary>
        /// 主キーを示すプロパティ名の配列
        /// </summary>
        public string[] PrimaryKeyPropertyNames { get; } = new[] { nameof(TERM_ID) };

        #endregion
    }
}
