using QuaviLin.Commons;

namespace SupportTool.Transmissions
{
    /// <summary>
    /// 端末通信の定数定義 (コマンドは送信電文先頭 2 バイトの小文字 16 進)
    /// </summary>
    public static class TransConst
    {
        #region 送信コマンド
        /// <summary>端末検索</summary>
        [RequiredCommand("TermSearch")] public const string CMD_TERM_SEARCH = "0001";
        /// <summary>ネットワーク設定</summary>
        [RequiredCommand("NetworkSetting")] public const string CMD_NETWORK_SETTING = "0002";
        /// <summary>FTP接続情報取得</summary>
        [RequiredCommand("FtpGet")] public const string CMD_FTP_GET = "0003";
        /// <summary>ログ取得</summary>
        [RequiredCommand("LogGet")] public const string CMD_LOG_GET = "0005";
        /// <summary>ファームウェア解凍</summary>
        [RequiredCommand("FirmwareUnzip")] public const string CMD_FIRMWARE_UNZIP = "0006";
        /// <summary>ファームウェア解凍確認</summary>
        [RequiredCommand("FirmwareUnzipConfirm")] public const string CMD_FIRMWARE_UNZIP_CONFIRM = "0007";
        /// <summary>ファームウェア更新</summary>
        [RequiredCommand("FirmwareUpdate")] public const string CMD_FIRMWARE_UPDATE = "0008";
        /// <summary>ファームウェア更新確認</summary>
        [RequiredCommand("FirmwareUpdateConfirm")] public const string CMD_FIRMWARE_UPDATE_CONFIRM = "0009";
        /// <summary>設定更新</summary>
        [RequiredCommand("SettingUpdate")] public const string CMD_SETTING_UPDATE = "000a";
        /// <summary>設定ダウンロード</summary>
        [RequiredCommand("SettingDownload")] public const string CMD_SETTING_DOWNLOAD = "000b";
        /// <summary>ダウンロード完了通知</summary>
        [RequiredCommand("SettingDownloadFix")] public const string CMD_SETTING_DOWNLOAD_FIX = "000c";
        /// <summary>端末初期化</summary>
        [RequiredCommand("Initialize")] public const string CMD_INITIALIZE = "000f";
        /// <summary>時刻設定</summary>
        [RequiredCommand("SetTime")] public const string CMD_SET_TIME = "0010";
        /// <summary>音声ファイル一覧ダウンロード</summary>
        [RequiredCommand("SoundFileListDownload")] public const string CMD_SOUND_FILE_LIST_DOWNLOAD = "0019";
        /// <summary>スケジュール更新</summary>
        [RequiredCommand("ScheduleUpdate")] public const string CMD_SCHEDULE_UPDATE = "001a";
        /// <summary>画像アップロード</summary>
        [RequiredCommand("PngUpload")] public const string CMD_PNG_UPLOAD = "001c";
        /// <summary>CSR作成</summary>
        [RequiredCommand("CsrCreate")] public const string CMD_CSR_CREATE = "0020";
        #endregion

        /// <summary>
        /// 送受信する電文の種別
        /// </summary>
        public enum MessageType
        {
            Initialize,
            SettingDownload,
            SettingDownloadFix,
            SoundFileListDownload,
            LogGet,
            SetTime,
            CsrCreate,
            ScheduleUpdate,
            FtpGet,
        }

        /// <summary>
        /// 端末ファームウェアのバージョン
        /// </summary>
        public enum FirmwareVersion
        {
            VER1,
            VER2,
        }
    }
}
