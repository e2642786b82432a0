using System.Collections.Generic;

namespace SupportTool.ConfigFiles
{
    /// <summary>
    /// 画面・設定ファイルで共有するデータ一覧
    /// </summary>
    public static class MainDataList
    {
        /// <summary>サポートソフト設定(SupportSoft.Config)</summary>
        public static SupportSoftData SupportData { get; set; } = new SupportSoftData();
        /// <summary>システム設定(SystemSetting.XML)</summary>
        public static SystemSettingData SystemData { get; set; } = new SystemSettingData();
        /// <summary>ツリーメニュー KEY:KEYNAME (ファイルの記述順)</summary>
        public static Dictionary<string, TreeMenuData> TreeMenuNodes { get; } = new Dictionary<string, TreeMenuData>();
        /// <summary>メニューバー KEY:表示文字列 VALUE:KEYNAME</summary>
        public static Dictionary<string, string> MainMenuItems { get; } = new Dictionary<string, string>();
        /// <summary>入力項目スタイル KEY:KEYNAME</summary>
        public static Dictionary<string, InputStyleList> InputStyle { get; } = new Dictionary<string, InputStyleList>();
        /// <summary>端末基本情報 KEY:端末番号</summary>
        public static SortedDictionary<string, TerminalBaseDataList> TerminalBaseList { get; set; } = new SortedDictionary<string, TerminalBaseDataList>();
        /// <summary>IP端末情報 KEY:端末番号</summary>
        public static SortedDictionary<string, TerminalBaseDataList> IPTerminalList { get; set; } = new SortedDictionary<string, TerminalBaseDataList>();
        /// <summary>端末共通の設定データ</summary>
        public static TerminalDataList TerminalList { get; set; } = new TerminalDataList();
        /// <summary>設定ファイル名一覧(SettingFileList.txt)</summary>
        public static List<string> TerminalFileList { get; } = new List<string>();
        /// <summary>KEY:端末番号 VALUE:テーブル名(TermNoList)</summary>
        public static Dictionary<string, string> TermNoList { get; } = new Dictionary<string, string>();
        /// <summary>KEY:テーブル名 VALUE:端末番号</summary>
        public static Dictionary<string, string> TableList { get; } = new Dictionary<string, string>();
        /// <summary>機器種別 KEY:機器区分(数字)</summary>
        public static Dictionary<string, DeviceTypeData> DeviceTypes { get; } = new Dictionary<string, DeviceTypeData>();
        /// <summary>親機種別を持つ機器種別 KEY:機器区分(数字)</summary>
        public static Dictionary<string, DeviceSubTypeData> DeviceSubTypes { get; } = new Dictionary<string, DeviceSubTypeData>();
        /// <summary>一覧ヘッダー表示文字列 KEY:KEYNAME</summary>
        public static Dictionary<string, ListHeaderData> HeaderCaptions { get; } = new Dictionary<string, ListHeaderData>();
        /// <summary>一覧ヘッダースタイル KEY:KEYNAME</summary>
        public static Dictionary<string, ListHeaderStyle> HeaderStyles { get; } = new Dictionary<string, ListHeaderStyle>();
        /// <summary>設置場所一覧(LocationList.txt)</summary>
        public static List<string> Locations { get; } = new List<string>();
        /// <summary>スケジュール表示範囲</summary>
        public static ScheduleDispData SchedData { get; } = new ScheduleDispData();
        /// <summary>端末検索の受信電文 KEY:受信順</summary>
        public static Dictionary<int, string[]> TerminalSearchRecieve { get; } = new Dictionary<int, string[]>();
    }
}
