/*
 * Holds the support tool's settings in memory as one mutable object. For each setting, a string
 * constant gives its key name and a property holds its value, with defaults set by initializers
 * (mostly zero, false, empty string or null). The only logic is in the account members. Up to ten
 * user and ten admin ID/password slots, plus one Valbeto slot, are exposed as lists of AccountItem
 * tagged with an EOperationMode, and SetAccountInfo writes an ID/password pair back into the slot
 * named by a key. Those getters and SetAccountInfo read and write MainDataList.SupportData rather
 * than the instance they are called on. Each item's KEY_NAME is the same ID key that
 * SetAccountInfo switches on, so an item taken from a list can be passed back to update its own
 * slot.
 */
using System;
using System.Collections.Generic;
using System.Net;


namespace SupportTool.ConfigFiles
{
    /// <summary>
    /// サポートソフト 設定ファイル管理：SupportSoft.Configデータクラス
    /// </summary>
    public class SupportSoftData
    {
        // KEY定義：接続設定
        public const string KEY_SS_ADMIN_ID = "ADMIN_ID";
        /// <summary>
        /// Numbered admin ID keys _2 through _10 extend the unnumbered ADMIN_ID key, giving ten
        /// slots in all. Each ID key is also the KEY_NAME that GetAdminAccountList puts on its
        /// items and the case label SetAccountInfo matches. Changing one of these strings therefore
        /// changes which slot an item from that list updates when handed back.
        /// </summary>
        public const string KEY_SS_ADMIN_ID_2 = "ADMIN_ID_2";
        public const string KEY_SS_ADMIN_ID_3 = "ADMIN_ID_3";
        public const string KEY_SS_ADMIN_ID_4 = "ADMIN_ID_4";
        public const string KEY_SS_ADMIN_ID_5 = "ADMIN_ID_5";
        public const string KEY_SS_ADMIN_ID_6 = "ADMIN_ID_6";
        public const string KEY_SS_ADMIN_ID_7 = "ADMIN_ID_7";
        public const string KEY_SS_ADMIN_ID_8 = "ADMIN_ID_8";
        public const string KEY_SS_ADMIN_ID_9 = "ADMIN_ID_9";
        public const string KEY_SS_ADMIN_ID_10 = "ADMIN_ID_10";
        /// <summary>
        /// Password keys take no part in the account lookup. SetAccountInfo and the list getters
        /// reach each password through the ID key of the same number, so ADMIN_PASS_n only ever
        /// travels together with ADMIN_ID_n.
        /// </summary>
        public const string KEY_SS_ADMIN_PASS = "ADMIN_PASS";
        public const string KEY_SS_ADMIN_PASS_2 = "ADMIN_PASS_2";
        public const string KEY_SS_ADMIN_PASS_3 = "ADMIN_PASS_3";
        public const string KEY_SS_ADMIN_PASS_4 = "ADMIN_PASS_4";
        public const string KEY_SS_ADMIN_PASS_5 = "ADMIN_PASS_5";
        public const string KEY_SS_ADMIN_PASS_6 = "ADMIN_PASS_6";
        public const string KEY_SS_ADMIN_PASS_7 = "ADMIN_PASS_7";
        public const string KEY_SS_ADMIN_PASS_8 = "ADMIN_PASS_8";
        public const string KEY_SS_ADMIN_PASS_9 = "ADMIN_PASS_9";
        public const string KEY_SS_ADMIN_PASS_10 = "ADMIN_PASS_10";
        /// <summary>
        /// User ID keys mirror the admin ones: ten slots, each usable as a KEY_NAME and as a
        /// SetAccountInfo case. GetUserAccountList tags these slots Manager, while admin slots are
        /// tagged Constructor.
        /// </summary>
        public const string KEY_SS_USER_ID = "USER_ID";
        public const string KEY_SS_USER_ID_2 = "USER_ID_2";
        public const string KEY_SS_USER_ID_3 = "USER_ID_3";
        public const string KEY_SS_USER_ID_4 = "USER_ID_4";
        public const string KEY_SS_USER_ID_5 = "USER_ID_5";
        public const string KEY_SS_USER_ID_6 = "USER_ID_6";
        public const string KEY_SS_USER_ID_7 = "USER_ID_7";
        public const string KEY_SS_USER_ID_8 = "USER_ID_8";
        public const string KEY_SS_USER_ID_9 = "USER_ID_9";
        public const string KEY_SS_USER_ID_10 = "USER_ID_10";
        /// <summary>
        /// User password keys, like the admin ones, are paired with their slot only through the
        /// matching USER_ID key. No code here switches on a password key.
        /// </summary>
        public const string KEY_SS_USER_PASS = "USER_PASS";
        public const string KEY_SS_USER_PASS_2 = "USER_PASS_2";
        public const string KEY_SS_USER_PASS_3 = "USER_PASS_3";
        public const string KEY_SS_USER_PASS_4 = "USER_PASS_4";
        public const string KEY_SS_USER_PASS_5 = "USER_PASS_5";
        public const string KEY_SS_USER_PASS_6 = "USER_PASS_6";
        public const string KEY_SS_USER_PASS_7 = "USER_PASS_7";
        public const string KEY_SS_USER_PASS_8 = "USER_PASS_8";
        public const string KEY_SS_USER_PASS_9 = "USER_PASS_9";
        public const string KEY_SS_USER_PASS_10 = "USER_PASS_10";
        /// <summary>
        /// The Valbeto pair is a single slot, not ten. GetValbetoAccountList returns it as a
        /// one-item list tagged Privilege, and SetAccountInfo handles it under VALBETO_ID in the
        /// same way as the numbered slots.
        /// </summary>
        public const string KEY_SS_VALBETO_ID = "VALBETO_ID";
        public const string KEY_SS_VALBETO_PASS = "VALBETO_PASS";
        /// <summary>追加情報</summary>
        public string AdminId { get; set; } = string.Empty;
        /// <summary>
        /// Only the unnumbered AdminId, AdminPass, UserId, UserPass, ValbetoId and ValbetoPass
        /// start as empty strings. Slots _2 to _10 have no initializer and start as null.
        /// GetAdminAccountList and GetUserAccountList call Trim on every ID slot, so each numbered
        /// ID must hold a non-null value, even an empty one, before those getters are read;
        /// otherwise the getter throws NullReferenceException.
        /// </summary>
        public string AdminId_2 { get; set; }
        public string AdminId_3 { get; set; }
        public string AdminId_4 { get; set; }
        public string AdminId_5 { get; set; }
        public string AdminId_6 { get; set; }
        public string AdminId_7 { get; set; }
        public string AdminId_8 { get; set; }
        public string AdminId_9 { get; set; }
        public string AdminId_10 { get; set; }
        public string AdminPass { get; set; } = string.Empty;
        /// <summary>
        /// Numbered passwords are handed to AccountItem without any change, so a null here travels
        /// straight into ACCOUNT_PASS. Unlike the IDs, passwords are never trimmed anywhere in this
        /// class.
        /// </summary>
        public string AdminPass_2 { get; set; }
        public string AdminPass_3 { get; set; }
        public string AdminPass_4 { get; set; }
        public string AdminPass_5 { get; set; }
        public string AdminPass_6 { get; set; }
        public string AdminPass_7 { get; set; }
        public string AdminPass_8 { get; set; }
        public string AdminPass_9 { get; set; }
        public string AdminPass_10 { get; set; }
        public string UserId { get; set; } = string.Empty;
        /// <summary>
        /// User slots follow the same rule as the admin ones. UserId_2 to UserId_10 start null, and
        /// GetUserAccountList trims each of them on every read.
        /// </summary>
        public string UserId_2 { get; set; }
        public string UserId_3 { get; set; }
        public string UserId_4 { get; set; }
        public string UserId_5 { get; set; }
        public string UserId_6 { get; set; }
        public string UserId_7 { get; set; }
        public string UserId_8 { get; set; }
        public string UserId_9 { get; set; }
        public string UserId_10 { get; set; }
        public string UserPass { get; set; } = string.Empty;
        public string UserPass_2 { get; set; }
        public string UserPass_3 { get; set; }
        public string UserPass_4 { get; set; }
        public string UserPass_5 { get; set; }
        public string UserPass_6 { get; set; }
        public string UserPass_7 { get; set; }
        public string UserPass_8 { get; set; }
        public string UserPass_9 { get; set; }
        public string UserPass_10 { get; set; }
        /// <summary>
        /// SetAccountInfo writes ValbetoId and ValbetoPass only as a pair. Assigning one of them
        /// directly leaves the other unchanged.
        /// </summary>
        public string ValbetoId { get; set; } = string.Empty;
        public string ValbetoPass { get; set; } = string.Empty;

        /// <summary>
        /// プリインストールのサーバPW
        /// </summary>
        public string PreinstallPass { get; set; }

        /// <summary>
        /// プリインストールの設備機アカウント
        /// </summary>
        public string PreinstallValbetoId { get; set; }

        /// <summary>
        /// プリインストールの設備機PW
        /// </summary>
        public string PreinstallValbetoPass { get; set; }

        /// <summary>
        /// These three keys pair with the Preinstall properties above, which have no initializer
        /// and start null. No account list includes them and SetAccountInfo has no case for them,
        /// so they change only by direct assignment.
        /// </summary>
        public const string KEY_SS_PREINSTALL_PASS = "PREINSTALL_PASS";
        public const string KEY_SS_PREINSTALL_VALBETO_ID = "PREINSTALL_VALBETO_ID";
        public const string KEY_SS_PREINSTALL_VALBETO_PASS = "PREINSTALL_VALBETO_PASS";



        /// <summary>
        /// The maximum length for the system admin ID starts at 0 if never assigned. No range check
        /// is made here, so a caller reads back exactly what was stored, negative numbers included.
        /// </summary>
        public const string KEY_SS_SYSADMIN_ID_MAXLENGTH = "SYSADMIN_ID_MAXLENGTH";
        /// <summary>変数</summary>
        private Int32 m_iSysadminIdMaxlength = 0;
        /// <summary>プロパティ</summary>
        public Int32 iSysadminIdMaxlength
        {
            get { return this.m_iSysadminIdMaxlength; }
            set { this.m_iSysadminIdMaxlength = value; }
        }
        /// <summary>
        /// Password counterpart of the ID length above, with the same zero start and no checking of
        /// the stored number.
        /// </summary>
        public const string KEY_SS_SYSADMIN_PASS_MAXLENGTH = "SYSADMIN_PASS_MAXLENGTH";
        /// <summary>変数</summary>
        private Int32 m_iSysadminPassMaxlength = 0;
        /// <summary>プロパティ</summary>
        public Int32 iSysadminPassMaxlength
        {
            get { return this.m_iSysadminPassMaxlength; }
            set { this.m_iSysadminPassMaxlength = value; }
        }

        // KEY定義：ファイル選択
        public const string KEY_SS_LAST_SESSION_PATH = "LAST_SESSION_PATH";
        /// <summary>変数</summary>
        private string m_LastSessionPath = string.Empty;
        /// <summary>プロパティ</summary>
        public string LastSessionPath
        {
            get { return this.m_LastSessionPath; }
            set { this.m_LastSessionPath = value; }
        }

