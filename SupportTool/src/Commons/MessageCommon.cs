/*
 * Central store of user-facing message texts. FixedMessageDic supplies two messages per language
 * for use when no language file can be read. Its keys are each language's enum number written as
 * decimal text, so a lookup must convert the number to a string in the same way. Every other
 * property is a static, settable string that starts empty and is shared by the whole process, and
 * the text shown is whatever was last assigned.
 */
using System.Collections.Generic;
using QuaviLin;

namespace SupportTool.Commons
{
    /// <summary>
    /// メッセージ共通クラス（文言は LanguageCommon が CONFIG 文言ファイルから設定）
    /// </summary>
    public static class MessageCommon
    {
        /// <summary>
        /// 言語ファイルなしで使う固定メッセージ
        /// </summary>
        public class FixedMessage
        {
            /// <summary>
            /// Set only through the constructor, so a FixedMessage cannot change once it is built.
            /// </summary>
            public string BrokenSystemFiles { get; }
            public string AlreadyRunning { get; }

            /// <summary>
            /// Arguments are stored as given and in this order: the broken-files text first, then
            /// the already-running text.
            /// </summary>
            public FixedMessage(string brokenSystemFiles, string alreadyRunning)
            {
                BrokenSystemFiles = brokenSystemFiles;
                AlreadyRunning = alreadyRunning;
            }
        }

        /// <summary>
        /// 言語番号（IxgConsts.ELanguage の数値）→固定メッセージ
        /// </summary>
        public static IReadOnlyDictionary<string, FixedMessage> FixedMessageDic { get; } = new Dictionary<string, FixedMessage>
        {
            { ((int)IxgConsts.ELanguage.Japanese).ToString(), new FixedMessage("システムファイルが見つからないか壊れています。再インストールしてください。", "既に起動しています。") },
            { ((int)IxgConsts.ELanguage.English).ToString(), new FixedMessage("The system files are missing or broken. Please reinstall the application.", "The application is already running.") },
            { ((int)IxgConsts.ELanguage.French).ToString(), new FixedMessage("Les fichiers système sont manquants ou endommagés. Veuillez réinstaller l'application.", "L'application est déjà en cours d'exécution.") },
            { ((int)IxgConsts.ELanguage.Spanish).ToString(), new FixedMessage("Faltan archivos del sistema o están dañados. Vuelva a instalar la aplicación.", "La aplicación ya se está ejecutando.") },
            { ((int)IxgConsts.ELanguage.Dutch).ToString(), new FixedMessage("De systeembestanden ontbreken of zijn beschadigd. Installeer de toepassing opnieuw.", "De toepassing is al actief.") },
            { ((int)IxgConsts.ELanguage.German).ToString(), new FixedMessage("Die Systemdateien fehlen oder sind beschädigt. Bitte installieren Sie die Anwendung neu.", "Die Anwendung wird bereits ausgeführt.") },
            { ((int)IxgConsts.ELanguage.Italian).ToString(), new FixedMessage("I file di sistema mancano o sono danneggiati. Reinstallare l'applicazione.", "L'applicazione è già in esecuzione.") },
            { ((int)IxgConsts.ELanguage.Norwegian).ToString(), new FixedMessage("Systemfilene mangler eller er skadet. Installer programmet på nytt.", "Programmet kjører allerede.") },
            { ((int)IxgConsts.ELanguage.Finnish).ToString(), new FixedMessage("Järjestelmätiedostot puuttuvat tai ovat vioittuneet. Asenna sovellus uudelleen.", "Sovellus on jo käynnissä.") },
        };

