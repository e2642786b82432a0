/*
 * Holds the support tool's shared static state and helpers: folder paths, the tool settings file,
 * system settings and list files, system and terminal folders, logging, and small parsers for
 * settings-file text. The tool settings file is first prepared in the data folder by
 * ReplaceXMLFileVerstion from the copy in the application's Config folder. LoadFileSupportSoft
 * then reads its key/value pairs into MainDataList.SupportData, pairing each key name with a
 * SupportSoftData property by reflection through _SupportSoftProperties and converting text with
 * _SupportSoftValueParse. WriteSupportSoftSettingFile writes the same properties back through
 * _SupportSoftValueFormat, so both directions must agree on each type's text form. Every path
 * helper builds on g_ApplicationPath, g_ProgramDataPath or g_LoadSystemDirectry, which start empty
 * and must be set before use. Screen-selection globals are returned to their start values by
 * InitializeDispParam and SetDefaultNode.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Xml.Linq;

using DravoDex.Net.Application;
using QuaviLin;
using QuaviLin.Commons;
using QuaviLin.SupportTool;
using SupportTool.ConfigFiles;
using SupportTool.Dialogs;
using SupportTool.Ixg.ConfigFiles;

namespace SupportTool.Commons
{
    /// <summary>
    /// サポートソフト共通処理
    /// </summary>
    public static partial class SSCommon
    {
        #region グローバル変数
        /// <summary>実行ファイルのフォルダ</summary>
        public static string g_ApplicationPath = string.Empty;
        /// <summary>データフォルダ(%PUBLIC%\Documents\Valbeto\Ixg\SupportTool)</summary>
        public static string g_ProgramDataPath = string.Empty;
        /// <summary>読込中のシステムフォルダ</summary>
        public static string g_LoadSystemDirectry = string.Empty;
        /// <summary>表示フォント名</summary>
        public static string g_DefaultFont = "Meiryo UI";
        /// <summary>選択中の端末番号</summary>
        public static string g_TerminalNumber = string.Empty;
        /// <summary>
        /// Like g_NodeKey below, these are shared screen-state values; g_NodeKey, g_CheckClick and
        /// g_ChangeNodeNoFlag are cleared together by SetDefaultNode.
        /// </summary>
        public static string g_NextSelectTag = string.Empty;
        public static string g_NextSelectName = string.Empty;
        public static string g_NodeKey = string.Empty;
        public static string g_WorkFormTitle = string.Empty;
        /// <summary>
        /// Reset to false by InitializeDispParam, together with g_isProcessCancel, whenever display
        /// parameters are initialized.
        /// </summary>
        public static bool g_EditFlag = false;
        public static bool g_ControlUpdateValue = true;
        public static bool g_TermFlg = false;
        public static bool g_isProcessCancel = false;
        public static bool g_Opening = false;
        public static bool g_CheckClick = false;
        public static bool g_ChangeNodeNoFlag = false;
        /// <summary>
        /// The three display offsets start at 0 and are put back to 0 by InitializeDispParam.
        /// </summary>
        public static int g_TerminalDispColsOffset = 0;
        public static int g_TerminalDispCols2Offset = 0;
        public static int g_TerminalDispRowsOffset = 0;
        public static int g_TerminalCount = 0;
        /// <summary>一度に処理できる最大数</summary>
        public static uint g_uiMaxProcessNumber = 100;
        /// <summary>
        /// Emptied by InitializeDispParam rather than replaced, so any holder of this list instance
        /// sees it cleared.
        /// </summary>
        public static List<string> g_ColNumberList = new List<string>();
        /// <summary>
        /// Set to today when the class is first used and set again to today by InitializeDispParam.
        /// </summary>
        public static DateTime g_dtCalendarDate = DateTime.Today;
        public static CultureInfo g_CultureInfo = CultureInfo.InvariantCulture;
        /// <summary>範囲の区切り文字</summary>
        public static string g_ADD_RANGE = "-";
        /// <summary>既定音の名称(1:呼出音, 2:接点呼出音)</summary>
        public static Dictionary<string, string> g_SoundNameJPN = new Dictionary<string, string> { { "1", "Default" }, { "2", "Default" } };
        /// <summary>端末番号毎の通信ID/パスワード(並行するアップロードのスレッドが読み書きする)</summary>
        public static System.Collections.Concurrent.ConcurrentDictionary<string, string[]> g_TcpMsgIdPw = new System.Collections.Concurrent.ConcurrentDictionary<string, string[]>();
        public static HelpDisplay frmHelp = null;
        /// <summary>言語ファイル名(先頭は\)</summary>
        public static string g_FileDetailCaptionList = string.Empty;
        public static string g_FileDialogCaptionList = string.Empty;
        public static string g_FileConfigCaptionList = string.Empty;
        public static string g_FileHeaderCaptionList = string.Empty;
        /// <summary>設定ファイルの文字コード</summary>
        public static Encoding g_FileFormatEncoding = new UTF8Encoding(false);

        /// <summary>
        /// No bitmap is assigned in this file, so each one starts null until it is assigned.
        /// </summary>
        public static Bitmap g_ImgOn, g_ImgOff, g_ImgCopy, g_ImgPaste, g_ImgNewSys, g_ImgSysSelect, g_ImgSysDelete, g_ImgSave, g_ImgDownload, g_ImgUpload,
            g_ImgCertificate, g_ImgFileRead, g_ImgSystemOutput, g_ImgLogDownLoad, g_ImgFileOutput, g_ImgListSet, g_ImgTermSet, g_ImgAddress, g_ImgIPTerm,
            g_ImgNWAddress, g_ImgNWCamEvent, g_ImgGroup, g_ImgCallGroup, g_ImgLocReg, g_ImgDateTime, g_ImgAppSet, g_ImgAccountManagement, g_ImgTermSearch,
            g_ImgAssociation, g_ImgTermChange, g_ImgRestore, g_ImgSystemConfig, g_ImgFWVerUp, g_ImgVersion, g_ImgGWSync, g_ImgQRCodeSend, g_ImgQRCodeOutput,
            g_ImgAWSAccount, g_ImgASSettingUpload, g_ImgDownloadLog, g_ImgAccessControlLogDownload, g_ImgNotificationManagement, g_ImgSIMPINCodeChange,
            g_ImgActivate, g_ImgConPropList, g_ImgCreateConAccount, g_ImgExit, g_ImgMgrPropList;
        public static Image g_ImgTaskExecuting, g_ImgTaskFail, g_ImgTaskSuccess, g_ImgTaskWait, g_ImgTaskWarn;
        #endregion

        /// <summary>ツール設定ファイル名</summary>
        private const string _SUPPORT_SOFT_FILE = "SupportSoft.Config";

        #region 起動・読込
        /// <summary>隠し属性でフォルダを作成する</summary>
        public static void HiddenCreateFolder(string strPath)
        {
            // CreateDirectory returns the existing folder without error when it is already there,
            // so the hidden attribute is also applied to a folder that existed before the call.
            DirectoryInfo di = Directory.CreateDirectory(strPath);
            // Mono on Linux has no hidden attribute for folders.
            try { di.Attributes |= FileAttributes.Hidden; } catch (ArgumentException) { }
        }

        /// <summary>通常属性でフォルダを作成する</summary>
        public static void NormalCreateFolder(string strPath)
        {
            // Creates any missing parent folders as well and does nothing when the folder exists.
            Directory.CreateDirectory(strPath);
        }

        /// <summary>
        /// Collects, waits for finalizers, then collects again, so objects that only became
        /// unreachable after their finalizers ran are reclaimed in the second pass.
        /// </summary>
        public static void GCCollect()
        {
            GC.Collect();
            GC.WaitForPendingFinalizers();
            GC.Collect();
        }

        /// <summary>OSの言語から表示言語番号("1","2"…)を決める。該当がなければ英語</summary>
        public static string SetSystemLanguage()
        {
            // Two-letter ISO code of the UI culture, compared without regard to case against each
            // language's abbreviation.
            string code = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
            // The key is cast to a nullable enum so FirstOrDefault yields null when nothing
            // matches, not the enum's zero member; null then falls to English. For example, an
            // unlisted code "xx" gives English.
            var lang = IxgConsts.LanguageDic.Where(x => string.Equals(x.Value.Abbreviation, code, StringComparison.OrdinalIgnoreCase))
                                           .Select(x => (IxgConsts.ELanguage?)x.Key).FirstOrDefault() ?? IxgConsts.ELanguage.English;
            // Stored as the enum's number in text form, the same form LoadFileSupportSoft later
            // puts in g_DisplayLanguage from the Language setting.
            LanguageCommon.g_DisplayLanguage = ((int)lang).ToString();
            return LanguageCommon.g_DisplayLanguage;
        }

        /// <summary>起動に必要なConfigファイルがあるか</summary>
        public static bool IsExistsConfigFiles()
        {
            // Checks the shipped copy under the application folder, not the data-folder copy,
            // because ReplaceXMLFileVerstion creates the latter from the former.
            return File.Exists(_SupportSoftDefaultPath) && TreeMenuUtil.CheckTreeMenuCaptionFiles() && TreeMenuUtil.CheckMenuBarCaptionFiles();
        }

        /// <summary>
        /// The working copy in the data folder, which every load and save of tool settings uses.
        /// </summary>
        private static string _SupportSoftPath { get { return Path.Combine(g_ProgramDataPath, _SUPPORT_SOFT_FILE); } }
        /// <summary>
        /// The shipped copy, used as the source of the first copy and as the reference for Upgrade.
        /// </summary>
        private static string _SupportSoftDefaultPath { get { return Path.Combine(g_ApplicationPath + @"\Config", _SUPPORT_SOFT_FILE); } }

        /// <summary>
        /// ツール設定ファイルをデータフォルダに用意し、新しい版の項目を追加する。
        /// 初めて用意したときは表示言語をlanguageにする
        /// </summary>
        public static bool ReplaceXMLFileVerstion(string language)
        {
            try
            {
                // Only on the first run, when the data folder holds no settings file yet.
                if (!File.Exists(_SupportSoftPath))
                {
                    // File.Copy without overwrite; the branch guard keeps it from meeting an
                    // existing target.
                    File.Copy(_SupportSoftDefaultPath, _SupportSoftPath);
                    var values = SupportSoftSettingDictionary.Load(_SupportSoftPath);
                    // The language is written only when the file is newly created, so later starts
                    // keep whatever language is stored in the file.
                    values[SupportSoftData.KEY_SS_LANGUAGE] = language;
                    SupportSoftSettingDictionary.Save(_SupportSoftPath, values);
                }
                // Runs on every call, after the first-copy branch, so a file copied earlier from
                // an older shipped copy also gets any newer entries.
                SupportSoftSettingDictionary.Upgrade(_SupportSoftPath, _SupportSoftDefaultPath, string.Empty);
                // Its exceptions are caught below as well, so a failure here also makes the method
                // return false.
                DeviceTypeFileLoad();
                return true;
            }
            catch (Exception ex)
            {
                // Any failure is logged and reported as false; the caller decides whether start-up
                // can continue.
                AppCommon.Logger.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// ツール設定ファイル(KEYNAME→SupportSoftDataのプロパティ)。アカウントとテンプレート版数は別に扱う
        /// </summary>
        private static readonly string[] _supportSoftKeys =
        {
            "VALBETO_ID", "ValbetoId", "VALBETO_PASS", "ValbetoPass", "PREINSTALL_PASS", "PreinstallPass", "PREINSTALL_VALBETO_ID", "PreinstallValbetoId",
            "PREINSTALL_VALBETO_PASS", "PreinstallValbetoPass", "SYSADMIN_ID_MAXLENGTH", "iSysadminIdMaxlength", "SYSADMIN_PASS_MAXLENGTH", "iSysadminPassMaxlength",
            "LAST_SESSION_PATH", "LastSessionPath", "BROADCAST_WAIT_TIME", "iBroadCastWaitTime", "BROADCAST_WAIT_TIME_COUNT3", "iBroadCastWaitTimeCount3",
            "UDP_PORT_NUMBER", "iUDPPortNumber", "TCP_PORT_NUMBER", "iTCPPortNumber", "TCP_FILE_TRANSPORT_PORT_NUMBER", "iTCPFileTransferPortNumber",
            "UDP_PORT_NUMBER_LOCAL_SEARCH", "iLocalSearchUDPPortNumber", "MAIN_DISPLAY_WIDTH", "iMainDispWidth", "MAIN_DISPLAY_HEIGHT", "iMainDispHeight",
            "MAIN_DISPLAY_LOCATION_X", "iMainDispX", "MAIN_DISPLAY_LOCATION_Y", "iMainDispY", "MAIN_DISPLAY_FULL", "bMainDispFull",
            "BEF_SOUND_DIRECTORY", "BefSoundDirectory", "BEF_PICTURE_DIRECTORY", "BefPictureDirectory", "BEF_SIF_DIRECTORY", "BefSifDirectory",
            "BEF_SETTING_DIRECTORY", "BefSettingDirectory", "BEF_SECURITY_DIRECTORY", "BefSecurityDirectory", "BEF_FIRMWARE_DIRECTORY", "BefFirmwareDirectory",
            "BEF_SUPERVISION_DIRECTORY", "BefSupervisionDirectory", "IPV6_MULTICAST_ADDRESS", "IPv6MulticastAddress", "WRITE_LOG", "bWriteLog",
            "FAILUER_TERMINAL_CHANGE_WAIT_TIME", "iFailuerTerminalChangeWaitTime", "FAILUER_TERMINAL_RESEND_TIME", "iFailuerTerminalResendTime",
            "GET_DHCP_IP_WAIT_TIME", "iGetDhcpIpWaitTime", "GET_DHCP_IP_RESEND_TIME", "iGetDhcpIpResendTime", "GET_WAIT_REBOOT_TIME", "iGetWaitRebootTime",
            "GET_WAIT_REBOOT_TIME_DA", "iGetWaitRebootTimeDA", "GET_WAIT_REBOOT_TIME_DB", "iGetWaitRebootTimeDB", "GET_WAIT_REBOOT_TIME_BA", "iGetWaitRebootTimeBA",
            "GET_WAIT_REBOOT_TIME_BB", "iGetWaitRebootTimeBB", "GET_WAIT_REBOOT_TIME_MV", "iGetWaitRebootTimeMV", "GET_WAIT_REBOOT_TIME_MV7", "iGetWaitRebootTimeMV7",
            "GET_WAIT_REBOOT_TIME_SOFT", "iGetWaitRebootTimeSOFT", "GET_WAIT_REBOOT_TIME_RS", "iGetWaitRebootTimeRS", "GET_WAIT_REBOOT_TIME_W_MA", "iGetWaitRebootTimeWMA",
            "GET_WAIT_REBOOT_TIME_SPMIC", "iGetWaitRebootTimeSPMIC", "GET_WAIT_REBOOT_TIME_DV", "iGetWaitRebootTimeDV", "GET_WAIT_REBOOT_TIME_SS", "iGetWaitRebootTimeSS",
            "GET_WAIT_REBOOT_TIME_EA", "iGetWaitRebootTimeEA", "GET_WAIT_REBOOT_TIME_DVM", "iGetWaitRebootTimeDVM", "GET_WAIT_REBOOT_TIME_FA", "iGetWaitRebootTimeFA",
            "GET_WAIT_REBOOT_TIME_SS_2G", "iGetWaitRebootTimeSS2G", "GET_WAIT_INITIALIZATION_TIME", "iGetWaitInitializationTime",
            "GET_WAIT_WARNINGCONFIRM_TIME", "iGetWaitWarningConfirmTime", "GET_WAIT_FTP_CONNECTION_TIME", "iGetWaitFtpConnectionTime",
            "GET_WAIT_TCP_TRANSMISSION_TIME", "iGetWaitTcpTransmissionTime", "GET_WAIT_TCP_SOUNDFILE_DL_TIME", "iGetWaitTcpSoundfileDlTime",
            "GET_WAIT_TCP_SETTING_UL_TIME_VER2", "iGetWaitTcpSettingUlTimeVer2", "GET_WAIT_TCP_SETTING_UPDATE_TIME", "iGetWaitTcpSettingUpdateTime",
            "AWS_CONNECTION_TIMEOUT", "AwsConnectionTimeout", "SFTP_KEEP_ALIVE_INTERVAL", "dSftpKeepAliveInterval", "IPV4_TERMINAL_INITIAL", "Ipv4TerminalInitial",
            "IPV6_TERMINAL_INITIAL", "Ipv6TerminalInitial", "IPV4_INITIAL_SETTING", "Ipv4InitialSetting", "SUBNET_INITIAL_SETTING", "SubnetInitialSetting",
            "IPV6_INITIAL_SETTING", "Ipv6InitialSetting", "IPV4_MULTICAST_INITIAL_SETTING", "Ipv4MulticastInitialSetting",
            "IPV6_MULTICAST_INITIAL_SETTING", "Ipv6MulticastInitialSetting", "ASSOCIATE_THREAD_MAX", "iAssociateThreadMax",
            "INITIALIZE_THREAD_MAX", "iInitializeThreadMax", "SETTINGDATE_THREAD_MAX", "iSettingdateThreadMax", "FIRMWARE_UD_THREAD_MAX", "iFirmwareUdThreadMax",
            "SETTINGFILE_UL_THREAD_MAX", "iSettingfileUlThreadMax", "SETTINGFILE_DL_THREAD_MAX", "iSettingfileDlThreadMax",
            "SOUNDFILE_UL_THREAD_MAX", "SoundfileUlThreadMax", "SOUNDFILE_DL_THREAD_MAX", "SoundfileDlThreadMax", "SCHFILE_UL_THREAD_MAX", "iSchfileUlThreadMax",
            "SCHFILE_DL_THREAD_MAX", "SchfileDlThreadMax", "SIFFILE_UL_THREAD_MAX", "iSiffileUlThreadMax", "SIFFILE_DL_THREAD_MAX", "iSiffileDlThreadMax",
            "PICTUREFILE_UL_THREAD_MAX", "PicturefileUlThreadMax", "PICTUREFILE_DL_THREAD_MAX", "PicturefileDlThreadMax",
            "SECURITYFILE_UL_THREAD_MAX", "iSecurityfileUlThreadMax", "CAMERA_SEARCH_THREAD_MAX", "iCameraSearchThreadMax",
            "CAMERA_EVENT_THREAD_MAX", "iCameraEventThreadMax", "LANGUAGE", "Language", "PING_INTERVAL", "iPingInterval",
            "DISPLAY_READ_BUFFER_SIZE", "iDisplayReadBufferSize", "TERMINAL_DISP_INTERVAL", "iTerminal_Disp_interval",
            "COLS_INTERVAL_ADDRESS_CREATE", "iCols_interval_Address_Create", "COLS_INTERVAL_MOBILE_CALL", "iCols_interval_Mobile_Call",
            "COLS_INTERVAL_NWCAMERA_REGISTRATION", "iCols_interval_NwCamera_Registration", "COLS_INTERVAL_ALL_PAGING", "iCols_interval_All_Paging",
            "COLS_INTERVAL_TOWER_PAGING", "iCols_interval_Tower_Paging", "COLS_INTERVAL_CONTACT_GROUP", "iCols_interval_Contact_Group",
            "COLS_INTERVAL_TONE_REGIST", "iCols_interval_Tone_Regist", "COLS_INTERVAL_ELECTRICKEY_SETTING", "iCols_interval_Electrickey_Setting",
            "COLS_INTERVAL_MONITORING", "iCols_interval_Monitoring", "COLS_INTERVAL_NWCAMERA_PROFILE", "iCols_interval_NwCamera_Profile",
            "COLS_INTERVAL_NWCAMERA_EVENT", "iCols_interval_NwCamera_Event", "COLS_INTERVAL_RECEPTION_CALL", "iCols_interval_Reception_Call",
            "SERVER_CERTIFICATE_DIR", "ServerCertificateDir", "CA_CERTIFICATE_DIR", "CaCertificateDir",
            "SQL_PROPERTY_PAGESIZE_WRITE", "iSqlPropertyPagesizeWrite", "SQL_PROPERTY_CACHESIZE_WRITE", "iSqlPropertyCacheSizeWrite",
            "SQL_PROPERTY_PAGESIZE_READ", "iSqlPropertyPagesizeRead", "SQL_PROPERTY_CACHESIZE_READ", "iSqlPropertyCacheSizeRead",
            "LIST_INITIALIZE_USE", "bListInitializeUse", "CONFIG_FILE_OUTPUT", "bConfigFileOutput", "DEBUG_WRITE_LOG", "bDebugWriteLog",
            "COMMUNICATION_WRITE_LOG", "bCommunicationWriteLog", "SYSTEM_FILE_CHECKING", "bSystemFileChecking", "ADD_TERM_PER_TIME", "AddTermPerTime",
            "SYSTEM_EXTEND_USE", "bSystemExtendUse", "KEY_OPERATION_MDOE", "Operationmode", "UDP_MULTICAST_PORT_NUMBER", "UDPMulticastPortNumber",
            "FWUPDATE_BLOCK_SIZE", "FWUpdateBlockSize", "FWUPDATE_RETRY_COUNT", "FWUpdateRetryCount", "FWUPDATE_MULTICAST_DELAY_LIST", "FWUpdateMulticastDelayList",
            "FWUPDATE_LOST_TOLERANCE_RATE_PERCENT", "FWUpdateLostToleranceRatePercent", "FWUPDATE_IPV4_MULTICAST_ADDRESS", "FWUpdateIPv4MulticastAddres",
            "FWUPDATE_IPV6_MULTICAST_ADDRESS", "FWUpdateIPv6MulticastAddres", "FWUPDATE_CONCURRENCY", "FWUpdateConcurrency",
            "FWUPDATE_MULTICAST_SEND_INTERVAL", "FWMulticastSendInterval", "USE_PROXY", "UseProxy", "PROXY_HOST", "ProxyHost", "PROXY_PORT", "ProxyPort",
            "PROXY_ID", "ProxyID", "PROXY_PASSWORD", "ProxyPassword", "CLOUD_SERVER_URL", "CloudServerUrl", "FWUPDATE_USE_OLD_MODE", "FWUseOldMode", "BROADCAST_NIC", "BroadcastNicName",
            "OPERATION_MODE", "OperationMode",
        };

        /// <summary>KEYNAMEとプロパティの一覧(アカウントADMIN/USERの1～10を含む)</summary>
        private static IEnumerable<KeyValuePair<string, PropertyInfo>> _SupportSoftProperties()
        {
            // The list is rebuilt on each enumeration, since this is an iterator method.
            var names = new List<string>();
            // Entries go in pairs, key name then property name, so _supportSoftKeys must keep an
            // even length or the i + 1 index runs past the end.
            for (int i = 0; i < _supportSoftKeys.Length; i += 2) { names.Add(_supportSoftKeys[i]); names.Add(_supportSoftKeys[i + 1]); }
            // Adds 20 account slots, ADMIN and USER numbered 1 to 10, each with an ID and a
            // password key.
            foreach (var kind in new[] { "ADMIN", "USER" })
            {
                for (int i = 1; i <= 10; i++)
                {
                    // Slot 1 has no suffix and the others get "_n": slot 1 gives ADMIN_ID with
                    // AdminId, and slot 2 gives ADMIN_ID_2 with AdminId_2.
                    string no = i == 1 ? string.Empty : "_" + i;
                    string prop = kind == "ADMIN" ? "Admin" : "User";
                    names.AddRange(new[] { kind + "_ID" + no, prop + "Id" + no, kind + "_PASS" + no, prop + "Pass" + no });
                }
            }
            // Walks the flat list two at a time, turning each key/property-name pair into one
            // result.
            for (int i = 0; i < names.Count; i += 2)
            {
                // GetProperty looks the name up case-sensitively among public properties, so the
                // property name in each pair must match SupportSoftData exactly.
                yield return new KeyValuePair<string, PropertyInfo>(names[i], typeof(SupportSoftData).GetProperty(names[i + 1]));
            }
        }

        /// <summary>文字列をプロパティの型に変換する</summary>
        private static object _SupportSoftValueParse(Type type, string value)
        {
            // These first five types are handled before the empty check, so an empty value still
            // yields a non-null default: "", 0, false, 0d or operation mode 0.
            if (type == typeof(string)) return value;
            if (type == typeof(int)) return TryParseInt32(value);
            if (type == typeof(bool)) return TryParseBoolean(value);
            // Parsed with the invariant culture so that "1.5" reads the same on any machine;
            // _SupportSoftValueFormat writes doubles in the same culture.
            if (type == typeof(double)) return double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out var d) ? d : 0d;
            // The mode is stored as its number; text that is not a number becomes mode 0.
            if (type == typeof(SupportSoftData.EOperationMode)) return (SupportSoftData.EOperationMode)TryParseInt32(value);
            // From here on an empty value yields null, which suits the nullable and reference
            // types below.
            if (string.IsNullOrEmpty(value)) return null;
            // Unparsable text becomes null rather than 0, e.g. "abc" gives null.
            if (type == typeof(int?)) return int.TryParse(value, out var n) ? n : (int?)null;
            // Non-empty text always yields true or false here, never null; "1" gives true and any
            // text other than a boolean word or "1" gives false.
            if (type == typeof(bool?)) return TryParseBoolean(value);
            // An unparsable address becomes null.
            if (type == typeof(IPAddress)) return IPAddress.TryParse(value, out var ip) ? ip : null;
            // Any other property type is read as a comma-separated list of integers, e.g.
            // "10,20,x" gives [10, 20, 0].
            return value.Split(',').Select(x => TryParseInt32(x)).ToList();
        }

        /// <summary>プロパティ値を設定ファイルの文字列にする</summary>
        private static string _SupportSoftValueFormat(object value)
        {
            // Each case writes the form _SupportSoftValueParse reads back, so a value survives a
            // save and reload unchanged.
            switch (value)
            {
                // A null property, such as an unset address or nullable number, is written as an
                // empty value, which parses back to null.
                case null: return string.Empty;
                // This case sits before default because the enum's ToString would give its name,
                // which TryParseInt32 would turn into 0 on reload.
                case SupportSoftData.EOperationMode mode: return ((int)mode).ToString();
                case double d: return d.ToString(CultureInfo.InvariantCulture);
                // Joined with "," to match the Split(',') used when reading.
                case List<int> list: return string.Join(",", list);
                // Booleans come out as "True" or "False", which bool.TryParse reads back.
                default: return value.ToString();
            }
        }

        /// <summary>
        /// ツール設定ファイルを読み込み、前回のシステムフォルダのフルパスを返す
        /// </summary>
        public static string LoadFileSupportSoft()
        {
            // Reads the data-folder copy into a key-to-text dictionary.
            var values = SupportSoftSettingDictionary.Load(_SupportSoftPath);
            var data = MainDataList.SupportData;
            // A key missing from the file leaves its property unchanged, so SupportData keeps the
            // value it already had.
            foreach (var item in _SupportSoftProperties())
            {
                if (values.TryGetValue(item.Key, out var value))
                {
                    item.Value.SetValue(data, _SupportSoftValueParse(item.Value.PropertyType, value));
                }
            }
            // Template versions are read by each entry's own KeyName rather than through the
            // property table.
            foreach (var ver in data.TemplateFileVersionList)
            {
                if (values.TryGetValue(ver.KeyName, out var value)) ver.TemplateVersion = value;
            }
            // An empty Language keeps whatever g_DisplayLanguage already holds, such as the value
            // chosen by SetSystemLanguage.
            if (!string.IsNullOrEmpty(data.Language))
            {
                LanguageCommon.g_DisplayLanguage = data.Language;
            }
            // 前回のシステムはデータフォルダからの相対パスでも探す
            // Mono joins listed folders with '/'; the code splits paths at backslashes (a leading '/' stays the root)
            string path = data.LastSessionPath = string.IsNullOrEmpty(data.LastSessionPath) ? data.LastSessionPath : data.LastSessionPath[0] + data.LastSessionPath.Substring(1).Replace('/', '\\');
            // The relative path is tried only when a last path is stored but no longer exists; an
            // empty stored path skips this fallback.
            if (!string.IsNullOrEmpty(path) && !Directory.Exists(path) && !string.IsNullOrEmpty(data.LastSessionRelativePath))
            {
                path = Path.Combine(g_ProgramDataPath, data.LastSessionRelativePath);
            }
            // Returns "" when neither candidate folder exists, so callers can test for an empty
            // result.
            return Directory.Exists(path) ? path : string.Empty;
        }

        /// <summary>ツール設定ファイルを書き込む</summary>
        public static DialogResult WriteSupportSoftSettingFile()
        {
            try
            {
                // Starts from the file's current content so that keys not in the property table
                // are kept in the saved file.
                var values = File.Exists(_SupportSoftPath) ? SupportSoftSettingDictionary.Load(_SupportSoftPath) : new Dictionary<string, string>();
                var data = MainDataList.SupportData;
                foreach (var item in _SupportSoftProperties())
                {
                    // Every mapped key is written, even when its value is empty.
                    values[item.Key] = _SupportSoftValueFormat(item.Value.GetValue(data));
                }
                foreach (var ver in data.TemplateFileVersionList)
                {
                    // A null template version is stored as an empty value.
                    values[ver.KeyName] = ver.TemplateVersion ?? string.Empty;
                }
                SupportSoftSettingDictionary.Save(_SupportSoftPath, values);
                return DialogResult.OK;
            }
            catch (Exception ex)
            {
                // On failure the error is logged, shown to the user and reported as Abort rather
                // than thrown.
                AppCommon.Logger.Error(ex);
                MessageError(MessageCommon.MsgErrWriteSettingFile);
                return DialogResult.Abort;
            }
        }

        /// <summary>システム設定(CommonData\SystemSetting.XML)を読み込む</summary>
        public static bool IsLoadFileSystemData()
        {
            try
            {
                // The file path is derived from the currently loaded system folder; LoadFromFile's
                // own result is passed through, and an exception becomes false.
                return MainDataList.SystemData.LoadFromFile(SystemSettingData.DefaultFilePath(g_LoadSystemDirectry));
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex);
                return false;
            }
        }

        /// <summary>システム設定(CommonData\SystemSetting.XML)を書き込む</summary>
        public static DialogResult WriteSystemSettingXML(string strDirectry)
        {
            try
            {
                // Writes under the given folder rather than g_LoadSystemDirectry, so settings can
                // be saved into a folder other than the loaded one.
                MainDataList.SystemData.SaveToFile(SystemSettingData.DefaultFilePath(strDirectry));
                return DialogResult.OK;
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex);
                MessageError(MessageCommon.MsgErrWriteSettingFile);
                return DialogResult.Abort;
            }
        }

        /// <summary>設定ファイル名一覧(SettingFileList.txt)を読み込む</summary>
        public static bool IsLoadTerminalFileList(string strFilePath)
        {
            // Reads the lines into MainDataList.TerminalFileList, replacing its old content.
            return _IsLoadLines(strFilePath, MainDataList.TerminalFileList);
        }

        /// <summary>設置場所一覧(LocationList.txt)を読み込む</summary>
        public static bool IsLoadLocationListFile(string strFilePath)
        {
            // Reads the lines into MainDataList.Locations, replacing its old content.
            return _IsLoadLines(strFilePath, MainDataList.Locations);
        }

        /// <summary>
        /// Fills the given list in place, so any holder of the same list instance sees the new
        /// lines.
        /// </summary>
        private static bool _IsLoadLines(string strFilePath, List<string> list)
        {
            try
            {
                // Cleared first, so a missing file leaves the list empty instead of holding the
                // previous system's entries.
                list.Clear();
                // A missing file is not an error: the method still returns true with an empty
                // list.
                if (File.Exists(strFilePath))
                {
                    // ReadAllLines finishes before AddRange adds anything, so a read error leaves
                    // the list empty; blank and whitespace-only lines are dropped.
                    list.AddRange(File.ReadAllLines(strFilePath, g_FileFormatEncoding).Where(x => !string.IsNullOrWhiteSpace(x)));
                }
                return true;
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex);
                return false;
            }
        }

        /// <summary>設定ファイル名一覧を書き出す</summary>
        public static void WriteTerminalList(List<string> list, string strFilePath)
        {
            // Overwrites the file, writing UTF-8 without a byte-order mark through
            // g_FileFormatEncoding.
            File.WriteAllLines(strFilePath, list, g_FileFormatEncoding);
        }

        /// <summary>コンボボックス項目ファイルを読み込む</summary>
        public static bool ComboBoxItemsFileLoadJPN()
        {
            try
            {
                // The path is fixed under the application's Config folder; any load error is
                // logged and reported as false.
                ComboBoxItems.LoadFromFile(g_ApplicationPath + @"\Config\ComboBoxItems.XML");
                return true;
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex);
                return false;
            }
        }

        /// <summary>一覧の列幅をヘッダーファイルのStyle要素に書き戻す</summary>
        public static void WriteListHeaderStyle()
        {
            // g_FileHeaderCaptionList begins with a backslash, so it joins directly onto the
            // Config folder path.
            string path = g_ApplicationPath + @"\Config" + g_FileHeaderCaptionList;
            // Without the header file there is nothing to update, and the method returns quietly.
            if (!File.Exists(path)) return;
            var doc = XDocument.Load(path);
            foreach (var style in doc.Descendants("Style"))
            {
                // A Style element with no KEYNAME attribute, or with a key not present in
                // HeaderStyles, keeps its current WIDTH.
                string key = (string)style.Attribute("KEYNAME");
                if (key != null && MainDataList.HeaderStyles.ContainsKey(key))
                {
                    style.SetAttributeValue("WIDTH", MainDataList.HeaderStyles[key].Width);
                }
            }
            // Saves the whole document back to the same file under the application folder.
            doc.Save(path);
        }

        /// <summary>システムフォルダが一つでもあるか</summary>
        public static bool IsSystemExists(string strFolderPath)
        {
            // A subfolder counts only when it has both its CommonData\SettingFileList.txt and its
            // matching database file under the data folder.
            return Directory.Exists(strFolderPath) && Directory.GetDirectories(strFolderPath).Any(x => IsSettingFileList(x) && IsDBFile(x));
        }

        /// <summary>システムフォルダに設定ファイル名一覧があるか</summary>
        public static bool IsSettingFileList(string strDirectry)
        {
            return File.Exists(strDirectry + @"\CommonData\SettingFileList.txt");
        }

        /// <summary>システムフォルダのDBファイルがあるか</summary>
        public static bool IsDBFile(string strDirectry)
        {
            // The database name is "NewIXSystem" plus the folder's last name: a folder named Sys01
            // maps to SystemData\NewIXSystemSys01.db in the data folder. The separator swap lets
            // GetFileName find that last name where the platform separator is not a backslash.
            return File.Exists(g_ProgramDataPath + @"\SystemData\NewIXSystem" + Path.GetFileName(strDirectry.Replace('\\', Path.DirectorySeparatorChar)) + ".db");
        }

        /// <summary>システムフォルダとそのDBファイルを削除する</summary>
        public static void DBDeleteDirectory(string strDirectry)
        {
            // An empty folder argument deletes nothing, not even a database file.
            if (string.IsNullOrEmpty(strDirectry)) return;
            // Built the same way as in IsDBFile, so it names the same database file.
            string db = g_ProgramDataPath + @"\SystemData\NewIXSystem" + Path.GetFileName(strDirectry.Replace('\\', Path.DirectorySeparatorChar)) + ".db";
            // The database is removed first and independently, even when the folder itself is
            // already gone.
            if (File.Exists(db)) File.Delete(db);
            if (Directory.Exists(strDirectry))
            {
                // Each file's attributes are set to Normal so that read-only files do not stop the
                // recursive delete; folder attributes are left as they are.
                foreach (var file in Directory.GetFiles(strDirectry, "*", SearchOption.AllDirectories)) File.SetAttributes(file, FileAttributes.Normal);
                Directory.Delete(strDirectry, true);
            }
        }

        /// <summary>端末のフォルダ(Setting\端末番号)を作成する</summary>
        public static void CreateNodeFolder(string strNodeNo, string strSubFolder = null)
        {
            // An omitted subfolder combines with "" and yields just the terminal folder: node 0001
            // with subfolder Sound gives <system>\Setting\0001\Sound, and without it
            // <system>\Setting\0001. Missing parents are created too.
            NormalCreateFolder(Path.Combine(g_LoadSystemDirectry + @"\Setting\" + strNodeNo, strSubFolder ?? string.Empty));
        }

        /// <summary>端末のフォルダを削除する</summary>
        public static void DeleteNodeFolder(string strNodeNo)
        {
            string path = g_LoadSystemDirectry + @"\Setting\" + strNodeNo;
            // Deletes the terminal folder with everything under it, and does nothing when it is
            // absent.
            if (Directory.Exists(path)) Directory.Delete(path, true);
        }

        /// <summary>フォルダをサブフォルダごと複写する</summary>
        public static void CopyFolder(string strSrc, string strDst)
        {
            // The destination is created before the source check, so a missing source still leaves
            // an empty destination folder.
            Directory.CreateDirectory(strDst);
            if (!Directory.Exists(strSrc)) return;
            // Files of the same name in the destination are overwritten.
            foreach (var file in Directory.GetFiles(strSrc)) File.Copy(file, Path.Combine(strDst, Path.GetFileName(file)), true);
            // Recurses into each subfolder, rebuilding the same tree under the destination.
            foreach (var dir in Directory.GetDirectories(strSrc)) CopyFolder(dir, Path.Combine(strDst, Path.GetFileName(dir)));
        }

        /// <summary>機種のひな形設定ファイルのパス</summary>
        public static string GetTemplateSettingFile(string strKeyName)
        {
            // A model key such as IX-DA gives <application>\Config\Template\IX-DA.txt.
            return g_ApplicationPath + @"\Config\Template\" + strKeyName + ".txt";
        }

        /// <summary>画面表示用のグローバル変数を初期化する</summary>
        public static void InitializeDispParam()
        {
            // Selects the first terminal key in the list's own order, or "" when there are no
            // terminals.
            g_TerminalNumber = MainDataList.TerminalBaseList.Keys.FirstOrDefault() ?? string.Empty;
            g_TerminalDispColsOffset = 0;
            g_TerminalDispCols2Offset = 0;
            g_TerminalDispRowsOffset = 0;
            g_ColNumberList.Clear();
            g_EditFlag = false;
            g_isProcessCancel = false;
            g_dtCalendarDate = DateTime.Today;
            // Also clears the list-selection state through SetDefaultNode.
            SetDefaultNode();
        }

        /// <summary>一覧の選択状態を初期化する</summary>
        public static void SetDefaultNode()
        {
            g_NodeKey = string.Empty;
            g_CheckClick = false;
            g_ChangeNodeNoFlag = false;
        }

        /// <summary>
        /// 画面切替前の確認。trueのとき切替を止める
        /// </summary>
        public static bool InitializeCheckDisp(System.Data.SQLite.SQLiteConnection SqlConn, bool bMessage, string strNextNode, ref int lPresentationForm)
        {
            // Reports the number of registered terminals through lPresentationForm and returns
            // false, so the screen switch goes ahead.
            lPresentationForm = MainDataList.TerminalBaseList.Count;
            return false;
        }

        /// <summary>拡張モードのシステムか</summary>
        public static bool IsExistExtendMode()
        {
            // Both the loaded system's extend flag and the tool's own setting must be true.
            return MainDataList.SystemData.SystemExtendMode && MainDataList.SupportData.bSystemExtendUse;
        }

        /// <summary>ログを出力する(bWriteLogのときのみ)</summary>
        public static void WriteLog(string strLog)
        {
            // With bWriteLog off, nothing is written.
            if (MainDataList.SupportData.bWriteLog)
            {
                // Written at debug level through the shared application logger.
                AppCommon.Logger.Debug(strLog);
            }
        }

        /// <summary>端末情報付きでログを出力する</summary>
        public static void WriteLogTermInfo(string strTermNo, string strClass, string strMethod, string strLog)
        {
            // Example output: Debug::MainForm::Load::TermNo=[0001] started, still subject to the
            // bWriteLog switch.
            WriteLog("Debug::" + strClass + "::" + strMethod + "::TermNo=[" + strTermNo + "] " + strLog);
        }

        /// <summary>
        /// Builds a new font in g_DefaultFont, 9 point regular unless other values are given; the
        /// caller owns and disposes it.
        /// </summary>
        public static Font FontCreate(float size = 9F, FontStyle style = FontStyle.Regular)
        {
            return new Font(g_DefaultFont, size, style);
        }
        #endregion

        #region 解析
        public static string TryParseString(this object obj)
        {
            // Values are formatted with the current culture; a null object yields "".
            return Convert.ToString(obj, CultureInfo.CurrentCulture) ?? string.Empty;
        }

        public static int TryParseInt32(this object obj)
        {
            // Any text that is not a whole number gives 0: 12 gives 12, while "3.5", "abc" and
            // null all give 0.
            return int.TryParse(TryParseString(obj), out int ret) ? ret : 0;
        }

        public static long TryParseInt64(this object obj)
        {
            // Same rule as TryParseInt32 with a 64-bit range.
            return long.TryParse(TryParseString(obj), out long ret) ? ret : 0;
        }

        /// <summary>"True"/"False"または"1"を真偽値にする</summary>
        public static bool TryParseBoolean(this object obj)
        {
            string str = TryParseString(obj);
            // "True" and "false" are read without regard to case; besides those, only "1" gives
            // true, so "0", "" and "yes" give false.
            return bool.TryParse(str, out bool ret) ? ret : str == "1";
        }

        // using static SSCommon から名前で呼ぶ形(拡張メソッドは using static では名前で呼べない)
        public static string TryParseString(object obj, bool _ = false) { return TryParseString(obj); }
        /// <summary>
        /// In each body the one-argument call binds to the extension method, because C# prefers the
        /// candidate that needs no omitted optional argument, so these overloads do not call
        /// themselves.
        /// </summary>
        public static int TryParseInt32(object obj, bool _ = false) { return TryParseInt32(obj); }
        public static long TryParseInt64(object obj, bool _ = false) { return TryParseInt64(obj); }
        public static bool TryParseBoolean(object obj, bool _ = false) { return TryParseBoolean(obj); }

        /// <summary>桁数を0で埋める(3,4→"0003")</summary>
        public static string ZeroFillFormat(int value, int width)
        {
            // Pads only; a number longer than the width is unchanged, e.g. 12345 with width 3
            // stays "12345".
            return value.ToString().PadLeft(width, '0');
        }

        /// <summary>最大値を表示する桁数(500→3)</summary>
        public static int GetMaximumNumberOfDisplayDigits(int maxValue)
        {
            // The sign is not counted: -500 gives 3. Math.Abs throws OverflowException for
            // int.MinValue.
            return Math.Abs(maxValue).ToString().Length;
        }

        /// <summary>区切り文字で分割する(既定は&amp;&amp;&amp;)</summary>
        public static List<string> SubStringData(string strData, string strSeparator = SettingFile.VALUE_SEPARATOR)
        {
            // Null splits as "", giving a one-item list; empty pieces are kept, so "a&&&b&&&"
            // gives "a", "b" and "".
            return (strData ?? string.Empty).Split(new[] { strSeparator }, StringSplitOptions.None).ToList();
        }

        /// <summary>index番目の要素。範囲外は空文字。isDecryptのときは復号する</summary>
        public static string GetArrayItem(IList<string> list, int index, bool isDecrypt = false)
        {
            // A null list, an index outside the list or a null item all give "".
            string item = list != null && index >= 0 && index < list.Count ? list[index] ?? string.Empty : string.Empty;
            // The value is decrypted only when isDecrypt is set; otherwise it is returned as
            // stored.
            return isDecrypt ? DPAPIUtil.Decrypt(item) : item;
        }

        /// <summary>設定ファイルの1行(KEY="VALUE")を作る</summary>
        public static string CreateFileFormatLine(string strKeyName, string strValue)
        {
            // Delegates to SettingFile so lines built here match the form SubStringKeyValue
            // splits.
            return SettingFile.KeyValueCombine(strKeyName, strValue);
        }

        /// <summary>KEY=VALUE の行をキーと値に分ける</summary>
        public static void SubStringKeyValue(string strLine, ref string strKey, ref string strValue)
        {
            // Null input is treated as an empty line.
            var kv = SettingFile.KeyValueSplit(strLine ?? string.Empty);
            // When the split gives no result, both key and value become "".
            strKey = kv?[0] ?? string.Empty;
            strValue = kv?[1] ?? string.Empty;
        }

        /// <summary>"番号&amp;&amp;&amp;値" を番号と値に分ける(値はそのまま)</summary>
        public static void SeparateKeyValue(string strData, ref int iKey, ref string strValue)
        {
            // Only the text before the first separator is read as the number; the value keeps any
            // later separators, so 5&&&ab&&&c gives 5 and ab&&&c.
            string date = null;
            _SeparateFirst(strData, ref date, ref strValue);
            // A missing or non-numeric number gives 0.
            iKey = TryParseInt32(date);
        }

        /// <summary>"日付&amp;&amp;&amp;番号&amp;&amp;&amp;値" を三つに分ける</summary>
        public static void SeparateDateKeyValue(string strData, ref string strDate, ref int iKey, ref string strValue)
        {
            string rest = null;
            // Splits off the first field, then hands the rest to SeparateKeyValue: D&&&3&&&v gives
            // D, 3 and v.
            _SeparateFirst(strData, ref strDate, ref rest);
            SeparateKeyValue(rest, ref iKey, ref strValue);
        }

        /// <summary>
        /// Splits at the first SSConst.KeyValueSplit only, comparing ordinally.
        /// </summary>
        private static void _SeparateFirst(string strData, ref string strFirst, ref string strRest)
        {
            strData = strData ?? string.Empty;
            int sep = strData.IndexOf(SSConst.KeyValueSplit, StringComparison.Ordinal);
            // Without a separator the whole text is the first part and the rest is "".
            strFirst = sep < 0 ? strData : strData.Substring(0, sep);
            strRest = sep < 0 ? string.Empty : strData.Substring(sep + SSConst.KeyValueSplit.Length);
        }

        /// <summary>
        /// strNameがstrBaseKeyで始まればstrBaseKeyを返し、残りをstrRestに入れる。そうでなければ空文字
        /// </summary>
        public static string IsSameKeyCheck(string strName, string strBaseKey, ref string strRest)
        {
            // On no match strRest is left exactly as the caller passed it.
            if (strName == null || !strName.StartsWith(strBaseKey, StringComparison.Ordinal)) return string.Empty;
            // For KEY_A12 with base KEY_A, strRest becomes 12 and KEY_A is returned.
            strRest = strName.Substring(strBaseKey.Length);
            return strBaseKey;
        }

        /// <summary>右端がstrRightと一致するか</summary>
        public static bool RightSameCheck(string strData, string strRight)
        {
            // Null data gives false; the comparison is ordinal.
            return strData != null && strData.EndsWith(strRight, StringComparison.Ordinal);
        }

        /// <summary>先頭からlength文字を取る</summary>
        public static string StringCut(int length, string strData)
        {
            // A negative length also gives "", because Math.Max turns it into 0.
            return strData.Length <= length ? strData : strData.Substring(0, Math.Max(0, length));
        }

        /// <summary>末尾の改行を取り除く</summary>
        public static string RemoveEndLineFeed(string strData)
        {
            // Removes any run of trailing CR and LF, e.g. a\r\n\r\n gives a; line breaks inside
            // the text stay.
            return (strData ?? string.Empty).TrimEnd('\r', '\n');
        }

        /// <summary>改行コードを取り除く</summary>
        public static string DellNewlineCode(string strData)
        {
            // Removes every CR and LF, including those inside the text.
            return (strData ?? string.Empty).Replace("\r", string.Empty).Replace("\n", string.Empty);
        }

        /// <summary>設定ファイルの改行記号(#&amp;#)を改行に戻す</summary>
        public static string UnmarshallNewlineCode(string strData)
        {
            // Replaces each stored newline marker with SettingFile.NEWLINE; null gives "".
            return (strData ?? string.Empty).Replace(SettingFile.VALUE_NEWLINE, SettingFile.NEWLINE);
        }

        public static string Base64Decode(string strData)
        {
            // Null decodes as empty input, giving ""; text that is not valid Base64 makes
            // Convert.FromBase64String throw FormatException.
            return Encoding.UTF8.GetString(Convert.FromBase64String(strData ?? string.Empty));
        }

        /// <summary>null を空文字にする</summary>
        public static void IsNullOrEmptyChk(ref string strValue)
        {
            // Only null is replaced; an existing empty string stays as it is.
            strValue = strValue ?? string.Empty;
        }

        /// <summary>辞書に追加、または上書きする</summary>
        public static void DicStrAdd(Dictionary<string, string> dic, string strKey, string strValue)
        {
            // The indexer adds a new key or overwrites an existing one, so a duplicate key raises
            // no exception.
            dic[strKey] = strValue;
        }

        /// <summary>値からキーを探す。無ければ空文字</summary>
        public static string GetDicsStringKey(IDictionary<string, string> dic, string strValue)
        {
            // Returns the first match in the dictionary's enumeration order; with no match the
            // default pair's null key becomes "".
            return dic.FirstOrDefault(x => x.Value == strValue).Key ?? string.Empty;
        }

        /// <summary>"MM/dd" 形式の月日</summary>
        public static string GetMonthDayString(DateTime dt)
        {
            // Month 3, day 7 gives 03/07.
            return ZeroFillFormat(dt.Month, 2) + "/" + ZeroFillFormat(dt.Day, 2);
        }

        /// <summary>キー名の曜日(木曜はTHR)</summary>
        private static readonly string[] _Weeks = { "SUN", "MON", "TUE", "WED", "THR", "FRI", "SAT" };

        /// <summary>キー名から曜日番号(SUN=0…SAT=6)を返す。該当がなければ-1</summary>
        public static int GetWeekIndex(string strKey, string strBefore)
        {
            // The key must start with the given prefix; otherwise the result is -1.
            if (strKey == null || !strKey.StartsWith(strBefore, StringComparison.Ordinal)) return -1;
            string rest = strKey.Substring(strBefore.Length);
            // Array.FindIndex gives -1 when what follows the prefix starts with none of the seven
            // names; for example, prefix DAY_ with DAY_THR1 gives 4.
            return Array.FindIndex(_Weeks, x => rest.StartsWith(x, StringComparison.Ordinal));
        }

        /// <summary>機種名(IX-DA等)から機器種類番号を返す</summary>
        public static string GetKeyNo(string strKeyName)
        {
            // Reverse lookup from a model key to its number; with no match the default pair's null
            // key becomes "".
            return MainDataList.DeviceTypes.FirstOrDefault(x => x.Value.KeyName == strKeyName).Key ?? string.Empty;
        }

        /// <summary>機種名の表示名から機種名(KeyName)を返す</summary>
        public static string GetKeyName(string strTypeName)
        {
            // Matches the display name, the individual display name or the key itself, and returns
            // the first device type found.
            return MainDataList.DeviceTypes.Values.FirstOrDefault(x => x.TypeName == strTypeName || x.TypeNameIndividual == strTypeName || x.KeyName == strTypeName)?.KeyName ?? string.Empty;
        }

        /// <summary>機種の登録端末数</summary>
        public static int GetNumberOfTerms(string strKeyName)
        {
            string no = GetKeyNo(strKeyName);
            // Counts terminals whose BI_DEVICE_TYPE value equals the model's number.
            return MainDataList.TerminalBaseList.Values.Count(x => TBDataListRead(x, "BI_DEVICE_TYPE") == no);
        }

        /// <summary>IPバージョン設定値の表示名</summary>
        public static string GetIpVersionName(string strValue)
        {
            // Only "2" means IPv6; every other value, including null, is shown as IPv4.
            return strValue == "2" ? "IPv6" : "IPv4";
        }

        /// <summary>IX/NewIXの区別("IX"/"NewIX")</summary>
        public static string ChkReleaseType(TerminalBaseDataList tbData)
        {
            // A device-type number that is not in DeviceTypes gives "" rather than either family.
            if (!MainDataList.DeviceTypes.TryGetValue(TBDataListRead(tbData, "BI_DEVICE_TYPE"), out var dt)) return string.Empty;
            return Device.IsReleaseNewixOrAfter(dt.KeyName) ? "NewIX" : "IX";
        }
        #endregion
    }

    /// <summary>端末関連テーブル情報(未使用時はnull)</summary>
    public class RelationTableDataList
    {
    }
}