        /// <summary>
        /// LastSessionRelativePath has no KEY_ constant of its own, unlike its neighbours. It is
        /// held next to LastSessionPath as a separate string and is never derived from it.
        /// </summary>
        private string m_LastSessionRelativePath = string.Empty;


        /// <summary>プロパティ</summary>
        public string LastSessionRelativePath
        {
            get { return this.m_LastSessionRelativePath; }
            set { this.m_LastSessionRelativePath = value; }
        }

        // KEY定義：端末検索
        public const string KEY_SS_BROADCAST_WAIT_TIME = "BROADCAST_WAIT_TIME";
        /// <summary>変数</summary>
        private Int32 m_BroadCastWaitTime = 0;
        /// <summary>プロパティ</summary>
        public Int32 iBroadCastWaitTime
        {
            get { return this.m_BroadCastWaitTime; }
            set { this.m_BroadCastWaitTime = value; }
        }
        /// <summary>
        /// The COUNT3 variant is a separate value under its own key and is not computed from
        /// iBroadCastWaitTime. Changing one leaves the other unchanged.
        /// </summary>
        public const string KEY_SS_BROADCAST_WAIT_TIME_COUNT3 = "BROADCAST_WAIT_TIME_COUNT3";
        /// <summary>変数</summary>
        private Int32 m_BroadCastWaitTimeCount3 = 0;
        /// <summary>プロパティ</summary>
        public Int32 iBroadCastWaitTimeCount3
        {
            get { return this.m_BroadCastWaitTimeCount3; }
            set { this.m_BroadCastWaitTimeCount3 = value; }
        }

        // KEY定義：その他
        public const string KEY_SS_UDP_PORT_NUMBER = "UDP_PORT_NUMBER";
        /// <summary>変数</summary>
        private Int32 m_UDPPortNumber = 0;
        /// <summary>プロパティ</summary>
        public Int32 iUDPPortNumber
        {
            get { return this.m_UDPPortNumber; }
            set { this.m_UDPPortNumber = value; }
        }
        public const string KEY_SS_TCP_PORT_NUMBER = "TCP_PORT_NUMBER";
        /// <summary>変数</summary>
        private Int32 m_TCPPortNumber = 0;
        /// <summary>プロパティ</summary>
        public Int32 iTCPPortNumber
        {
            get { return this.m_TCPPortNumber; }
            set { this.m_TCPPortNumber = value; }
        }
        /// <summary>
        /// The key text reads TRANSPORT, while the constant and property names say TRANSFER. The
        /// string value, not the constant's name, is the key text this constant carries.
        /// </summary>
        public const string KEY_SS_TCP_FILE_TRANSFER_PORT_NUMBER = "TCP_FILE_TRANSPORT_PORT_NUMBER";
        /// <summary>変数</summary>
        private Int32 m_TCPFileTransferPortNumber = 0;
        /// <summary>プロパティ</summary>
        public Int32 iTCPFileTransferPortNumber
        {
            get { return this.m_TCPFileTransferPortNumber; }
            set { this.m_TCPFileTransferPortNumber = value; }
        }
        /// <summary>
        /// The local search UDP port is held apart from iUDPPortNumber, so the two can hold
        /// different numbers. Both start at 0.
        /// </summary>
        public const string KEY_SS_UDP_PORT_NUMBER_LOCAL_SEARCH = "UDP_PORT_NUMBER_LOCAL_SEARCH";
        /// <summary>変数</summary>
        private Int32 m_LocalSearchUDPPortNumber = 0;
        /// <summary>プロパティ</summary>
        public Int32 iLocalSearchUDPPortNumber
        {
            get { return this.m_LocalSearchUDPPortNumber; }
            set { this.m_LocalSearchUDPPortNumber = value; }
        }
        // KEY定義：サイズ
        public const string KEY_SS_MAIN_DISPLAY_WIDTH = "MAIN_DISPLAY_WIDTH";
        /// <summary>変数</summary>
        private Int32 m_MainDispWidth = 0;
        /// <summary>プロパティ</summary>
        public Int32 iMainDispWidth
        {
            get { return this.m_MainDispWidth; }
            set { this.m_MainDispWidth = value; }
        }
        public const string KEY_SS_MAIN_DISPLAY_HEIGHT = "MAIN_DISPLAY_HEIGHT";
        /// <summary>変数</summary>
        private Int32 m_MainDispHeight = 0;
        /// <summary>プロパティ</summary>
        public Int32 iMainDispHeight
        {
            get { return this.m_MainDispHeight; }
            set { this.m_MainDispHeight = value; }
        }
        public const string KEY_SS_MAIN_DISPLAY_LOCATION_X = "MAIN_DISPLAY_LOCATION_X";
        /// <summary>変数</summary>
        private Int32 m_MainDispX = 0;
        /// <summary>プロパティ</summary>
        public Int32 iMainDispX
        {
            get { return this.m_MainDispX; }
            set { this.m_MainDispX = value; }
        }
        public const string KEY_SS_MAIN_DISPLAY_LOCATION_Y = "MAIN_DISPLAY_LOCATION_Y";
        /// <summary>変数</summary>
        private Int32 m_MainDispY = 0;
        /// <summary>プロパティ</summary>
        public Int32 iMainDispY
        {
            get { return this.m_MainDispY; }
            set { this.m_MainDispY = value; }
        }
        /// <summary>
        /// The full-screen flag is independent of the stored size and location. Setting it true
        /// leaves the four numbers above unchanged, so both states are kept at once.
        /// </summary>
        public const string KEY_SS_MAIN_DISPLAY_FULL = "MAIN_DISPLAY_FULL";
        /// <summary>変数</summary>
        private bool m_MainDisFull = false;
        /// <summary>プロパティ</summary>
        public bool bMainDispFull
        {
            get { return this.m_MainDisFull; }
            set { this.m_MainDisFull = value; }
        }
        /// <summary>
        /// The Bef directory strings each start empty and hold one folder per file kind: sound,
        /// picture, SIF, setting, security, firmware and supervision. Each has its own key and
        /// field, so changing one folder never moves another.
        /// </summary>
        public const string KEY_SS_BEF_SOUND_DIRECTORY = "BEF_SOUND_DIRECTORY";
        /// <summary>変数</summary>
        private string m_BefSoundDirectory = string.Empty;
        /// <summary>プロパティ</summary>
        public string BefSoundDirectory
        {
            get { return this.m_BefSoundDirectory; }
            set { this.m_BefSoundDirectory = value; }
        }
        public const string KEY_SS_BEF_PICTURE_DIRECTORY = "BEF_PICTURE_DIRECTORY";
        /// <summary>変数</summary>
        private string m_BefPictureDirectory = string.Empty;
        /// <summary>プロパティ</summary>
        public string BefPictureDirectory
        {
            get { return this.m_BefPictureDirectory; }
            set { this.m_BefPictureDirectory = value; }
        }
        public const string KEY_SS_BEF_SIF_DIRECTORY = "BEF_SIF_DIRECTORY";
        /// <summary>変数</summary>
        private string m_BefSifDirectory = string.Empty;
        /// <summary>プロパティ</summary>
        public string BefSifDirectory
        {
            get { return this.m_BefSifDirectory; }
            set { this.m_BefSifDirectory = value; }
        }
        public const string KEY_SS_BEF_SETTING_DIRECTORY = "BEF_SETTING_DIRECTORY";
        /// <summary>変数</summary>
        private string m_BefSettingDirectory = string.Empty;
        /// <summary>プロパティ</summary>
        public string BefSettingDirectory
        {
            get { return this.m_BefSettingDirectory; }
            set { this.m_BefSettingDirectory = value; }
        }
        public const string KEY_SS_BEF_SECURITY_DIRECTORY = "BEF_SECURITY_DIRECTORY";
        /// <summary>変数</summary>
        private string m_BefSecurityDirectory = string.Empty;
        /// <summary>プロパティ</summary>
        public string BefSecurityDirectory
        {
            get { return this.m_BefSecurityDirectory; }
            set { this.m_BefSecurityDirectory = value; }
        }
        public const string KEY_SS_BEF_FIRMWARE_DIRECTORY = "BEF_FIRMWARE_DIRECTORY";
        /// <summary>変数</summary>
        private string m_BefFirmwareDirectory = string.Empty;
        /// <summary>プロパティ</summary>
        public string BefFirmwareDirectory
        {
            get { return this.m_BefFirmwareDirectory; }
            set { this.m_BefFirmwareDirectory = value; }
        }
        public const string KEY_SS_BEF_SUPERVISION_DIRECTORY = "BEF_SUPERVISION_DIRECTORY";
        /// <summary>変数</summary>
        private string m_BefSupervisionDirectory = string.Empty;
        /// <summary>プロパティ</summary>
        public string BefSupervisionDirectory
        {
            get { return this.m_BefSupervisionDirectory; }
            set { this.m_BefSupervisionDirectory = value; }
        }
        // KEY定義：テンプレート
        public const string KEY_SS_IPV6_MULTICAST_ADDRESS = "IPV6_MULTICAST_ADDRESS";
        /// <summary>変数</summary>
        private string m_IPv6MulticastAddress = string.Empty;
        /// <summary>プロパティ</summary>
        public string IPv6MulticastAddress
        {
            get { return this.m_IPv6MulticastAddress; }
            set { this.m_IPv6MulticastAddress = value; }
        }
        // KEY定義：ログ操作
        public const string KEY_SS_WRITE_LOG = "WRITE_LOG";
        /// <summary>変数</summary>
        private bool m_WriteLog = false;
        /// <summary>プロパティ</summary>
        public bool bWriteLog
        {
            get { return this.m_WriteLog; }
            set { this.m_WriteLog = value; }
        }


