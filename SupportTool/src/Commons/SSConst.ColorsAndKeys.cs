using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace SupportTool.Commons
{
    public partial class SSConst
    {
        #region 色 (セルの背景色で編集状態を判定するため、それぞれ別の色にする)
        /// <summary>編集可</summary>
        public static readonly Color m_ColorEditable = Color.White;
        /// <summary>編集不可</summary>
        public static readonly Color m_ColorUnEditable = Color.LightGray;
        /// <summary>編集中</summary>
        public static readonly Color m_ColorEditing = Color.Yellow;
        /// <summary>入力エラー</summary>
        public static readonly Color m_ColorErr = Color.LightCoral;
        /// <summary>選択不可</summary>
        public static readonly Color m_ColorUnSelect = Color.DarkGray;
        /// <summary>グリッドのタイトル</summary>
        public static readonly Color m_TitleGridColor = Color.LightSteelBlue;
        /// <summary>ヘッダースタイルの無い列の背景</summary>
        public static readonly Color DEFAULT_BACKCOLOR = m_ColorEditable;
        /// <summary>グリッドの余白</summary>
        public static readonly Color m_GridBackColor = Color.White;
        /// <summary>フォーカスセル</summary>
        public static readonly Color m_GridSelect = Color.LightSkyBlue;
        /// <summary>文字色 標準 / 入力例など薄い文字 / 必須</summary>
        public static readonly Color m_ColorDefault = Color.Black;
        public static readonly Color m_ColorThin = Color.Gray;
        public static readonly Color m_Required = Color.Red;
        #endregion

        /// <summary>設定ファイルの値の区切り</summary>
        public const string KeyValueSplit = QuaviLin.Commons.SettingFile.VALUE_SEPARATOR;
        public const string UNDERBAR = "_";
        /// <summary>ヘッダースタイル SETCONTROL のチェックボックス</summary>
        public const string SET_CONTROL_CHECKBOX = "CHECKBOX";

        #region 一覧の列・端末データの KEYNAME
        /// <summary>
        /// From CONS_SELECT to SI_USR_SOUND_SET_FNAME, each value is its own identifier spelt as a
        /// string and names both a list column and a terminal data key, so changing a value changes
        /// what both sides look up.
        /// </summary>
        public const string CONS_SELECT = "CONS_SELECT";
        public const string EDIT_ROW = "EDIT_ROW";
        public const string SQMOD_STATUS = "SQMOD_STATUS";
        public const string BI_NODE_NO = "BI_NODE_NO";
        public const string BI_DEVICE_TYPE = "BI_DEVICE_TYPE";
        public const string BI_DEVICE_NAME = "BI_DEVICE_NAME";
        public const string BI_LOCATION = "BI_LOCATION";
        public const string BI_ASSOCIATION_KEY = "BI_ASSOCIATION_KEY";
        /// <summary>
        /// An alias holding the same string as BI_ASSOCIATION_KEY, so lookups through either name
        /// hit the same key.
        /// </summary>
        public const string TD_BI_ASSOCIATION_KEY = BI_ASSOCIATION_KEY;
        public const string NE_IP_VERSION = "NE_IP_VERSION";
        public const string XX_TOU_NO = "XX_TOU_NO";
        public const string XX_ROOM_NO = "XX_ROOM_NO";
        public const string XX_TERM_NM = "XX_TERM_NM";
        public const string SI_USR_SOUND_SET_NO = "SI_USR_SOUND_SET_NO";
        public const string SI_USR_SOUND_SET_NAME = "SI_USR_SOUND_SET_NAME";
        public const string SI_USR_SOUND_SET_FNAME = "SI_USR_SOUND_SET_FNAME";
        /// <summary>
        /// Unlike the entries above, these two drop the KeyName_ prefix from their value, so the
        /// key read is "TS_CALL_REPORT_TRANSFER" and not the identifier.
        /// </summary>
        public const string KeyName_TS_CALL_REPORT_TRANSFER = "TS_CALL_REPORT_TRANSFER";
        public const string KeyName_TS_INDIVIDUAL_SCHED_TRANSFER = "TS_INDIVIDUAL_SCHED_TRANSFER";
        #endregion

        /// <summary>
        /// The Sunday-first order fixes the indexes of the weekly arrays below: index 1 gives
        /// "TS_WEEKLY_SCHED_TRANSFER_MON" and the key "TS_WEEKLY_SCHED_TRANSFER_MON_VER3". Static
        /// initialisers in one file run top to bottom, so this field must stay above the arrays
        /// that read it, or they would see null during type initialisation.
        /// </summary>
        private static readonly string[] _Week = { "SUN", "MON", "TUE", "WED", "THR", "FRI", "SAT" };
        /// <summary>スケジュール転送 曜日(日～土)ごとの一覧の列名</summary>
        public static readonly string[] aryWeeklyScheBaseName_Transfer = _Week.Select(x => "TS_WEEKLY_SCHED_TRANSFER_" + x).ToArray();
        /// <summary>スケジュール転送 曜日(日～土)ごとの設定ファイルのキー</summary>
        public static readonly string[] aryWeeklyScheduleKeyName_Transfer = aryWeeklyScheBaseName_Transfer.Select(x => x + "_VER3").ToArray();
        /// <summary>
        /// The same seven names with "_VER4" appended, index for index with the _VER3 keys; index 0
        /// is "TS_WEEKLY_SCHED_TRANSFER_SUN_VER4".
        /// </summary>
        public static readonly string[] aryWeeklyScheduleKeyNameVer4_Transfer = aryWeeklyScheBaseName_Transfer.Select(x => x + "_VER4").ToArray();

        /// <summary>整合性チェック(端末とシステムの一致)の項目</summary>
        public static readonly string[] IS_CONSISTENCY = { "BI_NODE_NO", "BI_DEVICE_TYPE", "NE_IPV4_SRC_ADDR", "NE_IPV6_SRC_ADDR" };
        /// <summary>SIF発呼条件(トリガ) グループ01のキー</summary>
        public static readonly string[] arySIFTriggerKeyName = { "FU_SIF_LINE_SUPERVISION_NORMAL_01", "FU_SIF_LINE_SUPERVISION_ABNORMAL_01", "FU_SIF_TROUBLE_SUPERVISION_NORMAL_01", "FU_SIF_TROUBLE_SUPERVISION_ABNORMAL_01" };
        /// <summary>ノード番号変更時に強制更新するノード (BI/SI/CA/DB/CC(FU)/KE/KS/SD/ME)</summary>
        public static readonly string[] KEY_NODE_ALL = { "BI", "SI", "CA", "DB", "CC", "FU", "KE", "KS", "SD", "ME" };
        /// <summary>設定できないIPv4アドレス</summary>
        public static readonly string[] aryErrorIPv4 = { "0.0.0.0", "127.0.0.1", "255.255.255.255" };
        /// <summary>サブネットマスク (/1～/30)</summary>
        public static readonly string[] arySubnetMask = Enumerable.Range(1, 30).Select(n => uint.MaxValue << (32 - n))
            .Select(m => string.Join(".", new[] { 24, 16, 8, 0 }.Select(s => (m >> s) & 255))).ToArray();
        /// <summary>一覧の列名 → 端末に列名のキーが無い時に読む設定キー</summary>
        public static readonly Dictionary<string, string> dicColsDiffKey = new Dictionary<string, string>
        {
            { "NE_AUDIO_RTP_START_PORT_ONVIF", "NE_AUDIO_RTP_START_PORT_2" }, { "NE_AUDIO_RTP_END_PORT_ONVIF", "NE_AUDIO_RTP_END_PORT_2" },
            { "NE_VIDEO_RTP_START_PORT_ONVIF", "NE_VIDEO_RTP_START_PORT_2" }, { "NE_VIDEO_RTP_END_PORT_ONVIF", "NE_VIDEO_RTP_END_PORT_2" },
        };

        /// <summary>接点入力数</summary>
        public const int CONTACT_INPUT_MAX = 8;
        /// <summary>呼出送信の接点入力数 (1～64)</summary>
        public const int CALL_SEND_CONTACT_INPUT_MAX = 64;

        /// <summary>スケジュール番号の最大値</summary>
        public enum TmConstants { IO_MAX = 12, CALL_SEND_MAX = 12, REC_MAX = 12, CHIME_MAX = 50, TRANS_MAX = 12 }
    }
}