        /// <summary>
        /// Reading any of these before it is assigned returns an empty string, not null, so a
        /// missing text shows as a blank message instead of throwing.
        /// </summary>
        public static string MsgWarOverlapIpAddress { get; set; } = "";
        public static string MsgWarOverlapName { get; set; } = "";
        public static string MsgWarOverlapTerNumber { get; set; } = "";
        public static string MsgCompUpdate { get; set; } = "";
        public static string MsgErrUpdate { get; set; } = "";
        public static string MsgExec { get; set; } = "";
        public static string MsgErrNotConfigFiles { get; set; } = "";
        public static string MsgErrNotSettingFile { get; set; } = "";
        public static string MsgErrWriteSettingFile { get; set; } = "";
        public static string MsgErrFileSystemCheck { get; set; } = "";
        public static string MsgErrFileSystemCheckOutput { get; set; } = "";
        public static string MsgErrCapacity { get; set; } = "";
        public static string MsgWarInvalidExtention { get; set; } = "";
        public static string MsgWarSystemIsBusy { get; set; } = "";
        public static string MsgErrFileNotFound { get; set; } = "";
        public static string MsgWarFolderNotSelect { get; set; } = "";
        public static string MsgComCompFileoutput { get; set; } = "";
        public static string MsgComWarColsNotfound { get; set; } = "";
        public static string MsgComWarIpAddressUnregist { get; set; } = "";
        /// <summary>
        /// This is a separate property from the single form above it, so each must be assigned on
        /// its own.
        /// </summary>
        public static string MsgComWarIpAddressUnregistMulti { get; set; } = "";
        public static string MsgComWarFileLengthOver { get; set; } = "";
        public static string MsgComWarTerminalNotFound { get; set; } = "";
        public static string MsgSaving { get; set; } = "";
        public static string MsgComReading { get; set; } = "";
        public static string MsgComDataMake { get; set; } = "";
        public static string MsgComDataRead { get; set; } = "";
        public static string MsgComDataWrite { get; set; } = "";
        public static string MsgComCopy { get; set; } = "";
        public static string MsgComWarPrevNotFound { get; set; } = "";
        public static string MsgComWarNextNotFound { get; set; } = "";
        public static string MsgComWarTermNotFound { get; set; } = "";
        public static string MsgComWarCameraNotFound { get; set; } = "";
        public static string MsgComWarTermNotPermit { get; set; } = "";
        public static string MsgComWarKeyLengthOver { get; set; } = "";
        public static string MsgComRegisteredSchedule { get; set; } = "";
        public static string MsgComWarNotEntrySameTerm { get; set; } = "";
        public static string MsgComCompCancel { get; set; } = "";
        public static string MsgComTransResultOk { get; set; } = "";
        public static string MsgComTransResultNg { get; set; } = "";
        public static string MsgComNotRegistered { get; set; } = "";
        public static string MsgComNotRegisteredInputNo { get; set; } = "";
        public static string MsgComNotRegisteredRelationItem { get; set; } = "";
        public static string MsgComErrTermExist { get; set; } = "";
        public static string MsgComWarSipPrimaryAddressUnregist { get; set; } = "";
        public static string MsgComErrSipPrimaryAddressUnregist { get; set; } = "";
        public static string MsgComErrSipSecondaryAddressUnregist { get; set; } = "";
        public static string MsgComErrNotUpdate { get; set; } = "";
        public static string MsgComErrNoSchedule { get; set; } = "";
        public static string MsgComErrRange { get; set; } = "";
        public static string MsgComWarNewlineMax { get; set; } = "";
        public static string MsgComWarInputErr { get; set; } = "";
        public static string MsgComWarOnlyOneContactSetting { get; set; } = "";
        public static string MsgComWarNotRelatedSetting { get; set; } = "";
        public static string MsgComErrSeparatorData { get; set; } = "";
        public static string MsgComErrWithAmpersand { get; set; } = "";
        public static string MsgComErrNewlineConvertCode { get; set; } = "";
        public static string MsgComWarMultiCopy { get; set; } = "";
        public static string MsgWarLoginIDNotInput { get; set; } = "";
        public static string MsgWarLoginPWNotInput { get; set; } = "";
        public static string MsgWarLoginIDorPW { get; set; } = "";
        public static string MsgAddKindNotSelect { get; set; } = "";
        public static string MsgAddInvalidTerminalCnt { get; set; } = "";
        public static string MsgCompAddTerm { get; set; } = "";
        public static string MsgWarDelTermNotSelect { get; set; } = "";
        public static string MsgWarDelTermAllSelect { get; set; } = "";
        public static string MsgConfDelTerm { get; set; } = "";
        public static string MsgCompDelTerm { get; set; } = "";
        public static string MsgErrDelTermFalse { get; set; } = "";
        public static string MsgNowDelTerm { get; set; } = "";
        public static string MsgWarLocationOverlap { get; set; } = "";
        public static string MsgWarLocationInput { get; set; } = "";
        public static string MsgCompLocation { get; set; } = "";
        public static string MsgWarSetTimeBefore { get; set; } = "";
        public static string MsgWarSetTimeNoTerm { get; set; } = "";
        public static string MsgCompSetTime { get; set; } = "";
        public static string MsgWarSetTimeFormat { get; set; } = "";
        public static string MsgWarIPAutoNoInputIP { get; set; } = "";
        public static string MsgWarIPAutoNoInputSubnet { get; set; } = "";
        public static string MsgWarIPAutoInputIPErr { get; set; } = "";
        public static string MsgWarIPAutoInputSubnetErr { get; set; } = "";
        public static string MsgWarIPAutoNoAlloc { get; set; } = "";
        /// <summary>
        /// The Ipv4 and Ipv6 variants are independent properties; setting one leaves the other as
        /// it was.
        /// </summary>
        public static string MsgWarIPAutoNoAllocIpv4 { get; set; } = "";
        public static string MsgWarIPAutoNoAllocIpv6 { get; set; } = "";
        public static string MsgWarIPAutoNotSelect { get; set; } = "";
        public static string MsgWarIPAutoNoAllocTermIpv4 { get; set; } = "";
        public static string MsgWarIPAutoNoAllocTermIpv6 { get; set; } = "";
        public static string MsgConfIPAuto { get; set; } = "";
        public static string MsgWarIPDuplicate { get; set; } = "";
        public static string MsgWarNWCamNotSelect { get; set; } = "";
        public static string MsgConfNWCamDelete { get; set; } = "";
        public static string MsgWarNWCamInputErr { get; set; } = "";
        public static string MsgWarNwCamRegNoInput { get; set; } = "";
        public static string MsgWarNWCamRegNotSelectNWCam { get; set; } = "";
        public static string MsgWarNWCamRegNotSelectImage { get; set; } = "";
        public static string MsgWarNWCamRegNoImageForm { get; set; } = "";
        public static string MsgWarNWCamRegOver { get; set; } = "";
        public static string MsgWarNwCamRegNoCam { get; set; } = "";
        public static string MsgWarNwCamRegNoTerm { get; set; } = "";
        public static string MsgWarGroupMaxCnt { get; set; } = "";
        public static string MsgWarGroupNotGroupNum { get; set; } = "";
        public static string MsgWarGroupOverlapGroupNum { get; set; } = "";
        public static string MsgWarGroupNoTerm { get; set; } = "";
        public static string MsgWarGroupIpMaxCnt { get; set; } = "";
        public static string MsgWarGroupUnicastMaxCnt { get; set; } = "";
        public static string MsgWarLocGroupOverSelect { get; set; } = "";
        public static string MsgWarLocGroupNotSelectGroup { get; set; } = "";
        public static string MsgWarLocGroupNoSpace { get; set; } = "";
        public static string MsgWarUserSoundNotFile { get; set; } = "";
        public static string MsgWarUserSoundNotRegist { get; set; } = "";
        public static string MsgWarUserSoundFormatNg { get; set; } = "";
        public static string MsgWarCallGroupMaxCnt { get; set; } = "";
        public static string MsgWarCallIpMaxCnt { get; set; } = "";
        public static string MsgWarRevolLightMaxCnt { get; set; } = "";
        public static string MsgWarAllPageOverSelect { get; set; } = "";
        public static string MsgWarAllPageOverTermselect { get; set; } = "";
        public static string MsgWarSIFCommDuplication { get; set; } = "";
        public static string MsgWarTransferNumOver { get; set; } = "";
        public static string MsgWarTransferReNumOver { get; set; } = "";
        public static string MsgWarSelectTerNotSelect { get; set; } = "";
        public static string MsgWarSelectTerOverSelect { get; set; } = "";
        public static string MsgWarSelectTerNotIpMultiple { get; set; } = "";
        public static string MsgWarningSelectGroupNotSelect { get; set; } = "";
        public static string MsgWarNWCamEventNotSelectNWCam { get; set; } = "";
        public static string MsgWarNWCamEventNotSelectEvent { get; set; } = "";
        public static string MsgWarNWCamEventMaxCnt { get; set; } = "";
        public static string MsgWarNWCamEventNotEvent { get; set; } = "";
        public static string MsgWarNwCamEventAlready { get; set; } = "";
        public static string MsgWarFWVerUpNotSelect { get; set; } = "";
        public static string MsgWarFWVerUpNotExist { get; set; } = "";
        public static string MsgErrFWVerUpErrFileIX_MV { get; set; } = "";
        public static string MsgConfFWVerUp { get; set; } = "";
        public static string MsgCompFWVerUp { get; set; } = "";
        public static string MsgCompErrFWVerUp { get; set; } = "";
        public static string MsgWarDownloadNotSelect { get; set; } = "";
        public static string MsgConfDownload { get; set; } = "";
        public static string MsgCompDownload { get; set; } = "";
        public static string MsgCompErrDownload { get; set; } = "";
        public static string MsgCompDownloadSystemExtend { get; set; } = "";
        public static string MsgNewSystemCreate { get; set; } = "";
        public static string MsgErrNewSysDevice { get; set; } = "";
        public static string MsgErrNewSysCnt { get; set; } = "";
        public static string MsgErrNewSysOverlap { get; set; } = "";
        public static string MsgErrNewSysNameNoGood { get; set; } = "";
        public static string MsgErrNewSysNotNewIX { get; set; } = "";
        public static string MsgErrNewSysTermmaxCnt { get; set; } = "";
        public static string MsgConfNewSysFinCle { get; set; } = "";
        public static string MsgErrNewSysSystemIDNoGood { get; set; } = "";
        public static string MsgErrNewSysSystemPassNoGood { get; set; } = "";
        public static string MsgErrSelectNotExists { get; set; } = "";
        public static string MsgExecSelectSystemLoad { get; set; } = "";
        public static string MsgErrSelectSystem { get; set; } = "";
        public static string MsgConfSystemDelete { get; set; } = "";
        public static string MsgExecSystemDelete { get; set; } = "";
        public static string MsgCompSystemDelete { get; set; } = "";
        public static string MsgWarUploadNotSelect { get; set; } = "";
        public static string MsgConfUpload { get; set; } = "";
        public static string MsgCompUpload { get; set; } = "";
        public static string MsgCompErrUpload { get; set; } = "";
        public static string MsgWarUploadIdPasswordVulnerability { get; set; } = "";
        public static string MsgWarFileLoadNotExistTerm { get; set; } = "";
        public static string MsgWarFileLoadNotExistFile { get; set; } = "";
        public static string MsgErrFileLoadErrFile { get; set; } = "";
        public static string MsgErrFileLoadNotConsistency { get; set; } = "";
        public static string MsgConfFileLoad { get; set; } = "";
        public static string MsgErrFileLoadFaile { get; set; } = "";
        public static string MsgWarFileLoadSame { get; set; } = "";
        public static string MsgErrFileLoadSystemExtend { get; set; } = "";
        public static string MsgWarAppSettingNoInputID { get; set; } = "";
        public static string MsgWarAppSettingNoInputPW { get; set; } = "";
        public static string MsgWarAppSettingNoInputSysName { get; set; } = "";
        public static string MsgWarAppSettingLenOverSysName { get; set; } = "";
        public static string MsgWarAppSettingLenOverComp { get; set; } = "";
        public static string MsgWarAppSettingLenOverData { get; set; } = "";
        public static string MsgWarAppSettingLenOverCall { get; set; } = "";
        public static string MsgWarAssocNotSelectFile { get; set; } = "";
        public static string MsgWarAssocNoInputMAC { get; set; } = "";
        public static string MsgWarAssocNotSelectTermExec { get; set; } = "";
        public static string MsgWarAssocNotSelectTermCancel { get; set; } = "";
        public static string MsgWarAssocNotSelectTermRetry { get; set; } = "";
        public static string MsgWarAssocRetryFailOnly { get; set; } = "";
        public static string MsgWarAssocNotFoundTerm { get; set; } = "";
        public static string MsgWarAssocOverlapMAC { get; set; } = "";
        public static string MsgErrAssocFail { get; set; } = "";
        public static string MsgConfAssocExec { get; set; } = "";
        public static string MsgConfAssocCancel { get; set; } = "";
        public static string MsgCompAssocCancel { get; set; } = "";
        public static string MsgConfAssocRetry { get; set; } = "";
        public static string MsgWarAssocInputMacErr { get; set; } = "";
        public static string MsgWarAssocDiffKind { get; set; } = "";
        public static string MsgWarAssocCantMac { get; set; } = "";
        public static string MsgWarAssocNotExistTerm { get; set; } = "";
        public static string MsgWarNotSameCountOfModel { get; set; } = "";
        public static string MsgWarAssocNotFinished { get; set; } = "";
        public static string MsgWarExchangeNotSelectTerm { get; set; } = "";
        public static string MsgWarExchangeNotSelectFindTerm { get; set; } = "";
        public static string MsgErrExchangeFail { get; set; } = "";
        public static string MsgConfExchange { get; set; } = "";
        public static string MsgCompExchange { get; set; } = "";
        public static string MsgWarExchangeDiffKind { get; set; } = "";
        public static string MsgWarListUpdate { get; set; } = "";
        public static string MsgWarListUpdate_Relation { get; set; } = "";
        public static string MsgWarTerminalNumberReplace { get; set; } = "";
        public static string MsgWarTermUpdate { get; set; } = "";
        public static string MsgWarTermCopyExist { get; set; } = "";
        public static string MsgWarTermSIFUploadFileExist { get; set; } = "";
        public static string MsgConfTermSIFUpload { get; set; } = "";
        public static string MsgCompTermSIFUpload { get; set; } = "";
        public static string MsgErrTermSIFUploadFail { get; set; } = "";
        public static string MsgConfTermSIFDownload { get; set; } = "";
        public static string MsgCompTermSIFDownload { get; set; } = "";
        public static string MsgErrTermSIFDownloadFail { get; set; } = "";
        public static string MsgConfTermFormat { get; set; } = "";
        public static string MsgCompTermFormat { get; set; } = "";
        public static string MsgErrTermDuplicationID { get; set; } = "";
        public static string MsgWarSettingDuplicate { get; set; } = "";
        public static string MsgCompCopyParameter { get; set; } = "";
        public static string MsgWarTermShortButtonOptRelayNoTerm { get; set; } = "";
        public static string MsgWarTermNotExistTerm { get; set; } = "";
        public static string MsgWarTermNotSupportType { get; set; } = "";
        public static string MsgWarTermOwnTerm { get; set; } = "";
        public static string MsgWarTermNotEntryIP { get; set; } = "";
        public static string MsgWarTermDoorGroupNotSupportType { get; set; } = "";
        public static string MsgWarTermDoorGroupOwnTerm { get; set; } = "";
        public static string MsgWarTermDoorGroupNotEntryIP { get; set; } = "";
        public static string MsgWarTermNotAssociation { get; set; } = "";
        public static string MsgWarTermNotDataCombination { get; set; } = "";
        public static string MsgConfTermCsrCreate { get; set; } = "";
        public static string MsgCompTermCsrCreate { get; set; } = "";
        public static string MsgErrTermCsrCreateFail { get; set; } = "";
        public static string MsgWarTermHttpsNoInputServerCertificate { get; set; } = "";
        public static string MsgWarTermHttpsServerCertificateUploadFileExist { get; set; } = "";
        public static string MsgWarTermHttpsCaCertificateUploadFileExist { get; set; } = "";
        public static string MsgConfTermHttpsUpload { get; set; } = "";
        public static string MsgCompTermHttpsUpload { get; set; } = "";
        public static string MsgErrTermHttpsUploadFail { get; set; } = "";
        /// <summary>
        /// These two numbered texts are independent, and assigning one does not change the other.
        /// </summary>
        public static string MsgWarSystemSetting1 { get; set; } = "";
        public static string MsgWarSystemSetting2 { get; set; } = "";
        public static string MsgWarConstCompany { get; set; } = "";
        public static string MsgWarCreateCompany { get; set; } = "";
        public static string MsgWarCallCompany { get; set; } = "";
        public static string MsgWarUserSoundSelect { get; set; } = "";
        public static string MsgWarCanNotSizeSoundFile { get; set; } = "";
        public static string MsgEdit { get; set; } = "";
        public static string MsgEditNoSave { get; set; } = "";
        public static string MsgTrans { get; set; } = "";
        public static string MsgTransDateReflec { get; set; } = "";
        public static string MsgTransNetworkCameraSearch { get; set; } = "";
        public static string MsgTransNetworkCameraEvent { get; set; } = "";
        public static string MsgTransGetVideoType { get; set; } = "";
        public static string MsgTransFirmwareVerUp { get; set; } = "";
        public static string MsgTransSettingFileDownload { get; set; } = "";
        public static string MsgTransSettingFileUpload { get; set; } = "";
        public static string MsgTransTerminalSearch { get; set; } = "";
        public static string MsgTransAssociationExec { get; set; } = "";
        public static string MsgTransAssociationRelease { get; set; } = "";
        public static string MsgTransTerminalFormat { get; set; } = "";
        public static string MsgTransSIFUpload { get; set; } = "";
        public static string MsgTransSIFDownload { get; set; } = "";
        public static string MsgTransSecurityDelete { get; set; } = "";
        public static string MsgTransSecurityUpdate { get; set; } = "";
        public static string MsgTransMailSendTest { get; set; } = "";
        public static string MsgTransCsrCreate { get; set; } = "";
        public static string MsgTransHttpsUpload { get; set; } = "";
        public static string MsgErrTransResultTerminalSearch { get; set; } = "";
        public static string MsgErrTransResultTerminalFormat { get; set; } = "";
        public static string MsgErrTransResultTimeTimeReflection { get; set; } = "";
        public static string MsgErrTransResultNWCamEvent { get; set; } = "";
        public static string MsgErrTransResultAssociation { get; set; } = "";
        public static string MsgErrIxsoftAddressMismatch { get; set; } = "";
        public static string MsgErrIxsoftSubnetMismatch { get; set; } = "";
        public static string MsgErrTransResultZeroMailSendTest { get; set; } = "";
        public static string MsgCompSystemRestore { get; set; } = "";
        public static string MsgConfSystemRestore { get; set; } = "";
        public static string MsgWarSystemRestoreInconsistency { get; set; } = "";
        public static string MsgWarSystemRestoreNoSelect { get; set; } = "";
        public static string MsgWarSystemRestoreCnt { get; set; } = "";
        public static string MsgWarSystemRestoreNoIDPW { get; set; } = "";
        public static string MsgWarSystemRestoreErrIDPW { get; set; } = "";
        public static string MsgWarSystemRestoreOverlapTermNum { get; set; } = "";
        public static string MsgWarSystemRestoreNullTermNum { get; set; } = "";
        public static string MsgWarSystemRestoreNotFoundExtendTerm { get; set; } = "";
        public static string MsgExecSystemRestore { get; set; } = "";
        public static string MsgExecSystemRestoreCle { get; set; } = "";
        public static string MsgWarSystemRestoreFail { get; set; } = "";
        public static string MsgWarSecurityDeleteNotSelect { get; set; } = "";
        public static string MsgConfSecurityDelete { get; set; } = "";
        public static string MsgCompErrSecurityDelete { get; set; } = "";
        public static string MsgCompSecurityDelete { get; set; } = "";
        public static string MsgWarSecurityUpdateNotSelect { get; set; } = "";
        public static string MsgConfSecurityUpdate { get; set; } = "";
        public static string MsgCompErrSecurityUpdate { get; set; } = "";
        public static string MsgCompSecurityUpdate { get; set; } = "";
        public static string MsgWarSecurityFileNotSelect { get; set; } = "";
        public static string MsgExecIndividualSchedule { get; set; } = "";
        public static string MsgComDispChange { get; set; } = "";
        public static string MsgComLangChange { get; set; } = "";
        public static string MsgIpTermAddrEntryUpdate { get; set; } = "";
        public static string MsgErrExtSystemTermCntOver { get; set; } = "";
        public static string MsgErrExtSystemGrpCntOver { get; set; } = "";
        public static string MsgErrExtSystemNoLenOverOneTermIX { get; set; } = "";
        public static string MsgErrExtSystemNoLenOverOneTermNewIX { get; set; } = "";
        public static string MsgWarIniNotSelect { get; set; } = "";
        public static string MsgWarNotOnlyDelServerCertificate { get; set; } = "";
        public static string MsgConfMsgBoxLocGroupTitle { get; set; } = "";
        public static string MsgConfMsgBoxLocGroup { get; set; } = "";
        /// <summary>
        /// Like every property above, this holds one value shared across the process, so
        /// reassigning it changes what all later readers see.
        /// </summary>
        public static string MsgErrInvalidImage { get; set; } = "";
    }
}