        // KEY定義：待ち時間・リトライ回数
        public const string KEY_SS_FAILUER_TERMINAL_CHANGE_WAIT_TIME = "FAILUER_TERMINAL_CHANGE_WAIT_TIME";
        /// <summary>変数</summary>
        private Int32 m_FailuerTerminalChangeWaitTime = 0;
        /// <summary>プロパティ</summary>
        public Int32 iFailuerTerminalChangeWaitTime
        {
            get { return this.m_FailuerTerminalChangeWaitTime; }
            set { this.m_FailuerTerminalChangeWaitTime = value; }
        }
        public const string KEY_SS_FAILUER_TERMINAL_RESEND_TIME = "FAILUER_TERMINAL_RESEND_TIME";
        /// <summary>変数</summary>
        private Int32 m_FailuerTerminalResendTime = 0;
        /// <summary>プロパティ</summary>
        public Int32 iFailuerTerminalResendTime
        {
            get { return this.m_FailuerTerminalResendTime; }
            set { this.m_FailuerTerminalResendTime = value; }
        }
        /// <summary>
        /// The DHCP wait and resend values are two independent Int32 settings under separate keys.
        /// Neither is computed from the other.
        /// </summary>
        public const string KEY_SS_GET_DHCP_IP_WAIT_TIME = "GET_DHCP_IP_WAIT_TIME";
        /// <summary>変数</summary>
        private Int32 m_GetDhcpIpWaitTime = 0;
        /// <summary>プロパティ</summary>
        public Int32 iGetDhcpIpWaitTime
        {
            get { return this.m_GetDhcpIpWaitTime; }
            set { this.m_GetDhcpIpWaitTime = value; }
        }
        public const string KEY_SS_GET_DHCP_IP_RESEND_TIME = "GET_DHCP_IP_RESEND_TIME";
        /// <summary>変数</summary>
        private Int32 m_GetDhcpIpResendTime = 0;
        /// <summary>プロパティ</summary>
        public Int32 iGetDhcpIpResendTime
        {
            get { return this.m_GetDhcpIpResendTime; }
            set { this.m_GetDhcpIpResendTime = value; }
        }
        /// <summary>
        /// Reboot wait times come as one generic value plus one value per suffix: DA, DB, BA, BB,
        /// MV, MV7, SOFT, RS, W_MA, SPMIC, DV, SS, EA, DVM, FA and SS_2G. Each starts at 0, and
        /// none falls back to the generic value in this class.
        /// </summary>
        public const string KEY_SS_GET_WAIT_REBOOT_TIME = "GET_WAIT_REBOOT_TIME";
        /// <summary>変数</summary>
        private Int32 m_GetWaitRebootTime = 0;
        /// <summary>プロパティ</summary>
        public Int32 iGetWaitRebootTime
        {
            get { return this.m_GetWaitRebootTime; }
            set { this.m_GetWaitRebootTime = value; }
        }
        public const string KEY_SS_GET_WAIT_REBOOT_TIME_DA = "GET_WAIT_REBOOT_TIME_DA";
        /// <summary>変数</summary>
        private Int32 m_GetWaitRebootTimeDA = 0;
        /// <summary>プロパティ</summary>
        public Int32 iGetWaitRebootTimeDA
        {
            get { return this.m_GetWaitRebootTimeDA; }
            set { this.m_GetWaitRebootTimeDA = value; }
        }
        /// <summary>
        /// DB uses an auto-property with no backing field. It still starts at 0, as Int32 does, so
        /// it behaves like its field-backed siblings.
        /// </summary>
        public const string KEY_SS_GET_WAIT_REBOOT_TIME_DB = "GET_WAIT_REBOOT_TIME_DB";
        /// <summary>プロパティ</summary>
        public Int32 iGetWaitRebootTimeDB { get; set; }
        public const string KEY_SS_GET_WAIT_REBOOT_TIME_BA = "GET_WAIT_REBOOT_TIME_BA";
        /// <summary>変数</summary>
        private Int32 m_GetWaitRebootTimeBA = 0;
        /// <summary>プロパティ</summary>
        public Int32 iGetWaitRebootTimeBA
        {
            get { return this.m_GetWaitRebootTimeBA; }
            set { this.m_GetWaitRebootTimeBA = value; }
        }
        /// <summary>
        /// BB, like DB, is an auto-property with a zero start. Its key follows the same
        /// GET_WAIT_REBOOT_TIME_ prefix as the rest of the group.
        /// </summary>
        public const string KEY_SS_GET_WAIT_REBOOT_TIME_BB = "GET_WAIT_REBOOT_TIME_BB";
        /// <summary>プロパティ</summary>
        public Int32 iGetWaitRebootTimeBB { get; set; }
        public const string KEY_SS_GET_WAIT_REBOOT_TIME_MV = "GET_WAIT_REBOOT_TIME_MV";
        /// <summary>変数</summary>
        private Int32 m_GetWaitRebootTimeMV = 0;
        /// <summary>プロパティ</summary>
        public Int32 iGetWaitRebootTimeMV
        {
            get { return this.m_GetWaitRebootTimeMV; }
            set { this.m_GetWaitRebootTimeMV = value; }
        }
        public const string KEY_SS_GET_WAIT_REBOOT_TIME_MV7 = "GET_WAIT_REBOOT_TIME_MV7";
        /// <summary>変数</summary>
        private Int32 m_GetWaitRebootTimeMV7 = 0;
        /// <summary>プロパティ</summary>
        public Int32 iGetWaitRebootTimeMV7
        {
            get { return this.m_GetWaitRebootTimeMV7; }
            set { this.m_GetWaitRebootTimeMV7 = value; }
        }
        public const string KEY_SS_GET_WAIT_REBOOT_TIME_SOFT = "GET_WAIT_REBOOT_TIME_SOFT";
        /// <summary>変数</summary>
        private Int32 m_GetWaitRebootTimeSOFT = 0;
        /// <summary>プロパティ</summary>
        public Int32 iGetWaitRebootTimeSOFT
        {
            get { return this.m_GetWaitRebootTimeSOFT; }
            set { this.m_GetWaitRebootTimeSOFT = value; }
        }
        public const string KEY_SS_GET_WAIT_REBOOT_TIME_RS = "GET_WAIT_REBOOT_TIME_RS";
        /// <summary>変数</summary>
        private Int32 m_GetWaitRebootTimeRS = 0;
        /// <summary>プロパティ</summary>
        public Int32 iGetWaitRebootTimeRS
        {
            get { return this.m_GetWaitRebootTimeRS; }
            set { this.m_GetWaitRebootTimeRS = value; }
        }
        public const string KEY_SS_GET_WAIT_REBOOT_TIME_W_MA = "GET_WAIT_REBOOT_TIME_W_MA";
        /// <summary>変数</summary>
        private Int32 m_GetWaitRebootTimeWMA = 0;
        /// <summary>プロパティ</summary>
        public Int32 iGetWaitRebootTimeWMA
        {
            get { return this.m_GetWaitRebootTimeWMA; }
            set { this.m_GetWaitRebootTimeWMA = value; }
        }
        public const string KEY_SS_GET_WAIT_REBOOT_TIME_SPMIC = "GET_WAIT_REBOOT_TIME_SPMIC";
        /// <summary>変数</summary>
        private Int32 m_GetWaitRebootTimeSPMIC = 0;
        /// <summary>プロパティ</summary>
        public Int32 iGetWaitRebootTimeSPMIC
        {
            get { return this.m_GetWaitRebootTimeSPMIC; }
            set { this.m_GetWaitRebootTimeSPMIC = value; }
        }
        public const string KEY_SS_GET_WAIT_REBOOT_TIME_DV = "GET_WAIT_REBOOT_TIME_DV";
        /// <summary>変数</summary>
        private Int32 m_GetWaitRebootTimeDV = 0;
        /// <summary>プロパティ</summary>
        public Int32 iGetWaitRebootTimeDV
        {
            get { return this.m_GetWaitRebootTimeDV; }
            set { this.m_GetWaitRebootTimeDV = value; }
        }
        /// <summary>
        /// SS, EA, DVM, FA and SS_2G keep the field-plus-property shape written on one line. Their
        /// behaviour matches the multi-line ones: plain storage starting at 0.
        /// </summary>
        public const string KEY_SS_GET_WAIT_REBOOT_TIME_SS = "GET_WAIT_REBOOT_TIME_SS";
        /// <summary>変数</summary>
        private Int32 m_GetWaitRebootTimeSS = 0;
        /// <summary>プロパティ</summary>
        public Int32 iGetWaitRebootTimeSS { get { return this.m_GetWaitRebootTimeSS; } set { this.m_GetWaitRebootTimeSS = value; } }
        public const string KEY_SS_GET_WAIT_REBOOT_TIME_EA = "GET_WAIT_REBOOT_TIME_EA";
        /// <summary>変数</summary>
        private Int32 m_GetWaitRebootTimeEA = 0;
        /// <summary>プロパティ</summary>
        public Int32 iGetWaitRebootTimeEA { get { return this.m_GetWaitRebootTimeEA; } set { this.m_GetWaitRebootTimeEA = value; } }
        public const string KEY_SS_GET_WAIT_REBOOT_TIME_DVM = "GET_WAIT_REBOOT_TIME_DVM";
        /// <summary>変数</summary>
        private Int32 m_GetWaitRebootTimeDVM = 0;
        /// <summary>プロパティ</summary>
        public Int32 iGetWaitRebootTimeDVM { get { return this.m_GetWaitRebootTimeDVM; } set { this.m_GetWaitRebootTimeDVM = value; } }
        public const string KEY_SS_GET_WAIT_REBOOT_TIME_FA = "GET_WAIT_REBOOT_TIME_FA";
        /// <summary>変数</summary>
        private Int32 m_GetWaitRebootTimeFA = 0;
        /// <summary>プロパティ</summary>
        public Int32 iGetWaitRebootTimeFA { get { return this.m_GetWaitRebootTimeFA; } set { this.m_GetWaitRebootTimeFA = value; } }
        /// <summary>
        /// The SS_2G key keeps the underscore before 2G, while the field and property names drop
        /// it. The constant's string value is the exact key text.
        /// </summary>
        public const string KEY_SS_GET_WAIT_REBOOT_TIME_SS_2G = "GET_WAIT_REBOOT_TIME_SS_2G";
        /// <summary>変数</summary>
        private Int32 m_GetWaitRebootTimeSS2G = 0;
        /// <summary>プロパティ</summary>
        public Int32 iGetWaitRebootTimeSS2G { get { return this.m_GetWaitRebootTimeSS2G; } set { this.m_GetWaitRebootTimeSS2G = value; } }
        /// <summary>
        /// Initialization, warning-confirm, FTP connection and TCP transmission wait times each
        /// stand alone with a 0 start. No minimum is enforced here, so a 0 left in place is
        /// returned as is.
        /// </summary>
        public const string KEY_SS_GET_WAIT_INITIALIZATION_TIME = "GET_WAIT_INITIALIZATION_TIME";
        /// <summary>変数</summary>
        private Int32 m_GetWaitInitializationTime = 0;
        /// <summary>プロパティ</summary>
        public Int32 iGetWaitInitializationTime
        {
            get { return this.m_GetWaitInitializationTime; }
            set { this.m_GetWaitInitializationTime = value; }
        }
        public const string KEY_SS_GET_WAIT_WARNINGCONFIRM_TIME = "GET_WAIT_WARNINGCONFIRM_TIME";
        /// <summary>変数</summary>
        private Int32 m_GetWaitWarningConfirmTime = 0;
        /// <summary>プロパティ</summary>
        public Int32 iGetWaitWarningConfirmTime
        {
            get { return this.m_GetWaitWarningConfirmTime; }
            set { this.m_GetWaitWarningConfirmTime = value; }
        }
        public const string KEY_SS_GET_WAIT_FTP_CONNECTION_TIME = "GET_WAIT_FTP_CONNECTION_TIME";
        /// <summary>変数</summary>
        private Int32 m_GetWaitFtpConnectionTime = 0;
        /// <summary>プロパティ</summary>
        public Int32 iGetWaitFtpConnectionTime
        {
            get { return this.m_GetWaitFtpConnectionTime; }
            set { this.m_GetWaitFtpConnectionTime = value; }
        }
        public const string KEY_SS_GET_WAIT_TCP_TRANSMISSION_TIME = "GET_WAIT_TCP_TRANSMISSION_TIME";
        /// <summary>変数</summary>
        private Int32 m_GetWaitTcpTransmissionTime = 0;
        /// <summary>プロパティ</summary>
        public Int32 iGetWaitTcpTransmissionTime
        {
            get { return this.m_GetWaitTcpTransmissionTime; }
            set { this.m_GetWaitTcpTransmissionTime = value; }
        }
        /// <summary>
        /// The sound file download wait and the setting upload and update waits below are three
        /// further independent Int32 values. The VER2 in one key's text is part of that key's name.
        /// </summary>
        public const string KEY_SS_GET_WAIT_TCP_SOUNDFILE_DL_TIME = "GET_WAIT_TCP_SOUNDFILE_DL_TIME";
        /// <summary>変数</summary>
        private Int32 m_GetWaitTcpSoundfileDlTime = 0;
        /// <summary>プロパティ</summary>
        public Int32 iGetWaitTcpSoundfileDlTime
        {
            get { return this.m_GetWaitTcpSoundfileDlTime; }
            set { this.m_GetWaitTcpSoundfileDlTime = value; }
        }
        public const string KEY_SS_GET_WAIT_TCP_SETTING_UL_TIME_VER2 = "GET_WAIT_TCP_SETTING_UL_TIME_VER2";
        /// <summary>変数</summary>
        private Int32 m_GetWaitTcpSettingUlTimeVer2 = 0;
        /// <summary>プロパティ</summary>
        public Int32 iGetWaitTcpSettingUlTimeVer2
        {
            get { return this.m_GetWaitTcpSettingUlTimeVer2; }
            set { this.m_GetWaitTcpSettingUlTimeVer2 = value; }
        }
        public const string KEY_SS_GET_WAIT_TCP_SETTING_UPDATE_TIME = "GET_WAIT_TCP_SETTING_UPDATE_TIME";
        /// <summary>変数</summary>
        private Int32 m_GetWaitTcpSettingUpdateTime = 0;
        /// <summary>プロパティ</summary>
        public Int32 iGetWaitTcpSettingUpdateTime
        {
            get { return this.m_GetWaitTcpSettingUpdateTime; }
            set { this.m_GetWaitTcpSettingUpdateTime = value; }
        }
        /// <summary>
        /// AwsConnectionTimeout is an auto-property and starts at 0, like the other Int32 settings.
        /// </summary>
        public const string KEY_SS_AWS_CONNECTION_TIMEOUT = "AWS_CONNECTION_TIMEOUT";
        /// <summary>プロパティ</summary>
        public Int32 AwsConnectionTimeout { get; set; }

        /// <summary>
        /// The SFTP keep-alive interval is the only double setting in the class. Its field has no
        /// initializer and so starts at 0.0.
        /// </summary>
        public const string KEY_SS_SFTP_KEEP_ALIVE_INTERVAL = "SFTP_KEEP_ALIVE_INTERVAL";
        private double m_SftpKeepAliveInterval;
        public double dSftpKeepAliveInterval
        {
            get { return this.m_SftpKeepAliveInterval; }
            set { this.m_SftpKeepAliveInterval = value; }
        }


        // KEY定義：端末初期値
        public const string KEY_SS_IPV4_TERMINAL_INITIAL = "IPV4_TERMINAL_INITIAL";
        /// <summary>変数</summary>
        private string m_Ipv4TerminalInitial = string.Empty;
        /// <summary>プロパティ</summary>
        public string Ipv4TerminalInitial
        {
            get { return this.m_Ipv4TerminalInitial; }
            set { this.m_Ipv4TerminalInitial = value; }
        }
        public const string KEY_SS_IPV6_TERMINAL_INITIAL = "IPV6_TERMINAL_INITIAL";
        /// <summary>変数</summary>
        private string m_Ipv6TerminalInitial = string.Empty;
        /// <summary>プロパティ</summary>
        public string Ipv6TerminalInitial
        {
            get { return this.m_Ipv6TerminalInitial; }
            set { this.m_Ipv6TerminalInitial = value; }
        }

        public const string KEY_SS_IPV4_INITIAL_SETTING = "IPV4_INITIAL_SETTING";
        /// <summary>変数</summary>
        private string m_Ipv4InitialSetting = string.Empty;
        /// <summary>プロパティ</summary>
        public string Ipv4InitialSetting
        {
            get { return this.m_Ipv4InitialSetting; }
            set { this.m_Ipv4InitialSetting = value; }
        }

        public const string KEY_SS_SUBNET_INITIAL_SETTING = "SUBNET_INITIAL_SETTING";
        /// <summary>変数</summary>
        private string m_SubnetInitialSetting = string.Empty;
        /// <summary>プロパティ</summary>
        public string SubnetInitialSetting
        {
            get { return this.m_SubnetInitialSetting; }
            set { this.m_SubnetInitialSetting = value; }
        }

        public const string KEY_SS_IPV6_INITIAL_SETTING = "IPV6_INITIAL_SETTING";
        /// <summary>変数</summary>
        private string m_Ipv6InitialSetting = string.Empty;
        /// <summary>プロパティ</summary>
        public string Ipv6InitialSetting
        {
            get { return this.m_Ipv6InitialSetting; }
            set { this.m_Ipv6InitialSetting = value; }
        }
        /// <summary>
        /// The IPv4 and IPv6 multicast initial settings are auto-properties with empty-string
        /// initializers. They behave the same as the field-backed strings around them.
        /// </summary>
        public const string KEY_SS_IPV4_MULTICAST_INITIAL_SETTING = "IPV4_MULTICAST_INITIAL_SETTING";

        /// <summary>プロパティ</summary>
        public string Ipv4MulticastInitialSetting { get; set; } = string.Empty;

        public const string KEY_SS_IPV6_MULTICAST_INITIAL_SETTING = "IPV6_MULTICAST_INITIAL_SETTING";

        /// <summary>プロパティ</summary>
        public string Ipv6MulticastInitialSetting { get; set; } = string.Empty;

        /// <summary>
        /// Thread maximums start at 0. This class neither raises 0 to 1 nor caps large values, so
        /// whatever is stored reaches callers unchanged.
        /// </summary>
        public const string KEY_SS_ASSOCIATE_THREAD_MAX = "ASSOCIATE_THREAD_MAX";
        /// <summary>変数</summary>
        private Int32 m_AssociateThreadMax = 0;
        /// <summary>プロパティ</summary>
        public Int32 iAssociateThreadMax
        {
            get { return this.m_AssociateThreadMax; }
            set { this.m_AssociateThreadMax = value; }
        }
        public const string KEY_SS_INITIALIZE_THREAD_MAX = "INITIALIZE_THREAD_MAX";
        /// <summary>変数</summary>
        private Int32 m_InitializeThreadMax = 0;
        /// <summary>プロパティ</summary>
        public Int32 iInitializeThreadMax
        {
            get { return this.m_InitializeThreadMax; }
            set { this.m_InitializeThreadMax = value; }
        }
        public const string KEY_SS_SETTINGDATE_THREAD_MAX = "SETTINGDATE_THREAD_MAX";
        /// <summary>変数</summary>
        private Int32 m_SettingdateThreadMax = 0;
        /// <summary>プロパティ</summary>
        public Int32 iSettingdateThreadMax
        {
            get { return this.m_SettingdateThreadMax; }
            set { this.m_SettingdateThreadMax = value; }
        }
        public const string KEY_SS_FIRMWARE_UD_THREAD_MAX = "FIRMWARE_UD_THREAD_MAX";
        /// <summary>変数</summary>
        private Int32 m_FirmwareUdThreadMax = 0;
        /// <summary>プロパティ</summary>
        public Int32 iFirmwareUdThreadMax
        {
            get { return this.m_FirmwareUdThreadMax; }
            set { this.m_FirmwareUdThreadMax = value; }
        }
        public const string KEY_SS_SETTINGFILE_UL_THREAD_MAX = "SETTINGFILE_UL_THREAD_MAX";
        /// <summary>変数</summary>
        private Int32 m_SettingfileUlThreadMax = 0;
        /// <summary>プロパティ</summary>
        public Int32 iSettingfileUlThreadMax
        {
            get { return this.m_SettingfileUlThreadMax; }
            set { this.m_SettingfileUlThreadMax = value; }
        }
        public const string KEY_SS_SETTINGFILE_DL_THREAD_MAX = "SETTINGFILE_DL_THREAD_MAX";
        /// <summary>変数</summary>
        private Int32 m_SettingfileDlThreadMax = 0;
        /// <summary>プロパティ</summary>
        public Int32 iSettingfileDlThreadMax
        {
            get { return this.m_SettingfileDlThreadMax; }
            set { this.m_SettingfileDlThreadMax = value; }
        }
        /// <summary>
        /// The sound file upload and download maximums and the picture file download maximum are
        /// strings, unlike the Int32 maximums around them. Any numeric use needs a parse by the
        /// reader, and an empty string is their start value.
        /// </summary>
        public const string KEY_SS_SOUNDFILE_UL_THREAD_MAX = "SOUNDFILE_UL_THREAD_MAX";
        /// <summary>変数</summary>
        private string m_SoundfileUlThreadMax = string.Empty;
        /// <summary>プロパティ</summary>
        public string SoundfileUlThreadMax
        {
            get { return this.m_SoundfileUlThreadMax; }
            set { this.m_SoundfileUlThreadMax = value; }
        }
        public const string KEY_SS_SOUNDFILE_DL_THREAD_MAX = "SOUNDFILE_DL_THREAD_MAX";
        /// <summary>変数</summary>
        private string m_SoundfileDlThreadMax = string.Empty;
        /// <summary>プロパティ</summary>
        public string SoundfileDlThreadMax
        {
            get { return this.m_SoundfileDlThreadMax; }
            set { this.m_SoundfileDlThreadMax = value; }
        }
        public const string KEY_SS_SCHFILE_UL_THREAD_MAX = "SCHFILE_UL_THREAD_MAX";
        /// <summary>変数</summary>
        private Int32 m_SchfileUlThreadMax = 0;
        /// <summary>プロパティ</summary>
        public Int32 iSchfileUlThreadMax
        {
            get { return this.m_SchfileUlThreadMax; }
            set { this.m_SchfileUlThreadMax = value; }
        }
        /// <summary>
        /// SchfileDlThreadMax is an Int32 auto-property without the i prefix used by its Int32
        /// neighbours. It still starts at 0.
        /// </summary>
        public const string KEY_SS_SCHFILE_DL_THREAD_MAX = "SCHFILE_DL_THREAD_MAX";
        /// <summary>プロパティ</summary>
        public Int32 SchfileDlThreadMax { get; set; }
        public const string KEY_SS_SIFFILE_UL_THREAD_MAX = "SIFFILE_UL_THREAD_MAX";
        /// <summary>変数</summary>
        private Int32 m_SiffileUlThreadMax = 0;
        /// <summary>プロパティ</summary>
        public Int32 iSiffileUlThreadMax
        {
            get { return this.m_SiffileUlThreadMax; }
            set { this.m_SiffileUlThreadMax = value; }
        }
        public const string KEY_SS_SIFFILE_DL_THREAD_MAX = "SIFFILE_DL_THREAD_MAX";
        /// <summary>変数</summary>
        private Int32 m_SiffileDlThreadMax = 0;
        /// <summary>プロパティ</summary>
        public Int32 iSiffileDlThreadMax
        {
            get { return this.m_SiffileDlThreadMax; }
            set { this.m_SiffileDlThreadMax = value; }
        }
        /// <summary>
        /// PicturefileUlThreadMax is an Int32 auto-property starting at 0, while its download
        /// partner below is a string. The two take different types despite sharing a pattern of key
        /// names.
        /// </summary>
        public const string KEY_SS_PICTUREFILE_UL_THREAD_MAX = "PICTUREFILE_UL_THREAD_MAX";
        /// <summary>プロパティ</summary>
        public Int32 PicturefileUlThreadMax { get; set; }
        public const string KEY_SS_PICTUREFILE_DL_THREAD_MAX = "PICTUREFILE_DL_THREAD_MAX";
        /// <summary>変数</summary>
        private string m_PicturefileDlThreadMax = string.Empty;
        /// <summary>プロパティ</summary>
        public string PicturefileDlThreadMax
        {
            get { return this.m_PicturefileDlThreadMax; }
            set { this.m_PicturefileDlThreadMax = value; }
        }

        public const string KEY_SS_SECURITYFILE_UL_THREAD_MAX = "SECURITYFILE_UL_THREAD_MAX";
        /// <summary>変数</summary>
        private Int32 m_SecurityfileUlThreadMax = 0;
        /// <summary>プロパティ</summary>
        public Int32 iSecurityfileUlThreadMax
        {
            get { return this.m_SecurityfileUlThreadMax; }
            set { this.m_SecurityfileUlThreadMax = value; }
        }
        //ネットワークカメラ用
        public const string KEY_SS_CAMERA_SEARCH_THREAD_MAX = "CAMERA_SEARCH_THREAD_MAX";
        /// <summary>変数</summary>
        private Int32 m_CameraSearchThreadMax = 0;
        /// <summary>プロパティ</summary>
        public Int32 iCameraSearchThreadMax
        {
            get { return this.m_CameraSearchThreadMax; }
            set { this.m_CameraSearchThreadMax = value; }
        }
        public const string KEY_SS_CAMERA_EVENT_THREAD_MAX = "CAMERA_EVENT_THREAD_MAX";
        /// <summary>変数</summary>
        private Int32 m_CameraEventThreadMax = 0;
        /// <summary>プロパティ</summary>
        public Int32 iCameraEventThreadMax
        {
            get { return this.m_CameraEventThreadMax; }
            set { this.m_CameraEventThreadMax = value; }
        }

        // Ver3対応① ------------------------------>>>>
        public const string KEY_SS_LANGUAGE = "LANGUAGE";
        /// <summary>変数</summary>
        private string m_Language = string.Empty;
        /// <summary>プロパティ</summary>
        public string Language
        {
            get { return this.m_Language; }
            set { this.m_Language = value; }
        }

        /// <summary>
        /// KEY_PING_INTERVAL and several keys after it drop the SS_ part of the constant name.
        /// Their key text, like the SS_ keys' text, has no such prefix.
        /// </summary>
        public const string KEY_PING_INTERVAL = "PING_INTERVAL";
        /// <summary>変数</summary>
        private Int32 m_PingInterval = 0;
        /// <summary>プロパティ</summary>
        public Int32 iPingInterval
        {
            get { return this.m_PingInterval; }
            set { this.m_PingInterval = value; }
        }

        // ダイアログ：読み＋線バッファサイズ
        public const string KEY_DISPLAY_READ_BUFFER_SIZE = "DISPLAY_READ_BUFFER_SIZE";
        /// <summary>変数</summary>
        private Int32 m_iDisplayReadBufferSize = 0;
        /// <summary>プロパティ</summary>
        public Int32 iDisplayReadBufferSize
        {
            get { return this.m_iDisplayReadBufferSize; }
            set { this.m_iDisplayReadBufferSize = value; }
        }

        // ダイアログ：端末以上更新間隔
        public const string KEY_TERMINAL_DISP_INTERVAL = "TERMINAL_DISP_INTERVAL";
        /// <summary>変数</summary>
        private Int32 m_Terminal_Disp_interval = 0;
        /// <summary>プロパティ</summary>
        public Int32 iTerminal_Disp_interval
        {
            get { return this.m_Terminal_Disp_interval; }
            set { this.m_Terminal_Disp_interval = value; }
        }

        // KEY定義：ユーザ情報更新間隔
        public const string KEY_COLS_INTERVAL_ADDRESS_CREATE = "COLS_INTERVAL_ADDRESS_CREATE";
        /// <summary>変数</summary>
        private Int32 m_Cols_interval_Address_Create = 0;
        /// <summary>プロパティ</summary>
        public Int32 iCols_interval_Address_Create
        {
            get { return this.m_Cols_interval_Address_Create; }
            set { this.m_Cols_interval_Address_Create = value; }
        }
        public const string KEY_COLS_INTERVAL_MOBILE_CALL = "COLS_INTERVAL_MOBILE_CALL";
        /// <summary>変数</summary>
        private Int32 m_Cols_interval_Mobile_Call = 0;
        /// <summary>プロパティ</summary>
        public Int32 iCols_interval_Mobile_Call
        {
            get { return this.m_Cols_interval_Mobile_Call; }
            set { this.m_Cols_interval_Mobile_Call = value; }
        }
        public const string KEY_COLS_INTERVAL_NWCAMERA_REGISTRATION = "COLS_INTERVAL_NWCAMERA_REGISTRATION";
        /// <summary>変数</summary>
        private Int32 m_Cols_interval_NwCamera_Registration = 0;
        /// <summary>プロパティ</summary>
        public Int32 iCols_interval_NwCamera_Registration
        {
            get { return this.m_Cols_interval_NwCamera_Registration; }
            set { this.m_Cols_interval_NwCamera_Registration = value; }
        }
        public const string KEY_COLS_INTERVAL_ALL_PAGING = "COLS_INTERVAL_ALL_PAGING";
        /// <summary>変数</summary>
        private Int32 m_Cols_interval_All_Paging = 0;
        /// <summary>プロパティ</summary>
        public Int32 iCols_interval_All_Paging
        {
            get { return this.m_Cols_interval_All_Paging; }
            set { this.m_Cols_interval_All_Paging = value; }
        }
        public const string KEY_COLS_INTERVAL_TOWER_PAGING = "COLS_INTERVAL_TOWER_PAGING";
        /// <summary>変数</summary>
        private Int32 m_Cols_interval_Tower_Paging = 0;
        /// <summary>プロパティ</summary>
        public Int32 iCols_interval_Tower_Paging
        {
            get { return this.m_Cols_interval_Tower_Paging; }
            set { this.m_Cols_interval_Tower_Paging = value; }
        }
        public const string KEY_COLS_INTERVAL_CONTACT_GROUP = "COLS_INTERVAL_CONTACT_GROUP";
        /// <summary>変数</summary>
        private Int32 m_Cols_interval_Contact_Group = 0;
        /// <summary>プロパティ</summary>
        public Int32 iCols_interval_Contact_Group
        {
            get { return this.m_Cols_interval_Contact_Group; }
            set { this.m_Cols_interval_Contact_Group = value; }
        }
        public const string KEY_COLS_INTERVAL_TONE_REGIST = "COLS_INTERVAL_TONE_REGIST";
        /// <summary>変数</summary>
        private Int32 m_Cols_interval_Tone_Regist = 0;
        /// <summary>プロパティ</summary>
        public Int32 iCols_interval_Tone_Regist
        {
            get { return this.m_Cols_interval_Tone_Regist; }
            set { this.m_Cols_interval_Tone_Regist = value; }
        }
        public const string KEY_COLS_INTERVAL_ELECTRICKEY_SETTING = "COLS_INTERVAL_ELECTRICKEY_SETTING";
        /// <summary>変数</summary>
        private Int32 m_Cols_interval_Electrickey_Setting = 0;
        /// <summary>プロパティ</summary>
        public Int32 iCols_interval_Electrickey_Setting
        {
            get { return this.m_Cols_interval_Electrickey_Setting; }
            set { this.m_Cols_interval_Electrickey_Setting = value; }
        }
        public const string KEY_COLS_INTERVAL_MONITORING = "COLS_INTERVAL_MONITORING";
        /// <summary>変数</summary>
        private Int32 m_Cols_interval_Monitoring = 0;
        /// <summary>プロパティ</summary>
        public Int32 iCols_interval_Monitoring
        {
            get { return this.m_Cols_interval_Monitoring; }
            set { this.m_Cols_interval_Monitoring = value; }
        }
        public const string KEY_COLS_INTERVAL_NWCAMERA_PROFILE = "COLS_INTERVAL_NWCAMERA_PROFILE";
        /// <summary>変数</summary>
        private Int32 m_Cols_interval_NwCamera_Profile = 0;
        /// <summary>プロパティ</summary>
        public Int32 iCols_interval_NwCamera_Profile
        {
            get { return this.m_Cols_interval_NwCamera_Profile; }
            set { this.m_Cols_interval_NwCamera_Profile = value; }
        }
        public const string KEY_COLS_INTERVAL_NWCAMERA_EVENT = "COLS_INTERVAL_NWCAMERA_EVENT";
        /// <summary>変数</summary>
        private Int32 m_Cols_interval_NwCamera_Event = 0;
        /// <summary>プロパティ</summary>
        public Int32 iCols_interval_NwCamera_Event
        {
            get { return this.m_Cols_interval_NwCamera_Event; }
            set { this.m_Cols_interval_NwCamera_Event = value; }
        }
        /// <summary>
        /// The reception call interval is an auto-property rather than field-backed, with the same
        /// zero start as the COLS intervals above it.
        /// </summary>
        public const string KEY_COLS_INTERVAL_RECEPTION_CALL = "COLS_INTERVAL_RECEPTION_CALL";
        /// <summary>プロパティ</summary>
        public Int32 iCols_interval_Reception_Call { get; set; }

        // ダイアログ：サーバ証明書ファイル格納ディレクトリ
        public const string KEY_SERVER_CERTIFICATE_DIR = "SERVER_CERTIFICATE_DIR";
        /// <summary>変数</summary>
        private string m_ServerCertificateDir = string.Empty;
        /// <summary>プロパティ</summary>
        public string ServerCertificateDir
        {
            get { return this.m_ServerCertificateDir; }
            set { this.m_ServerCertificateDir = value; }
        }
        // ダイアログ：CA証明書ファイル格納ディレクトリ
        public const string KEY_CA_CERTIFICATE_DIR = "CA_CERTIFICATE_DIR";
        /// <summary>変数</summary>
        private string m_CaCertificateDir = string.Empty;
        /// <summary>プロパティ</summary>
        public string CaCertificateDir
        {
            get { return this.m_CaCertificateDir; }
            set { this.m_CaCertificateDir = value; }
        }

        // ダイアログ：データベース書込／共通 関連
        public const string KEY_SQL_PROPERTY_PAGESIZE_WRITE = "SQL_PROPERTY_PAGESIZE_WRITE";
        /// <summary>変数</summary>
        private int m_iSqlPropertyPagesizeWrite = 4096;
        /// <summary>プロパティ</summary>
        public Int32 iSqlPropertyPagesizeWrite
        {
            get { return this.m_iSqlPropertyPagesizeWrite; }
            set { this.m_iSqlPropertyPagesizeWrite = value; }
        }
        /// <summary>
        /// This default is negative, -2000, so code reading this value cannot use a negative number
        /// to mean unset. It is returned exactly as stored.
        /// </summary>
        public const string KEY_SQL_PROPERTY_CACHESIZE_WRITE = "SQL_PROPERTY_CACHESIZE_WRITE";
        /// <summary>変数</summary>
        private int m_iSqlPropertyCacheSizeWrite = -2000;
        /// <summary>プロパティ</summary>
        public Int32 iSqlPropertyCacheSizeWrite
        {
            get { return this.m_iSqlPropertyCacheSizeWrite; }
            set { this.m_iSqlPropertyCacheSizeWrite = value; }
        }

        // ダイアログ：データベース読込／共通 関連
        public const string KEY_SQL_PROPERTY_PAGESIZE_READ = "SQL_PROPERTY_PAGESIZE_READ";
        /// <summary>変数</summary>
        private int m_iSqlPropertyPagesizeRead = 4096;
        /// <summary>プロパティ</summary>
        public Int32 iSqlPropertyPagesizeRead
        {
            get { return this.m_iSqlPropertyPagesizeRead; }
            set { this.m_iSqlPropertyPagesizeRead = value; }
        }
        public const string KEY_SQL_PROPERTY_CACHESIZE_READ = "SQL_PROPERTY_CACHESIZE_READ";
        /// <summary>変数</summary>
        private int m_iSqlPropertyCacheSizeRead = -2000;
        /// <summary>プロパティ</summary>
        public Int32 iSqlPropertyCacheSizeRead
        {
            get { return this.m_iSqlPropertyCacheSizeRead; }
            set { this.m_iSqlPropertyCacheSizeRead = value; }
        }

        /// <summary>
        /// LIST_INITIALIZE_USE reads false until it is set.
        /// </summary>
        public const string KEY_LIST_INITIALIZE_USE = "LIST_INITIALIZE_USE";
        /// <summary>変数</summary>
        private bool m_ListInitializeUse = false;
        /// <summary>プロパティ</summary>
        public bool bListInitializeUse
        {
            get { return this.m_ListInitializeUse; }
            set { this.m_ListInitializeUse = value; }
        }
        // <<<<------------------------------------
        // Ver3対応② ------------------------------>>>>
        public const string KEY_CONFIG_FILE_OUTPUT = "CONFIG_FILE_OUTPUT";
        /// <summary>変数</summary>
        private bool m_ConfigFileOutput = false;
        /// <summary>プロパティ</summary>
        public bool bConfigFileOutput
        {
            get { return this.m_ConfigFileOutput; }
            set { this.m_ConfigFileOutput = value; }
        }
        public const string KEY_DEBUG_WRITE_LOG = "DEBUG_WRITE_LOG";
        /// <summary>変数</summary>
        private bool m_DebugWriteLog = false;
        /// <summary>プロパティ</summary>
        public bool bDebugWriteLog
        {
            get { return this.m_DebugWriteLog; }
            set { this.m_DebugWriteLog = value; }
        }
        public const string KEY_COMMUNICATION_WRITE_LOG = "COMMUNICATION_WRITE_LOG";
        /// <summary>変数</summary>
        private bool m_CommunicationWriteLog = false;
        /// <summary>プロパティ</summary>
        public bool bCommunicationWriteLog
        {
            get { return this.m_CommunicationWriteLog; }
            set { this.m_CommunicationWriteLog = value; }
        }
        /// <summary>
        /// bSystemFileChecking starts true, unlike most flags here. An instance that is never
        /// assigned reports true for it.
        /// </summary>
        public const string KEY_SYSTEM_FILE_CHECKING = "SYSTEM_FILE_CHECKING";
        /// <summary>変数</summary>
        private bool m_SystemFileChecking = true;
        /// <summary>プロパティ</summary>
        public bool bSystemFileChecking
        {
            get { return this.m_SystemFileChecking; }
            set { this.m_SystemFileChecking = value; }
        }
        /// <summary>
        /// AddTermPerTime is held as a string starting empty. Any numeric use needs a parse by the
        /// reader.
        /// </summary>
        public const string KEY_ADD_TERM_PER_TIME = "ADD_TERM_PER_TIME";
        /// <summary>変数</summary>
        private string m_AddTermPerTime = string.Empty;
        /// <summary>プロパティ</summary>
        public string AddTermPerTime
        {
            get { return this.m_AddTermPerTime; }
            set { this.m_AddTermPerTime = value; }
        }
        // <<<<------------------------------------
        // Ver3対応③ ------------------------------>>>>
        public IReadOnlyList<Ixg.Models.TemplateFileCommon.TemplateFileVersion> TemplateFileVersionList { get; } = new List<Ixg.Models.TemplateFileCommon.TemplateFileVersion>()
        {
            new Ixg.Models.TemplateFileCommon.TemplateFileVersion(QuaviLin.IxgConsts.EDeviceKbn.IxDa, "IXG_TEMPLATEFILE_VERSION_IX_DA"),
            new Ixg.Models.TemplateFileCommon.TemplateFileVersion(QuaviLin.IxgConsts.EDeviceKbn.IxBa, "IXG_TEMPLATEFILE_VERSION_IX_BA"),
            new Ixg.Models.TemplateFileCommon.TemplateFileVersion(QuaviLin.IxgConsts.EDeviceKbn.IxMv, "IXG_TEMPLATEFILE_VERSION_IX_MV"),
            new Ixg.Models.TemplateFileCommon.TemplateFileVersion(QuaviLin.IxgConsts.EDeviceKbn.IxMv7, "IXG_TEMPLATEFILE_VERSION_IX_MV7"),
            new Ixg.Models.TemplateFileCommon.TemplateFileVersion(QuaviLin.IxgConsts.EDeviceKbn.IxRs, "IXG_TEMPLATEFILE_VERSION_IX_RS"),
            new Ixg.Models.TemplateFileCommon.TemplateFileVersion(QuaviLin.IxgConsts.EDeviceKbn.IxwMa, "IXG_TEMPLATEFILE_VERSION_IXW_MA"),
            new Ixg.Models.TemplateFileCommon.TemplateFileVersion(QuaviLin.IxgConsts.EDeviceKbn.IxSpmic, "IXG_TEMPLATEFILE_VERSION_IX_SPMIC"),
            new Ixg.Models.TemplateFileCommon.TemplateFileVersion(QuaviLin.IxgConsts.EDeviceKbn.IxDv, "IXG_TEMPLATEFILE_VERSION_IX_DV"),
            new Ixg.Models.TemplateFileCommon.TemplateFileVersion(QuaviLin.IxgConsts.EDeviceKbn.IxSsa, "IXG_TEMPLATEFILE_VERSION_IX_SS"),
            new Ixg.Models.TemplateFileCommon.TemplateFileVersion(QuaviLin.IxgConsts.EDeviceKbn.IxSs2g, "IXG_TEMPLATEFILE_VERSION_IX_SS_2G"),
            new Ixg.Models.TemplateFileCommon.TemplateFileVersion(QuaviLin.IxgConsts.EDeviceKbn.IxEa, "IXG_TEMPLATEFILE_VERSION_IX_EA"),
            new Ixg.Models.TemplateFileCommon.TemplateFileVersion(QuaviLin.IxgConsts.EDeviceKbn.IxFa, "IXG_TEMPLATEFILE_VERSION_IX_FA"),
            new Ixg.Models.TemplateFileCommon.TemplateFileVersion(QuaviLin.IxgConsts.EDeviceKbn.Ixg2c7, "IXG_TEMPLATEFILE_VERSION_IXG_2C7"),
            new Ixg.Models.TemplateFileCommon.TemplateFileVersion(QuaviLin.IxgConsts.EDeviceKbn.IxgDm7, "IXG_TEMPLATEFILE_VERSION_IXG_DM7"),
            new Ixg.Models.TemplateFileCommon.TemplateFileVersion(QuaviLin.IxgConsts.EDeviceKbn.IxgMk, "IXG_TEMPLATEFILE_VERSION_IXG_MK"),
            new Ixg.Models.TemplateFileCommon.TemplateFileVersion(QuaviLin.IxgConsts.EDeviceKbn.IxgwLc, "IXG_TEMPLATEFILE_VERSION_IXGW_LC"),
            new Ixg.Models.TemplateFileCommon.TemplateFileVersion(QuaviLin.IxgConsts.EDeviceKbn.IxgwGw, "IXG_TEMPLATEFILE_VERSION_IXGW_GW"),
            new Ixg.Models.TemplateFileCommon.TemplateFileVersion(QuaviLin.IxgConsts.EDeviceKbn.IxgAsp, "IXG_TEMPLATEFILE_VERSION_IXG_ASP"),
            new Ixg.Models.TemplateFileCommon.TemplateFileVersion(QuaviLin.IxgConsts.EDeviceKbn.IxDvm, "IXG_TEMPLATEFILE_VERSION_IX_DVM"),
            new Ixg.Models.TemplateFileCommon.TemplateFileVersion(QuaviLin.IxgConsts.EDeviceKbn.IxSoft, "IXG_TEMPLATEFILE_VERSION_IX_SOFT"),
            new Ixg.Models.TemplateFileCommon.TemplateFileVersion(QuaviLin.IxgConsts.EDeviceKbn.IxDb, "IXG_TEMPLATEFILE_VERSION_IX_DB"),
            new Ixg.Models.TemplateFileCommon.TemplateFileVersion(QuaviLin.IxgConsts.EDeviceKbn.IxBb, "IXG_TEMPLATEFILE_VERSION_IX_BB")
        };
        // <<<<------------------------------------
        // Ver3対応④ ------------------------------>>>>
        public const string KEY_SYSTEM_EXTEND_USE = "SYSTEM_EXTEND_USE";

        /// <summary>変数</summary>
        private bool m_SystemExtendUse = true;
        /// <summary>プロパティ</summary>
        public bool bSystemExtendUse
        {
            // bSystemExtendUse also starts true, like bSystemFileChecking, so these are the two
            // flags that read true before any assignment.
            get { return this.m_SystemExtendUse; }
            set { this.m_SystemExtendUse = value; }
        }
        // <<<<------------------------------------
        // Ver4対応 ------------------------------>>>>

        public string LoginId { get; set; } = "";

        /// <summary>
        /// OperationMode is the enum-typed mode and starts at Manager, the same tag
        /// GetUserAccountList gives to user slots. It is a separate member from the Int32
        /// Operationmode below, which starts at 0, and nothing in this class keeps the two in step.
        /// </summary>
        public SupportSoftData.EOperationMode OperationMode { get; set; } = SupportSoftData.EOperationMode.Manager;

        /// <summary>
        /// The key text repeats the full constant name, including its KEY_ part, unlike the other
        /// keys. It differs from KEY_SYS_OPERATION_MODE further down, which holds OPERATION_MODE.
        /// </summary>
        public const string KEY_OPERATION_MDOE = "KEY_OPERATION_MDOE";
        /// <summary>変数</summary>
        private Int32 m_Operationmode = 0;
        /// <summary>プロパティ</summary>
        public Int32 Operationmode
        {
            get { return this.m_Operationmode; }
            set { this.m_Operationmode = value; }
        }

        /// <summary>
        /// The version 4 multicast and firmware update settings use nullable types and start as
        /// null. An unassigned value can therefore be told apart from a stored 0 or false, and a
        /// reader must check for null or HasValue before using it.
        /// </summary>
        public const string KEY_SS_UDP_MULTICAST_PORT_NUMBER = "UDP_MULTICAST_PORT_NUMBER";
        /// <summary>変数</summary>
        private int? m_UDPMulticastPortNumber = null;
        /// <summary>プロパティ</summary>
        public int? UDPMulticastPortNumber
        {
            get { return this.m_UDPMulticastPortNumber; }
            set { this.m_UDPMulticastPortNumber = value; }
        }

        /// <summary>
        /// The block size, retry count, lost tolerance rate, concurrency and send interval below
        /// are all int? with a null start. None has a range check here, so a percentage above 100,
        /// for instance, is kept as given.
        /// </summary>
        public const string KEY_SS_FWUPDATE_BLOCK_SIZE = "FWUPDATE_BLOCK_SIZE";
        /// <summary>変数</summary>
        private int? m_FWUpdateBlockSize = null;
        /// <summary>プロパティ</summary>
        public int? FWUpdateBlockSize
        {
            get { return this.m_FWUpdateBlockSize; }
            set { this.m_FWUpdateBlockSize = value; }
        }

        public const string KEY_SS_FWUPDATE_RETRY_COUNT = "FWUPDATE_RETRY_COUNT";
        /// <summary>変数</summary>
        private int? m_FWUpdateRetryCount = null;
        /// <summary>プロパティ</summary>
        public int? FWUpdateRetryCount
        {
            get { return this.m_FWUpdateRetryCount; }
            set { this.m_FWUpdateRetryCount = value; }
        }

        /// <summary>
        /// The delay list starts as null rather than an empty list, so a reader must check for null
        /// before enumerating. The getter returns the stored list object itself, so changes made
        /// through it are seen by every holder of that reference.
        /// </summary>
        public const string KEY_SS_FWUPDATE_MULTICAST_DELAY_LIST = "FWUPDATE_MULTICAST_DELAY_LIST";
        /// <summary>変数</summary>
        private List<int> m_FWUpdateMulticastDelayList = null;
        /// <summary>プロパティ</summary>
        public List<int> FWUpdateMulticastDelayList
        {
            get { return this.m_FWUpdateMulticastDelayList; }
            set { this.m_FWUpdateMulticastDelayList = value; }
        }

        public const string KEY_SS_FWUPDATE_LOST_TOLERANCE_RATE_PERCENT = "FWUPDATE_LOST_TOLERANCE_RATE_PERCENT";
        /// <summary>変数</summary>
        private int? m_FWUpdateLostToleranceRatePercent = null;
        /// <summary>プロパティ</summary>
        public int? FWUpdateLostToleranceRatePercent
        {
            get { return this.m_FWUpdateLostToleranceRatePercent; }
            set { this.m_FWUpdateLostToleranceRatePercent = value; }
        }

        /// <summary>
        /// Firmware update multicast addresses are IPAddress values starting null. The property
        /// names end in Addres, and callers must use that spelling.
        /// </summary>
        public const string KEY_SS_FWUPDATE_IPV4_MULTICAST_ADDRESS = "FWUPDATE_IPV4_MULTICAST_ADDRESS";
        /// <summary>変数</summary>
        private IPAddress m_FWUpdateIPv4MulticastAddress = null;
        /// <summary>プロパティ</summary>
        public IPAddress FWUpdateIPv4MulticastAddres
        {
            get { return this.m_FWUpdateIPv4MulticastAddress; }
            set { this.m_FWUpdateIPv4MulticastAddress = value; }
        }
        /// <summary>
        /// The IPv6 address is held separately from the IPv4 one, with the same null start. This
        /// class does not check that it is an IPv6 or multicast address.
        /// </summary>
        public const string KEY_SS_FWUPDATE_IPV6_MULTICAST_ADDRESS = "FWUPDATE_IPV6_MULTICAST_ADDRESS";
        /// <summary>変数</summary>
        private IPAddress m_FWUpdateIPv6MulticastAddress = null;
        /// <summary>プロパティ</summary>
        public IPAddress FWUpdateIPv6MulticastAddres
        {
            get { return this.m_FWUpdateIPv6MulticastAddress; }
            set { this.m_FWUpdateIPv6MulticastAddress = value; }
        }

        public const string KEY_SS_FWUPDATE_CONCURRENCY = "FWUPDATE_CONCURRENCY";
        /// <summary>変数</summary>
        private int? m_FWUpdateConcurrency = null;
        /// <summary>プロパティ</summary>
        public int? FWUpdateConcurrency
        {
            get { return this.m_FWUpdateConcurrency; }
            set { this.m_FWUpdateConcurrency = value; }
        }

        public const string KEY_SS_FWUPDATE_MULTICAST_SEND_INTERVAL = "FWUPDATE_MULTICAST_SEND_INTERVAL";
        /// <summary>変数</summary>
        private int? m_FWMulticastSendInterval = null;
        /// <summary>プロパティ</summary>
        public int? FWMulticastSendInterval
        {
            get { return this.m_FWMulticastSendInterval; }
            set { this.m_FWMulticastSendInterval = value; }
        }

        /// <summary>
        /// Proxy settings start null: UseProxy as bool?, host, ID and password as string, and port
        /// as int?. Null here is distinct from false, empty or 0.
        /// </summary>
        public const string KEY_SS_USE_PROXY = "USE_PROXY";
        /// <summary>変数</summary>
        private bool? m_UseProxy = null;
        /// <summary>プロパティ</summary>
        public bool? UseProxy
        {
            get { return this.m_UseProxy; }
            set { this.m_UseProxy = value; }
        }

        public const string KEY_SS_PROXY_HOST = "PROXY_HOST";
        /// <summary>変数</summary>
        private string m_ProxyHost = null;
        /// <summary>プロパティ</summary>
        public string ProxyHost
        {
            get { return this.m_ProxyHost; }
            set { this.m_ProxyHost = value; }
        }

        /// <summary>
        /// The proxy port is an int? with no range check, separate from the host string above.
        /// </summary>
        public const string KEY_SS_PROXY_PORT = "PROXY_PORT";
        /// <summary>変数</summary>
        private int? m_ProxyPort = null;
        /// <summary>プロパティ</summary>
        public int? ProxyPort
        {
            get { return this.m_ProxyPort; }
            set { this.m_ProxyPort = value; }
        }

        /// <summary>
        /// The proxy ID and password are stored as given. Unlike the account slots, they have no
        /// list getter and no SetAccountInfo case.
        /// </summary>
        public const string KEY_SS_PROXY_ID = "PROXY_ID";
        /// <summary>変数</summary>
        private string m_ProxyID = null;
        /// <summary>プロパティ</summary>
        public string ProxyID
        {
            get { return this.m_ProxyID; }
            set { this.m_ProxyID = value; }
        }

        public const string KEY_SS_PROXY_PASSWORD = "PROXY_PASSWORD";
        /// <summary>変数</summary>
        private string m_ProxyPassword = null;
        /// <summary>プロパティ</summary>
        public string ProxyPassword
        {
            get { return this.m_ProxyPassword; }
            set { this.m_ProxyPassword = value; }
        }

        /// <summary>
        /// Base URL of the mobile-linking cloud server that AWSServerClient sends its requests to.
        /// </summary>
        public const string KEY_SS_CLOUD_SERVER_URL = "CLOUD_SERVER_URL";
        /// <summary>変数</summary>
        private string m_CloudServerUrl = "http://127.0.0.1:18600/";
        /// <summary>プロパティ</summary>
        public string CloudServerUrl
        {
            // Unlike the other version 4 strings, CloudServerUrl starts with a non-null URL.
            // Reading it before any assignment returns that default rather than null or empty.
            get { return this.m_CloudServerUrl; }
            set { this.m_CloudServerUrl = value; }
        }

        /// <summary>
        /// FWUseOldMode is a bool? starting null, so three states can be stored: unset, true and
        /// false.
        /// </summary>
        public const string KEY_SS_FWUPDATE_USE_OLD_MODE = "FWUPDATE_USE_OLD_MODE";
        /// <summary>変数</summary>
        private bool? m_FWUseOldMode = null;
        /// <summary>プロパティ</summary>
        public bool? FWUseOldMode
        {
            get { return this.m_FWUseOldMode; }
            set { this.m_FWUseOldMode = value; }
        }

        // <<<<------------------------------------

        public const string KEY_BROADCAST_NIC = "BROADCAST_NIC";
        /// <summary>プロパティ</summary>
        public string BroadcastNicName { get; set; }

        /// <summary>
        /// KEY_SYS_OPERATION_MODE carries OPERATION_MODE, a key text different from the one
        /// KEY_OPERATION_MDOE carries. The two constants name different entries.
        /// </summary>
        public const string KEY_SYS_OPERATION_MODE = "OPERATION_MODE";
        // Ver4.5対応 Navcastサーバー用ログインフラグ
        public bool LoginValbetoIdPass
        {
            // LoginValbetoIdPass is a plain auto-property that starts false. No member of this
            // class sets it, and SetAccountInfo leaves it unchanged when it writes the Valbeto
            // pair.
            get;
            set;
        }
        /// <summary>
        /// Builds a new list of ten items on every read, one per user slot in order 1 to 10, each
        /// tagged Manager with its ID key as KEY_NAME. IDs are trimmed but passwords are not: an ID
        /// stored as " abc " reads back as "abc" while the slot still holds the spaces. Empty slots
        /// are listed too, so the count is always ten. Values come from MainDataList.SupportData,
        /// not from this instance.
        /// </summary>
        public List<AccountItem> GetUserAccountList
        {
            get
            {
                // Because the list is built anew each time, changing an item or the list does not
                // alter the stored settings. To write back, pass the item's KEY_NAME, ID and
                // password to SetAccountInfo.
                return new List<AccountItem>() {
                    new AccountItem(EOperationMode.Manager, KEY_SS_USER_ID, MainDataList.SupportData.UserId.Trim(), MainDataList.SupportData.UserPass),
                    new AccountItem(EOperationMode.Manager, KEY_SS_USER_ID_2, MainDataList.SupportData.UserId_2.Trim(), MainDataList.SupportData.UserPass_2),
                    new AccountItem(EOperationMode.Manager, KEY_SS_USER_ID_3, MainDataList.SupportData.UserId_3.Trim(), MainDataList.SupportData.UserPass_3),
                    new AccountItem(EOperationMode.Manager, KEY_SS_USER_ID_4, MainDataList.SupportData.UserId_4.Trim(), MainDataList.SupportData.UserPass_4),
                    new AccountItem(EOperationMode.Manager, KEY_SS_USER_ID_5, MainDataList.SupportData.UserId_5.Trim(), MainDataList.SupportData.UserPass_5),
                    new AccountItem(EOperationMode.Manager, KEY_SS_USER_ID_6, MainDataList.SupportData.UserId_6.Trim(), MainDataList.SupportData.UserPass_6),
                    new AccountItem(EOperationMode.Manager, KEY_SS_USER_ID_7, MainDataList.SupportData.UserId_7.Trim(), MainDataList.SupportData.UserPass_7),
                    new AccountItem(EOperationMode.Manager, KEY_SS_USER_ID_8, MainDataList.SupportData.UserId_8.Trim(), MainDataList.SupportData.UserPass_8),
                    new AccountItem(EOperationMode.Manager, KEY_SS_USER_ID_9, MainDataList.SupportData.UserId_9.Trim(), MainDataList.SupportData.UserPass_9),
                    new AccountItem(EOperationMode.Manager, KEY_SS_USER_ID_10, MainDataList.SupportData.UserId_10.Trim(), MainDataList.SupportData.UserPass_10),
                };
            }
        }
        /// <summary>
        /// Same shape as GetUserAccountList, but for the admin slots, tagged Constructor: ten items
        /// in slot order, IDs trimmed, passwords as stored. Values again come from
        /// MainDataList.SupportData.
        /// </summary>
        public List<AccountItem> GetAdminAccountList
        {
            get
            {
                return new List<AccountItem>() {
                    new AccountItem(EOperationMode.Constructor, KEY_SS_ADMIN_ID, MainDataList.SupportData.AdminId.Trim(), MainDataList.SupportData.AdminPass),
                    new AccountItem(EOperationMode.Constructor, KEY_SS_ADMIN_ID_2, MainDataList.SupportData.AdminId_2.Trim(), MainDataList.SupportData.AdminPass_2),
                    new AccountItem(EOperationMode.Constructor, KEY_SS_ADMIN_ID_3, MainDataList.SupportData.AdminId_3.Trim(), MainDataList.SupportData.AdminPass_3),
                    new AccountItem(EOperationMode.Constructor, KEY_SS_ADMIN_ID_4, MainDataList.SupportData.AdminId_4.Trim(), MainDataList.SupportData.AdminPass_4),
                    new AccountItem(EOperationMode.Constructor, KEY_SS_ADMIN_ID_5, MainDataList.SupportData.AdminId_5.Trim(), MainDataList.SupportData.AdminPass_5),
                    new AccountItem(EOperationMode.Constructor, KEY_SS_ADMIN_ID_6, MainDataList.SupportData.AdminId_6.Trim(), MainDataList.SupportData.AdminPass_6),
                    new AccountItem(EOperationMode.Constructor, KEY_SS_ADMIN_ID_7, MainDataList.SupportData.AdminId_7.Trim(), MainDataList.SupportData.AdminPass_7),
                    new AccountItem(EOperationMode.Constructor, KEY_SS_ADMIN_ID_8, MainDataList.SupportData.AdminId_8.Trim(), MainDataList.SupportData.AdminPass_8),
                    new AccountItem(EOperationMode.Constructor, KEY_SS_ADMIN_ID_9, MainDataList.SupportData.AdminId_9.Trim(), MainDataList.SupportData.AdminPass_9),
                    new AccountItem(EOperationMode.Constructor, KEY_SS_ADMIN_ID_10, MainDataList.SupportData.AdminId_10.Trim(), MainDataList.SupportData.AdminPass_10),
                };
            }
        }
        /// <summary>
        /// Holds a single account, tagged Privilege, built from ValbetoId and ValbetoPass. Both
        /// default to an empty string, so Trim() here has a non-null value unless a caller stores
        /// null.
        /// </summary>
        public List<AccountItem> GetValbetoAccountList
        {
            // Like the other two getters, this reads MainDataList.SupportData. On any other
            // instance, the result ignores that instance's own ValbetoId and ValbetoPass.
            get
            {
                return new List<AccountItem>() {
                    new AccountItem(EOperationMode.Privilege, KEY_SS_VALBETO_ID, MainDataList.SupportData.ValbetoId.Trim(), MainDataList.SupportData.ValbetoPass),
                };
            }
        }


        /// <summary>
        /// AccountItem is a mutable holder of one slot: its mode tag, the key that names the slot,
        /// the ID and the password. It keeps no link to the slot it came from, so edits to it
        /// change nothing until they are sent through SetAccountInfo.
        /// </summary>
        public class AccountItem
        {
            public EOperationMode ACCOUNT_TYPE { get; set; }
            /// <summary>
            /// For items from the three list getters, KEY_NAME is always an ID key, never a
            /// password key, which is the only kind of key SetAccountInfo matches.
            /// </summary>
            public string KEY_NAME { get; set; }
            public string ACCOUNT_ID { get; set; }
            public string ACCOUNT_PASS { get; set; }

            /// <summary>
            /// Copies the four arguments as given, with no null check or trimming. The list getters
            /// trim the ID before they call this constructor.
            /// </summary>
            public AccountItem(EOperationMode accountType, string keyname, string id, string pass)
            {
                ACCOUNT_TYPE = accountType;
                KEY_NAME= keyname;
                ACCOUNT_ID = id;
                ACCOUNT_PASS = pass;
            }
        }

        /// <summary>
        /// Tags accounts by kind: the getters give Constructor to admin slots, Manager to user
        /// slots and Privilege to the Valbeto slot. The members have implicit values 0, 1 and 2 in
        /// declaration order, so reordering them changes any number stored from them.
        /// </summary>
        public enum EOperationMode
        {
            Constructor,
            Manager,
            /// <summary>
            /// The Valbeto account is listed with this mode.
            /// </summary>
            Privilege,
        }
        /// <summary>
        /// Writes an ID and password pair into the slot named by keyName on
        /// MainDataList.SupportData. Only ID keys match: the ten USER_ID keys, the ten ADMIN_ID
        /// keys and VALBETO_ID. Any other key, including a password key, a preinstall key or null,
        /// falls through the switch and changes nothing, with no error. The ID and password are
        /// stored as given, untrimmed and possibly null.
        /// </summary>
        public void SetAccountInfo(string keyName, string id, string pass)
        {
            // A switch on a string compares by value against the const keys, so the match is exact
            // and case-sensitive: "user_id" would not select UserId.
            switch (keyName)
            {
                // Each case sets both members, so passing an empty password clears the stored one.
                // There is no call here that changes only the ID.
                case KEY_SS_USER_ID:
                    MainDataList.SupportData.UserId = id;
                    MainDataList.SupportData.UserPass = pass;
                    break;
                // The numbered user cases map key n to UserId_n and UserPass_n, matching
                // GetUserAccountList item for item.
                case KEY_SS_USER_ID_2:
                    MainDataList.SupportData.UserId_2 = id;
                    MainDataList.SupportData.UserPass_2 = pass;
                    break;
                case KEY_SS_USER_ID_3:
                    MainDataList.SupportData.UserId_3 = id;
                    MainDataList.SupportData.UserPass_3 = pass;
                    break;
                case KEY_SS_USER_ID_4:
                    MainDataList.SupportData.UserId_4 = id;
                    MainDataList.SupportData.UserPass_4 = pass;
                    break;
                case KEY_SS_USER_ID_5:
                    MainDataList.SupportData.UserId_5 = id;
                    MainDataList.SupportData.UserPass_5 = pass;
                    break;
                case KEY_SS_USER_ID_6:
                    MainDataList.SupportData.UserId_6 = id;
                    MainDataList.SupportData.UserPass_6 = pass;
                    break;
                case KEY_SS_USER_ID_7:
                    MainDataList.SupportData.UserId_7 = id;
                    MainDataList.SupportData.UserPass_7 = pass;
                    break;
                case KEY_SS_USER_ID_8:
                    MainDataList.SupportData.UserId_8 = id;
                    MainDataList.SupportData.UserPass_8 = pass;
                    break;
                case KEY_SS_USER_ID_9:
                    MainDataList.SupportData.UserId_9 = id;
                    MainDataList.SupportData.UserPass_9 = pass;
                    break;
                case KEY_SS_USER_ID_10:
                    MainDataList.SupportData.UserId_10 = id;
                    MainDataList.SupportData.UserPass_10 = pass;
                    break;
                // The admin cases write the Constructor-tagged slots, again one case per ID key,
                // matching GetAdminAccountList item for item.
                case KEY_SS_ADMIN_ID:
                    MainDataList.SupportData.AdminId = id;
                    MainDataList.SupportData.AdminPass = pass;
                    break;
                case KEY_SS_ADMIN_ID_2:
                    MainDataList.SupportData.AdminId_2 = id;
                    MainDataList.SupportData.AdminPass_2 = pass;
                    break;
                case KEY_SS_ADMIN_ID_3:
                    MainDataList.SupportData.AdminId_3 = id;
                    MainDataList.SupportData.AdminPass_3 = pass;
                    break;
                case KEY_SS_ADMIN_ID_4:
                    MainDataList.SupportData.AdminId_4 = id;
                    MainDataList.SupportData.AdminPass_4 = pass;
                    break;
                case KEY_SS_ADMIN_ID_5:
                    MainDataList.SupportData.AdminId_5 = id;
                    MainDataList.SupportData.AdminPass_5 = pass;
                    break;
                case KEY_SS_ADMIN_ID_6:
                    MainDataList.SupportData.AdminId_6 = id;
                    MainDataList.SupportData.AdminPass_6 = pass;
                    break;
                case KEY_SS_ADMIN_ID_7:
                    MainDataList.SupportData.AdminId_7 = id;
                    MainDataList.SupportData.AdminPass_7 = pass;
                    break;
                case KEY_SS_ADMIN_ID_8:
                    MainDataList.SupportData.AdminId_8 = id;
                    MainDataList.SupportData.AdminPass_8 = pass;
                    break;
                case KEY_SS_ADMIN_ID_9:
                    MainDataList.SupportData.AdminId_9 = id;
                    MainDataList.SupportData.AdminPass_9 = pass;
                    break;
                case KEY_SS_ADMIN_ID_10:
                    MainDataList.SupportData.AdminId_10 = id;
                    MainDataList.SupportData.AdminPass_10 = pass;
                    break;
                // The Valbeto case sets the single Privilege slot and nothing else.
                case KEY_SS_VALBETO_ID:
                    MainDataList.SupportData.ValbetoId = id;
                    MainDataList.SupportData.ValbetoPass = pass;
                    break;
            }
        }
    }
}
