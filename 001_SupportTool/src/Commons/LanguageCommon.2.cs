using C1.Win.C1FlexGrid;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace SupportTool.Commons
{
    public static partial class LanguageCommon
    {
        /// <summary>
        /// ダイアログ文言取得処理
        /// </summary>
        /// <remarks>ダイアログ文言XMLを取得</remarks>
        private static void GetDialogXML()
        {
            // Any failure while opening or parsing is not handled here. The bare rethrow at the
            // end passes it to the caller with its stack trace intact, and the using blocks still
            // close both readers.
            try
            {
                // ファイルが存在しない場合
                string filePath = Application.StartupPath + @"\Config" + SSCommon.g_FileDialogCaptionList;
                // The existence check happens before any reader is opened, so a missing file is
                // reported with its full path and not as an error from deep inside the stream.
                if (!File.Exists(filePath))
                {
                    // "Dialog" becomes the exception message and filePath becomes its FileName
                    // property, so handlers can see which path was tried.
                    throw new FileNotFoundException("Dialog", filePath);
                }

                // The encoding is set explicitly, so the file must be saved in
                // g_FileFormatEncoding. This StreamReader overload still honours a byte order mark
                // if the file has one.
                using (StreamReader streamReader = new StreamReader(filePath, SSCommon.g_FileFormatEncoding))
                {
                    // The reader is built over a TextReader, so the characters are already
                    // decoded. Any encoding named in the XML declaration does not change how the
                    // text is read.
                    using (XmlReader reader = XmlReader.Create(streamReader))
                    {
                        // Both variables live outside the loop, so each DIALOG element overwrites
                        // them. No value is meant to carry over from one element to the next.
                        string keyName = string.Empty;
                        string dataStr = string.Empty;

                        while (reader.Read())
                        {
                            // This skips whitespace, comments and processing instructions, so the
                            // tests below only ever see content nodes.
                            reader.MoveToContent();

                            // Only the local name is compared, so a namespace prefix on DIALOG is
                            // ignored. The name must be upper case, and end tags are excluded by
                            // the node type test.
                            if (reader.LocalName == "DIALOG" && reader.NodeType == XmlNodeType.Element)
                            {
                                // 属性がある場合のみ
                                if (!reader.HasAttributes)
                                {
                                    // A DIALOG element with no attributes contributes nothing and
                                    // sets nothing.
                                    continue;
                                }

                                // 属性KEYNAMEを取得
                                reader.MoveToAttribute("KEYNAME");
                                // Each DIALOG element is expected to carry both KEYNAME and TEXT.
                                // MoveToAttribute returns false and leaves the reader in place
                                // when an attribute is absent, and then Value reads from whatever
                                // node the reader is still on.
                                keyName = reader.Value;
                                // 属性TEXTを取得
                                reader.MoveToAttribute("TEXT");
                                // TEXT is stored exactly as read, with no trimming. An empty
                                // attribute stores an empty string, not null.
                                dataStr = reader.Value;

                                // Keys are matched with an exact, case-sensitive comparison.
                                // "dlg_cmn_btn_ok" would not reach its case and would fall through
                                // to the general lookup.
                                switch (keyName)
                                {
                                    // 選択リスト
                                    // 基本文言
                                    case "SEL_LIST_BASE_1":
                                        // If a key appears twice in the file, the later element
                                        // wins for every named property, because each case simply
                                        // assigns.
                                        SSConstLanguage.LanguageData.SelListBase_1 = dataStr;
                                        break;
                                    case "SEL_LIST_BASE_2":
                                        SSConstLanguage.LanguageData.SelListBase_2 = dataStr;
                                        break;
                                    case "SEL_LIST_BASE_3":
                                        SSConstLanguage.LanguageData.SelListBase_3 = dataStr;
                                        break;
                                    case "SEL_LIST_BASE_4":
                                        SSConstLanguage.LanguageData.SelListBase_4 = dataStr;
                                        break;
                                    case "SEL_LIST_DATE_SETTING_1":
                                        SSConstLanguage.LanguageData.SelListDateSetting_1 = dataStr;
                                        break;
                                    case "SEL_LIST_IP_1":
                                        SSConstLanguage.LanguageData.SelListIP_1 = dataStr;
                                        break;
                                    case "SEL_LIST_CAMERA_1":
                                        SSConstLanguage.LanguageData.SelListCamera_1 = dataStr;
                                        break;
                                    case "SEL_LIST_REGIST_CAMERA_1":
                                        SSConstLanguage.LanguageData.SelListRegistCamera_1 = dataStr;
                                        break;
                                    case "SEL_LIST_REGIST_CAMERA_2":
                                        SSConstLanguage.LanguageData.SelListRegistCamera_2 = dataStr;
                                        break;
                                    case "SEL_LIST_MULTI_1":
                                        SSConstLanguage.LanguageData.SelListMulti_1 = dataStr;
                                        break;
                                    case "SEL_LIST_NETWORK_CAMERA_1":
                                        SSConstLanguage.LanguageData.SelListNetworkCamera_1 = dataStr;
                                        break;
                                    case "SEL_LIST_NETWORK_CAMERA_NOTES":
                                        SSConstLanguage.LanguageData.SelListNetworkCameraNotes = dataStr;
                                        break;
                                    case "SEL_LIST_NETWORK_CAMERA_RESOLUTION_NOTES":
                                        SSConstLanguage.LanguageData.SelListNetworkCameraResolutionNotes = dataStr;
                                        break;
                                    case "SEL_LIST_PAGING_1":
                                        SSConstLanguage.LanguageData.SelListPaging_1 = dataStr;
                                        break;
                                    case "SEL_LIST_PAGING_INTERPHONE":
                                        SSConstLanguage.LanguageData.SelListPagingInterphone = dataStr;
                                        break;
                                    case "SEL_LIST_PAGING_EXCEPT_INTERPHONE":
                                        SSConstLanguage.LanguageData.SelListPagingExceptInterphone = dataStr;
                                        break;
                                    case "SEL_LIST_PAGING_MK":
                                        SSConstLanguage.LanguageData.SelListPagingMk = dataStr;
                                        break;
                                    case "SEL_LIST_PAGING_NOTICE":
                                        SSConstLanguage.LanguageData.SelListPagingNotice = dataStr;
                                        break;
                                    case "SEL_LIST_SIP_CALL":
                                        SSConstLanguage.LanguageData.SelListSipCall = dataStr;
                                        break;
                                    case "SEL_LIST_SIP_RECEPTION":
                                        SSConstLanguage.LanguageData.SelListSipReception = dataStr;
                                        break;
                                    case "SEL_LIST_SIFUPLOAD_BTN":
                                        SSConstLanguage.LanguageData.SelListSIFUploadBtn = dataStr;
                                        break;
                                    case "SEL_LIST_SIFDOWNLOAD_BTN":
                                        SSConstLanguage.LanguageData.SelListSIFDownloadBtn = dataStr;
                                        break;
                                    case "SEL_LIST_FILE_UPLOAD_BTN":
                                        SSConstLanguage.LanguageData.SelListFileUploadBtn = dataStr;
                                        break;
                                    case "SEL_LIST_FILE_UPLOAD_DELETE_BTN":
                                        SSConstLanguage.LanguageData.SelListFileUploadDeleteBtn = dataStr;
                                        break;
                                    case "SEL_LIST_IPTERMADDRESSCREATE_BTN":
                                        SSConstLanguage.LanguageData.SelListIpTermAddressCreateBtn = dataStr;
                                        break;
                                    case "SEL_LIST_COMMON_2":
                                        SSConstLanguage.LanguageData.SelListCommon_2 = dataStr;
                                        break;
                                    case "SEL_LIST_COMMON_MINUTE":
                                        SSConstLanguage.LanguageData.SelListCommonMinute = dataStr;
                                        break;
                                    case "SEL_LIST_CAUTION_UNASSOCIATE":
                                        SSConstLanguage.LanguageData.SelListCautionUnassociate = dataStr;
                                        break;
                                    case "SEL_LIST_RCV_SOUND_VOLUME":
                                        SSConstLanguage.LanguageData.SelListRcvSoundVolume = dataStr;
                                        break;
                                    case "SEL_LIST_RCV_SOUND_VOLUME_PAGING":
                                        SSConstLanguage.LanguageData.SelListRcvSoundVolumePaging = dataStr;
                                        break;
                                    // 送信設定
                                    case "SEL_LIST_TRANS_SETTING_NEWIX":
                                        SSConstLanguage.LanguageData.SelListTransSettingNewIX = dataStr;
                                        break;
                                    // 送信設定
                                    case "SEL_LIST_TRANS_SETTING_IX":
                                        SSConstLanguage.LanguageData.SelListTransSettingIX = dataStr;
                                        break;
                                    // 送信先設定
                                    case "SEL_LIST_TRANS_SC_SETTING_NEWIX":
                                        SSConstLanguage.LanguageData.SelListTransScSettingNewIX = dataStr;
                                        break;
                                    // 送信先設定
                                    case "SEL_LIST_TRANS_SC_SETTING_IX_TERM":
                                        SSConstLanguage.LanguageData.SelListTransScSettingIXTerm = dataStr;
                                        break;
                                    // 送信先時設定
                                    case "SEL_LIST_TRANS_SC_SETTING_IX_TIME":
                                        SSConstLanguage.LanguageData.SelListTransScSettingIXTime = dataStr;
                                        break;
                                    // カメラ1対1関連なしの場合の接続先とする機器の設定
                                    case "SEL_LIST_ONLY_ONE_CONTACT_SETTING":
                                        SSConstLanguage.LanguageData.SelListOnlyOneContactSetting = dataStr;
                                        break;
                                    case "SEL_LIST_IPTERM_ANNOTATION":
                                        SSConstLanguage.LanguageData.SelListIPTermAnnotation = dataStr;
                                        break;
                                    case "SEL_LIST_IPTERM_COUNT":
                                        SSConstLanguage.LanguageData.SelListIPTermCount = dataStr;
                                        break;
                                    case "SEL_LIST_VIDEO_ENCODER":
                                        SSConstLanguage.LanguageData.SelListVideoEncoder = dataStr;
                                        break;
                                    case "SEL_LIST_TERM_ADD":
                                        SSConstLanguage.LanguageData.SelListTermAdd = dataStr;
                                        break;
                                    // 連動設定
                                    case "SEL_LINK_USER_SOUND":
                                        SSConstLanguage.LanguageData.SelLinkUserSound = dataStr;
                                        break;
                                    case "SEL_LINK_WEEKLY_SCHEDULE":
                                        SSConstLanguage.LanguageData.SelLinkWeeklySchedule = dataStr;
                                        break;
                                    case "SEL_LINK_INDIVIDUAL_SCHEDULE":
                                        SSConstLanguage.LanguageData.SelLinkIndividualSchedule = dataStr;
                                        break;
                                    case "SEL_LINK_SCHEDULE_SORT":
                                        SSConstLanguage.LanguageData.SelLinkScheduleSort = dataStr;
                                        break;
                                    case "SEL_LINK_MOVEMENT":
                                        SSConstLanguage.LanguageData.SelLinkMovement = dataStr;
                                        break;
                                    case "SEL_LINK_NW_CAM_NO":
                                        SSConstLanguage.LanguageData.SelLinkNwCamNo = dataStr;
                                        break;
                                    // This DLG_CMN key sits among the link keys, so its value is
                                    // set wherever it appears in the file. Its position in the
                                    // switch does not depend on file order.
                                    case "DLG_CMN_LBL_NW_CAM":
                                        SSConstLanguage.LanguageData.DlgCommonLblNwCam = dataStr;
                                        break;
                                    case "SEL_LINK_EVENT_NO":
                                        SSConstLanguage.LanguageData.SelLinkEventNo = dataStr;
                                        break;
                                    case "DLG_CMN_LBL_EVENT":
                                        SSConstLanguage.LanguageData.DlgCommonLblEvent = dataStr;
                                        break;
                                    case "SEL_LINK_MONITORING_NO":
                                        SSConstLanguage.LanguageData.SelLinkMonitoringNo = dataStr;
                                        break;
                                    case "SEL_LINK_TRIGGER_SELECT":
                                        SSConstLanguage.LanguageData.SelLinkTriggerSelect = dataStr;
                                        break;
                                    case "SEL_LINK_SCHEDULE_SELECT":
                                        SSConstLanguage.LanguageData.SelLinkScheduleSelect = dataStr;
                                        break;
                                    case "SEL_LINK_SCHEDULE_CHANGE":
                                        SSConstLanguage.LanguageData.SelLinkSchedulechange = dataStr;
                                        break;
                                    case "SEL_LINK_GROUP_CHANGE":
                                        SSConstLanguage.LanguageData.SelLinkGroupchange = dataStr;
                                        break;
                                    case "SEL_LINK_DOOR_PHONE_CAUTION_1":
                                        SSConstLanguage.LanguageData.SelLinkDoorPhoneCaution_1 = dataStr;
                                        break;
                                    case "SEL_LINK_RS_CAUTION_1":
                                        SSConstLanguage.LanguageData.SelLinkRSCaution_1 = dataStr;
                                        break;
                                    case "SEL_LINK_CONTACT_OUTPUT_CAUTION_1":
                                        SSConstLanguage.LanguageData.SelLinkContactOutputCaution_1 = dataStr;
                                        break;
                                    case "SEL_LINK_CALL_SEND_TOILET":
                                        SSConstLanguage.LanguageData.SelLinkCallSendToilet = dataStr;
                                        break;
                                    case "SEL_LINK_TOILET_NOTICE":
                                        SSConstLanguage.LanguageData.SelLinkToiletNotice = dataStr;
                                        break;
                                    case "SEL_LINK_TOILET_NOTICE_SETTING":
                                        SSConstLanguage.LanguageData.SelLinkToiletNoticeSetting = dataStr;
                                        break;
                                    case "SEL_LINK_CAUTION_CNT":
                                        SSConstLanguage.LanguageData.SelLinkCautionCnt = dataStr;
                                        break;
                                    case "SEL_LINK_FUNCTION":
                                        SSConstLanguage.LanguageData.SelLinkFunction = dataStr;
                                        break;
                                    case "SEL_LINK_CHANGE":
                                        SSConstLanguage.LanguageData.SelLinkChange = dataStr;
                                        break;
                                    case "SEL_LINK_JUMP":
                                        SSConstLanguage.LanguageData.SelLinkJump = dataStr;
                                        break;
                                    case "SEL_LINK_RANGE":
                                        SSConstLanguage.LanguageData.SelLinkRange = dataStr;
                                        break;
                                    case "SEL_LINK_UPLOAD_SCHEDULE":
                                        SSConstLanguage.LanguageData.SelLinkUploadSchedule = dataStr;
                                        break;
                                    case "SEL_LINK_UPLOAD_USER_SOUND":
                                        SSConstLanguage.LanguageData.SelLinkUploadUserSound = dataStr;
                                        break;
                                    case "SEL_LINK_UPLOAD_IMAGE":
                                        SSConstLanguage.LanguageData.SelLinkUploadImage = dataStr;
                                        break;
                                    case "SEL_LINK_UPLOAD_SCHEDULE_MV7":
                                        SSConstLanguage.LanguageData.SelLinkUploadScheduleMv7 = dataStr;
                                        break;
                                    // ダイアログ文言(IAS)
                                    case "DLG_CMN_BTN_LOGIN":
                                        SSConstLanguage.LanguageData.DlgCommonBtnLogin = dataStr;
                                        break;
                                    case "DLG_CMN_BTN_FINISH":
                                        SSConstLanguage.LanguageData.DlgCommonBtnFinish = dataStr;
                                        break;
                                    case "DLG_CMN_BTN_END":
                                        SSConstLanguage.LanguageData.DlgCommonBtnEnd = dataStr;
                                        break;
                                    case "DLG_CMN_BTN_DELETE":
                                        SSConstLanguage.LanguageData.DlgCommonBtnDelete = dataStr;
                                        break;
                                    case "DLG_CMN_BTN_OK":
                                        SSConstLanguage.LanguageData.DlgCommonBtnOK = dataStr;
                                        break;
                                    case "DLG_CMN_BTN_CANCEL":
                                        SSConstLanguage.LanguageData.DlgCommonBtnCancel = dataStr;
                                        break;
                                    case "DLG_CMN_BTN_NEXT":
                                        SSConstLanguage.LanguageData.DlgCommonBtnNext = dataStr;
                                        break;
                                    case "DLG_CMN_BTN_BULK_SELECT":
                                        SSConstLanguage.LanguageData.DlgCommonBtnBulkSelect = dataStr;
                                        break;
                                    case "DLG_CMN_BTN_BULK_RELEASE":
                                        SSConstLanguage.LanguageData.DlgCommonBtnBulkRelease = dataStr;
                                        break;
                                    case "DLG_CMN_BTN_REGISTER":
                                        SSConstLanguage.LanguageData.DlgCommonBtnRegister = dataStr;
                                        break;
                                    case "DLG_CMN_BTN_RETURN":
                                        SSConstLanguage.LanguageData.DlgCommonBtnReturn = dataStr;
                                        break;
                                    // ダイアログ文言(SUO)
                                    case "DLG_CMN_LBL_TERM_NO":
                                        SSConstLanguage.LanguageData.DlgCommonLblTermNo = dataStr;
                                        break;
                                    case "DLG_CMN_BTN_DECISION":
                                        SSConstLanguage.LanguageData.DlgCommonBtnDecision = dataStr;
                                        break;
                                    case "DLG_CMN_BTN_CLOSE":
                                        SSConstLanguage.LanguageData.DlgCommonBtnClose = dataStr;
                                        break;
                                    case "DLG_CMN_LBL_TERMLIST":
                                        SSConstLanguage.LanguageData.DlgCommonLblTermList = dataStr;
                                        break;
                                    case "DLG_CMN_LBL_LOCLIST":
                                        SSConstLanguage.LanguageData.DlgCommonLblLocList = dataStr;
                                        break;
                                    case "DLG_CMN_LBL_SELTER_TYPE":
                                        SSConstLanguage.LanguageData.DlgCommonLblSelTerType = dataStr;
                                        break;
                                    case "DLG_CMN_BTN_PREV_DISP":
                                        SSConstLanguage.LanguageData.DlgCommonBtnPrevDisp = dataStr;
                                        break;
                                    case "DLG_CMN_BTN_NEXT_DISP":
                                        SSConstLanguage.LanguageData.DlgCommonBtnNextDisp = dataStr;
                                        break;
                                    case "DLG_CMN_BTN_TERM_DISP":
                                        SSConstLanguage.LanguageData.DlgCommonBtnTermDisp = dataStr;
                                        break;
                                    case "DLG_CMN_LBL_DISP_ROWS":
                                        SSConstLanguage.LanguageData.DlgCommonLblDispRows = dataStr;
                                        break;
                                    case "DLG_CMN_LBL_DISP_COLS":
                                        SSConstLanguage.LanguageData.DlgCommonLblDispCols = dataStr;
                                        break;
                                    case "DLG_CMN_LBL_DISP_COLS2":
                                        SSConstLanguage.LanguageData.DlgCommonLblDispCols2 = dataStr;
                                        break;
                                    case "DLG_CMN_LBL_DEVICE":
                                        // From here the properties use the DlgCmn prefix instead
                                        // of DlgCommon. Match the property name exactly when
                                        // adding a sibling key.
                                        SSConstLanguage.LanguageData.DlgCmnLblDevice = dataStr;
                                        break;
                                    case "DLG_CMN_SELECT":
                                        SSConstLanguage.LanguageData.DlgCmnSelect = dataStr;
                                        break;
                                    case "DLG_CMN_SELECT_MULTI":
                                        SSConstLanguage.LanguageData.DlgCmnSelectMulti = dataStr;
                                        break;
                                    case "DLG_CMN_SELECT_MAX_TERM":
                                        SSConstLanguage.LanguageData.DlgCmnSelectMaxTerm = dataStr;
                                        break;
                                    case "DLG_CMN_TITLE_FILE_SELECT":
                                        SSConstLanguage.LanguageData.DlgCmnTitleFileSelect = dataStr;
                                        break;
                                    case "DLG_CMN_BTN_UPDATE":
                                        SSConstLanguage.LanguageData.DlgCmnBtnUpdate = dataStr;
                                        break;
                                    case "DLG_CMN_BTN_SELECT":
                                        SSConstLanguage.LanguageData.DlgCommonBtnSelect = dataStr;
                                        break;
                                    // ダイアログ文言(グリッド)
                                    case "DLG_GRID_STATUS":
                                        SSConstLanguage.LanguageData.DlgGridStatus = dataStr;
                                        break;
                                    case "DLG_GRID_IPV4":
                                        SSConstLanguage.LanguageData.DlgGridIpv4 = dataStr;
                                        break;
                                    case "DLG_GRID_IPV6":
                                        SSConstLanguage.LanguageData.DlgGridIpv6 = dataStr;
                                        break;
                                    case "DLG_GRID_NW_CAM_NO":
                                        SSConstLanguage.LanguageData.DlgGridNwCamNo = dataStr;
                                        break;
                                    case "DLG_GRID_NW_CAM_NAME":
                                        SSConstLanguage.LanguageData.DlgGridNwCamName = dataStr;
                                        break;
                                    case "DLG_GRID_NO":
                                        SSConstLanguage.LanguageData.DlgGridNo = dataStr;
                                        break;
                                    case "DLG_GRID_EVENT_INFO":
                                        SSConstLanguage.LanguageData.DlgGridEventInfo = dataStr;
                                        break;
                                    // カメラ検索登録
                                    case "DLG_GRID_MAKER":
                                        SSConstLanguage.LanguageData.DlgGridMaker = dataStr;
                                        break;
                                    case "DLG_GRID_MODEL_NO":
                                        SSConstLanguage.LanguageData.DlgGridModelNo = dataStr;
                                        break;
                                    case "DLG_GRID_IP_ADDRESS":
                                        SSConstLanguage.LanguageData.DlgGridIpAddress = dataStr;
                                        break;
                                    case "DLG_GRID_PASSWORD":
                                        SSConstLanguage.LanguageData.DlgGridPassword = dataStr;
                                        break;
                                    case "DLG_GRID_VIDEO_DELI_INFO":
                                        SSConstLanguage.LanguageData.DlgGridVideoDeliInfo = dataStr;
                                        break;
                                    case "DLG_GRID_ID":
                                        SSConstLanguage.LanguageData.DlgGridId = dataStr;
                                        break;
                                    case "DLG_GRID_NW_CAM_NAME_FURIGANA":
                                        SSConstLanguage.LanguageData.DlgGridNwCamNameFurigana = dataStr;
                                        break;
                                    case "DLG_GRID_MAX_ADD":
                                        SSConstLanguage.LanguageData.DlgGridMaxAdd = dataStr;
                                        break;
                                    // ファーム登録
                                    case "DLG_GRID_FW_WARE":
                                        SSConstLanguage.LanguageData.DlgGridFwWare = dataStr;
                                        break;
                                    // サブCPU
                                    case "DLG_GRID_SUB_CPU_VERSION":
                                        // The key and the property name differ:
                                        // DLG_GRID_SUB_CPU_VERSION feeds DlgSubCpuVersion, which
                                        // has no Grid in its name.
                                        SSConstLanguage.LanguageData.DlgSubCpuVersion = dataStr;
                                        break;
                                    case "DLG_GRID_ASSOCIATION":
                                        SSConstLanguage.LanguageData.DlgGridAssociation = dataStr;
                                        break;
                                    // グループ登録設定
                                    case "DLG_GRID_GROUP_NO":
                                        SSConstLanguage.LanguageData.DlgGridGroupNo = dataStr;
                                        break;
                                    case "DLG_GRID_GROUP_NAME":
                                        SSConstLanguage.LanguageData.DlgGridGroupName = dataStr;
                                        break;
                                    // 呼出先グループ登録
                                    case "DLG_GRID_FURIGANA":
                                        SSConstLanguage.LanguageData.DlgGridFurigana = dataStr;
                                        break;
                                    case "DLG_GRID_TOTAL":
                                        SSConstLanguage.LanguageData.DlgGridTotal = dataStr;
                                        break;
                                    //  ロケーショナル情報の読み込み
                                    case "DLG_GRID_CALL_GROUP_TITLE":
                                        SSConstLanguage.LanguageData.DlgGridCallGroupTitle = dataStr;
                                        break;
                                    // 解除キー認証録
                                    case "DLG_GRID_UNLOCK_KEY":
                                        SSConstLanguage.LanguageData.DlgGridUnlockKey = dataStr;
                                        break;
                                    case "DLG_GRID_UNLOCK_AUTHENTICATION":
                                        SSConstLanguage.LanguageData.DlgGridUnlockAuthentication = dataStr;
                                        break;
                                    // 連動情報の読み込み
                                    case "DLG_GRID_TYPE":
                                        SSConstLanguage.LanguageData.DlgGridType = dataStr;
                                        break;
                                    case "DLG_GRID_SUNDAY":
                                        SSConstLanguage.LanguageData.DlgGridSunday = dataStr;
                                        break;
                                    case "DLG_GRID_MONDAY":
                                        SSConstLanguage.LanguageData.DlgGridMonday = dataStr;
                                        break;
                                    case "DLG_GRID_TUESDAY":
                                        SSConstLanguage.LanguageData.DlgGridTuesday = dataStr;
                                        break;
                                    case "DLG_GRID_WEDNESDAY":
                                        SSConstLanguage.LanguageData.DlgGridWednesday = dataStr;
                                        break;
                                    case "DLG_GRID_THURSDAY":
                                        SSConstLanguage.LanguageData.DlgGridThursday = dataStr;
                                        break;
                                    case "DLG_GRID_FRIDAY":
                                        SSConstLanguage.LanguageData.DlgGridFriday = dataStr;
                                        break;
                                    case "DLG_GRID_SATURDAY":
                                        SSConstLanguage.LanguageData.DlgGridSaturday = dataStr;
                                        break;
                                    case "DLG_GRID_START_TIME":
                                        SSConstLanguage.LanguageData.DlgGridStartTime = dataStr;
                                        break;
                                    case "DLG_GRID_END_TIME":
                                        SSConstLanguage.LanguageData.DlgGridEndTime = dataStr;
                                        break;
                                    // ドアホン画面表示/スポット設定
                                    case "DLG_GRID_DELETE":
                                        SSConstLanguage.LanguageData.DlgGridDelete = dataStr;
                                        break;
                                    // 送受信設定
                                    case "DLG_GRID_TRANS_DST_TERM":
                                        SSConstLanguage.LanguageData.DlgGridTransDstTerm = dataStr;
                                        break;
                                    // 中継送信設定
                                    case "DLG_GRID_RE_TRANS_DST_TERM":
                                        SSConstLanguage.LanguageData.DlgGridReTransDstTerm = dataStr;
                                        break;
                                    // ガード設定
                                    case "DLG_GRID_PRIORITY":
                                        SSConstLanguage.LanguageData.DlgGridPriority = dataStr;
                                        break;
                                    case "DLG_GRID_CHIME_SOUND":
                                        SSConstLanguage.LanguageData.DlgGridChimeSound = dataStr;
                                        break;
                                    // 端末登録
                                    case "DLG_GRID_IP_TERM_TYPE":
                                        SSConstLanguage.LanguageData.DlgGridIpTermType = dataStr;
                                        break;
                                    case "DLG_GRID_INPUT_REQUIRED":
                                        SSConstLanguage.LanguageData.DlgGridInputRequired = dataStr;
                                        break;
                                    // ダイアログ文言(タイトル)
                                    // 新規作成
                                    case "DLG_TITLE_NEW_SYSTEM":
                                        SSConstLanguage.LanguageData.DlgTitleNewSystem = dataStr;
                                        break;
                                    // バージョン情報
                                    case "DLG_TITLE_VER_INFO":
                                        SSConstLanguage.LanguageData.DlgTitleVersion = dataStr;
                                        break;
                                    // IP自動設定
                                    case "DLG_TITLE_AUTO_IP_ADD":
                                        SSConstLanguage.LanguageData.DlgTitleAutoIp = dataStr;
                                        break;
                                    // 全端末IP自動設定
                                    case "DLG_TITLE_MULTI_AUTO_IP_ADD":
                                        SSConstLanguage.LanguageData.DlgTitleAutoMulti = dataStr;
                                        break;
                                    // カメライベント登録
                                    case "DLG_TITLE_NW_CAM_EVENT":
                                        SSConstLanguage.LanguageData.DlgTitleCameraEvent = dataStr;
                                        break;
                                    // カメラ検索登録
                                    case "DLG_TITLE_NW_CAM_SEARCH_REGIST":
                                        SSConstLanguage.LanguageData.DlgTitleCameraSearch = dataStr;
                                        break;
                                    // ログイン
                                    case "DLG_TITLE_LOGIN":
                                        SSConstLanguage.LanguageData.DlgTitleLogin = dataStr;
                                        break;
                                    // 支援ソフト設定
                                    case "DLG_TITLE_SSS_SETTING":
                                        SSConstLanguage.LanguageData.DlgTitleSupportSoftSetting = dataStr;
                                        break;
                                    // ウィザード
                                    case "DLG_TITLE_WIZARD_STEP2":
                                        SSConstLanguage.LanguageData.DlgTitleWizardStep2 = dataStr;
                                        break;
                                    case "DLG_TITLE_WIZARD_STEP3":
                                        SSConstLanguage.LanguageData.DlgTitleWizardStep3 = dataStr;
                                        break;
                                    case "DLG_TITLE_WIZARD_STEP4":
                                        SSConstLanguage.LanguageData.DlgTitleWizardStep4 = dataStr;
                                        break;
                                    case "DLG_TITLE_WIZARD_STEP1_2":
                                        SSConstLanguage.LanguageData.DlgTitleWizardStep1_2 = dataStr;
                                        break;
                                    case "DLG_TITLE_WIZARD":
                                        SSConstLanguage.LanguageData.DlgTitleWizard = dataStr;
                                        break;
                                    // システム詳細設定
                                    case "SYSTEM_DETAIL_SETTING_LBL_DISPLAY_FORM_TITLE":
                                        SSConstLanguage.LanguageData.SystemDetailSettingFormTitle = dataStr;
                                        break;
                                    case "SYSTEM_DETAIL_SETTING_LBL_DISPLAY_TITLE":
                                        SSConstLanguage.LanguageData.SystemDetailSettingTitle = dataStr;
                                        break;
                                    case "SYSTEM_DETAIL_SETTING_LBL_SELECT_MSG":
                                        SSConstLanguage.LanguageData.SystemDetailSettingSelectMsg = dataStr;
                                        break;
                                    case "SYSTEM_DETAIL_SETTING_MSG_NUMERIC":
                                        SSConstLanguage.LanguageData.SystemDetailSettingMsgNumeric = dataStr;
                                        break;
                                    case "SYSTEM_DETAIL_SETTING_MSG_DUPLICATE":
                                        SSConstLanguage.LanguageData.SystemDetailSettingMsgDuplicate = dataStr;
                                        break;

                                    // LEFT メインメニュー
                                    case "DLG_TITLE_SYS_SELECT":
                                        SSConstLanguage.LanguageData.DlgTitleSysSelect = dataStr;
                                        break;
                                    case "DLG_TITLE_SYS_DELETE":
                                        SSConstLanguage.LanguageData.DlgTitleSysDelete = dataStr;
                                        break;
                                    case "DLG_TITLE_LOCATION_GROUP_CREATE":
                                        SSConstLanguage.LanguageData.DlgTitleLocationGroup = dataStr;
                                        break;
                                    case "DLG_TITLE_USER_SOUND":
                                        SSConstLanguage.LanguageData.DlgTitleUserSound = dataStr;
                                        break;
                                    case "DLG_TITLE_GROUP_SELECT":
                                        SSConstLanguage.LanguageData.DlgTitleGroupSelect = dataStr;
                                        break;
                                    case "DLG_TITLE_TRIGGER_SELECT":
                                        SSConstLanguage.LanguageData.DlgTitleTriggerSelect = dataStr;
                                        break;
                                    case "DLG_TITLE_SCHEDULE_SELECT":
                                        SSConstLanguage.LanguageData.DlgTitleScheduleSelect = dataStr;
                                        break;
                                    case "DLG_TITLE_FW_WAREFILE_SELECT":
                                        SSConstLanguage.LanguageData.DlgTitleFwSelect = dataStr;
                                        break;
                                    case "DLG_TITLE_SIF_FILE_SELECT":
                                        SSConstLanguage.LanguageData.DlgTitleSifSelect = dataStr;
                                        break;
                                    case "DLG_TITLE_SOUND_FILE_SELECT":
                                        SSConstLanguage.LanguageData.DlgTitleSoundSelect = dataStr;
                                        break;
                                    case "DLG_TITLE_IPTERM_ADDRESS":
                                        SSConstLanguage.LanguageData.DlgTitleIPTermAddress = dataStr;
                                        break;
                                    case "DLG_TITLE_FILE_LOAD_SELECT":
                                        SSConstLanguage.LanguageData.DlgTitleFileLoadSelect = dataStr;
                                        break;
                                    case "DLG_TITLE_SAVE_AS_FILE":
                                        SSConstLanguage.LanguageData.DlgTitleSaveAsFile = dataStr;
                                        break;
                                    case "DLG_TITLE_NW_CAM_SELECT":
                                        SSConstLanguage.LanguageData.DlgTitleNWCameraSelect = dataStr;
                                        break;
                                    case "DLG_TITLE_SS_FILE_OUTPUT":
                                        SSConstLanguage.LanguageData.DlgTitleSSFileOutput = dataStr;
                                        break;
                                    case "DLG_TITLE_PICTURE_FILE_SELECT":
                                        SSConstLanguage.LanguageData.DlgTitlePictureSelect = dataStr;
                                        break;
                                    // 証明書
                                    case "DLG_TITLE_HTTPS_SERVER_CERTIFICATE_FILE_SELECT":
                                        SSConstLanguage.LanguageData.TitleHttpsServerCertificateFileSelect = dataStr;
                                        break;
                                    // 証明書
                                    case "DLG_TITLE_HTTPS_CA_CERTIFICATE_FILE_SELECT":
                                        SSConstLanguage.LanguageData.TitleHttpsCaCertificateFileSelect = dataStr;
                                        break;

                                    // LOGIN IAS認証用ログイン
                                    case "LOGIN_LBL_DISPLAY_TITLE":
                                        SSConstLanguage.LanguageData.LoginLblDisplayTitle = dataStr;
                                        break;
                                    case "LOGIN_LBL_ID":
                                        SSConstLanguage.LanguageData.LoginLblId = dataStr;
                                        break;
                                    case "LOGIN_LBL_PASSWORD":
                                        SSConstLanguage.LanguageData.LoginLblPassword = dataStr;
                                        break;

                                    // ADD IPTERM_ADDRESS
                                    case "TADD_LBL_DISPLAY_TITLE":
                                        SSConstLanguage.LanguageData.TAddLblDisplayTitle = dataStr;
                                        break;
                                    case "TADD_LBL_DISPLAY_TITLE_WIZARD":
                                        SSConstLanguage.LanguageData.TAddLblDisplayTitleWizard = dataStr;
                                        break;
                                    case "TADD_LBL_TEXT_1":
                                        SSConstLanguage.LanguageData.TAddLblText_1 = dataStr;
                                        break;
                                    case "TADD_LBL_LIST_TITLE":
                                        SSConstLanguage.LanguageData.TAddLblList = dataStr;
                                        break;
                                    case "TADD_LBL_BTN_1":
                                        SSConstLanguage.LanguageData.TAddLblBtn_1 = dataStr;
                                        break;
                                    case "TADD_LBL_TEXT_2":
                                        SSConstLanguage.LanguageData.TAddLblText_2 = dataStr;
                                        break;
                                    case "TADD_LBL_TEXT_3":
                                        // TADD_LBL_TEXT_3 feeds TAddLblQty, not a TAddLblText_3
                                        // property. Renaming either side needs this case to change
                                        // too.
                                        SSConstLanguage.LanguageData.TAddLblQty = dataStr;
                                        break;

                                    // DEL SYSTEM
                                    case "DEL_LBL_DISPLAY_TITLE":
                                        SSConstLanguage.LanguageData.DelLblDisplayTitle = dataStr;
                                        break;
                                    case "DEL_LBL_DISPLAY_TITLE_WIZARD":
                                        SSConstLanguage.LanguageData.DelLblDisplayTitleWizard = dataStr;
                                        break;
                                    case "DEL_LBL_TEXT_1":
                                        SSConstLanguage.LanguageData.DelLblText_1 = dataStr;
                                        break;
                                    case "DEL_LBL_BTN_1":
                                        SSConstLanguage.LanguageData.DelLblBtn_1 = dataStr;
                                        break;

                                    // LOCGROUP ロケーショナルグループ作成
                                    case "LOC_LBL_DISPLAY_TITLE":
                                        // LOC_ and LOCGROUP_ keys are separate cases that set
                                        // different properties, even though both are marked as the
                                        // same screen.
                                        SSConstLanguage.LanguageData.LocLblDisplayTitle = dataStr;
                                        break;
                                    case "LOC_LBL_TEXT_1":
                                        SSConstLanguage.LanguageData.LocLblText_1 = dataStr;
                                        break;
                                    case "LOC_LBL_GRID_1":
                                        SSConstLanguage.LanguageData.LocLblGrid_1 = dataStr;
                                        break;
                                    case "LOC_LBL_GRID_2":
                                        SSConstLanguage.LanguageData.LocLblGrid_2 = dataStr;
                                        break;

                                    // TIME 時刻設定
                                    case "TIME_LBL_DISPLAY_TITLE":
                                        SSConstLanguage.LanguageData.TimeLblDisplayTitle = dataStr;
                                        break;
                                    case "TIME_LBL_TEXT_1":
                                        SSConstLanguage.LanguageData.TimeLblText_1 = dataStr;
                                        break;
                                    case "TIME_LBL_YEAR":
                                        SSConstLanguage.LanguageData.TimeLblYear = dataStr;
                                        break;
                                    case "TIME_LBL_MONTH":
                                        SSConstLanguage.LanguageData.TimeLblMonth = dataStr;
                                        break;
                                    case "TIME_LBL_DAYS":
                                        SSConstLanguage.LanguageData.TimeLblDays = dataStr;
                                        break;
                                    case "TIME_LBL_HOUR":
                                        SSConstLanguage.LanguageData.TimeLblHour = dataStr;
                                        break;
                                    case "TIME_LBL_MINUTE":
                                        SSConstLanguage.LanguageData.TimeLblMinute = dataStr;
                                        break;
                                    case "TIME_LBL_SECOND":
                                        SSConstLanguage.LanguageData.TimeLblSecond = dataStr;
                                        break;
                                    case "TIME_LBL_BTN_GET":
                                        SSConstLanguage.LanguageData.TimeBtnGet = dataStr;
                                        break;
                                    case "TIME_LBL_BTN_UPDATE":
                                        SSConstLanguage.LanguageData.TimeBtnUpdate = dataStr;
                                        break;

                                    // ELKEYULOCK 解除キー認証取得
                                    case "ELKEYULOCK_LBL_DISPLAY_TITLE":
                                        SSConstLanguage.LanguageData.ELKeyULockLblDisplayTitle = dataStr;
                                        break;
                                    case "ELKEYULOCK_LBL_TEXT":
                                        SSConstLanguage.LanguageData.KeyElkeyulockLblText = dataStr;
                                        break;
                                    case "ELKEYULOCK_GRID_DATA":
                                        SSConstLanguage.LanguageData.KeyElkeyulockGridData = dataStr;
                                        break;

                                    // FILEUPLOAD ファイルのアップロード
                                    case "FILEUPLOAD_NOCONNECT":
                                        SSConstLanguage.LanguageData.FileUploadNoConnect = dataStr;
                                        break;
                                    case "FILEUPLOAD_CONNECT":
                                        SSConstLanguage.LanguageData.FileUploadConnect = dataStr;
                                        break;

                                    // IPAUTO IP自動設定
                                    case "IPAUTO_LBL_DISPLAY_TITLE":
                                        SSConstLanguage.LanguageData.IpAutoLblDisplayTitle = dataStr;
                                        break;
                                    case "IPAUTO_LBL_TEXT_1":
                                        SSConstLanguage.LanguageData.IpAutoLblText_1 = dataStr;
                                        break;
                                    case "IPAUTO_LBL_IP4_ADDRESS":
                                        SSConstLanguage.LanguageData.IpAutoLblIPv4Address = dataStr;
                                        break;
                                    case "IPAUTO_LBL_IP6_ADDRESS":
                                        SSConstLanguage.LanguageData.IpAutoLblIPv6Address = dataStr;
                                        break;
                                    case "IPAUTO_LBL_SUB_NET_MASK":
                                        SSConstLanguage.LanguageData.IpAutoLblSubNetMask = dataStr;
                                        break;
                                    case "IPAUTO_LBL_TEXT_2":
                                        SSConstLanguage.LanguageData.IpAutoLblText_2 = dataStr;
                                        break;
                                    case "IPAUTO_LBL_BTN_EXEC":
                                        SSConstLanguage.LanguageData.IpAutoBtnExec = dataStr;
                                        break;
                                    case "IPAUTO_LBL_TEXT_3":
                                        SSConstLanguage.LanguageData.IpAutoLblText_3 = dataStr;
                                        break;

                                    // MULTIAUTO 全端末IP自動設定
                                    case "MULTIAUTO_LBL_DISPLAY_TITLE":
                                        SSConstLanguage.LanguageData.MultiAutoLblDisplayTitle = dataStr;
                                        break;
                                    case "MULTIAUTO_LBL_TEXT_1":
                                        SSConstLanguage.LanguageData.MultiAutoLblText_1 = dataStr;
                                        break;
                                    case "MULTIAUTO_LBL_IP4_ADDRESS":
                                        SSConstLanguage.LanguageData.MultiAutoLblIPv4Address = dataStr;
                                        break;
                                    case "MULTIAUTO_LBL_IP6_ADDRESS":
                                        SSConstLanguage.LanguageData.MultiAutoLblIPv6Address = dataStr;
                                        break;
                                    case "MULTIAUTO_LBL_TEXT_2":
                                        SSConstLanguage.LanguageData.MultiAutoLblText_2 = dataStr;
                                        break;
                                    case "MULTIAUTO_LBL_BTN_EXEC":
                                        SSConstLanguage.LanguageData.MultiAutoBtnExec = dataStr;
                                        break;
                                    case "MULTIAUTO_LBL_TEXT_3":
                                        SSConstLanguage.LanguageData.MultiAutoLblText_3 = dataStr;
                                        break;

                                    // ADD IP端末登録関連
                                    case "ADD_LBL_DISPLAY_TITLE":
                                        SSConstLanguage.LanguageData.AddLblDisplayTitle = dataStr;
                                        break;
                                    case "ADD_LBL_GRID_TITLE":
                                        SSConstLanguage.LanguageData.AddLblGridTitle = dataStr;
                                        break;
                                    case "ADD_LBL_GRID_2":
                                        SSConstLanguage.LanguageData.AddLblGrid_2 = dataStr;
                                        break;
                                    case "ADD_LBL_GRID_RELATING_CAMERA":
                                        SSConstLanguage.LanguageData.AddLblGridRelatingCamera = dataStr;
                                        break;
                                    case "ADD_LBL_GRID_UNLOCK":
                                        SSConstLanguage.LanguageData.AddLblGridUnlock = dataStr;
                                        break;
                                    case "ADD_LBL_DISPLAY_TITLE_IPTERM":
                                        // This ADD_ key feeds DisplayTitleIPTermAddress, which has
                                        // no Add prefix.
                                        SSConstLanguage.LanguageData.DisplayTitleIPTermAddress = dataStr;
                                        break;
                                    case "ADD_LBL_MSG_IPTERM_DELETE":
                                        SSConstLanguage.LanguageData.AddLblMsgIPTermDelete = dataStr;
                                        break;

                                    //カメラ端末一覧
                                    case "CAMLIST_LBL_GRID_PTZ_OPERATION":
                                        SSConstLanguage.LanguageData.CamListLblGridPTZOperation = dataStr;
                                        break;
                                    case "CAMLIST_LBL_GRID_SOUND_MONITOR":
                                        SSConstLanguage.LanguageData.CamListLblGridSoundMonitor = dataStr;
                                        break;

                                    // CAMADD ネットワークカメラ登録
                                    case "CAMADD_LBL_DISPLAY_TITLE":
                                        SSConstLanguage.LanguageData.CamAddLblDisplayTitle = dataStr;
                                        break;
                                    case "CAMADD_LBL_TEXT_1":
                                        SSConstLanguage.LanguageData.CamAddLblText_1 = dataStr;
                                        break;
                                    case "CAMADD_LBL_RDO_TEXT_1":
                                        SSConstLanguage.LanguageData.CamAddRdoText_1 = dataStr;
                                        break;
                                    case "CAMADD_LBL_IP_ADDRESS":
                                        SSConstLanguage.LanguageData.CamAddLblIPAddress = dataStr;
                                        break;
                                    case "CAMADD_LBL_ID":
                                        SSConstLanguage.LanguageData.CamAddLblID = dataStr;
                                        break;
                                    case "CAMADD_LBL_PASSWORD":
                                        SSConstLanguage.LanguageData.CamAddLblPassword = dataStr;
                                        break;
                                    case "CAMADD_LBL_RDO_TEXT_2":
                                        SSConstLanguage.LanguageData.CamAddRdoText_2 = dataStr;
                                        break;
                                    case "CAMADD_LBL_SEARCH_START":
                                        // Several _LBL_ keys fill Btn or Rdo properties, for
                                        // example CAMADD_LBL_SEARCH_START feeding
                                        // CamAddBtnSearchStart. The key name does not predict the
                                        // property name.
                                        SSConstLanguage.LanguageData.CamAddBtnSearchStart = dataStr;
                                        break;
                                    case "CAMADD_LBL_SEARCH_TIME":
                                        SSConstLanguage.LanguageData.CamAddLblSearchTime = dataStr;
                                        break;
                                    case "CAMADD_LBL_SECOND":
                                        SSConstLanguage.LanguageData.CamAddLblSecond = dataStr;
                                        break;
                                    case "CAMADD_LBL_TEXT_2":
                                        SSConstLanguage.LanguageData.CamAddLblText_2 = dataStr;
                                        break;
                                    // 取込み
                                    case "CAMADD_LBL_BTN_GET":
                                        SSConstLanguage.LanguageData.CamAddBtnGet = dataStr;
                                        break;
                                    case "CAMADD_LBL_NWCAMSEARCHLIST":
                                        SSConstLanguage.LanguageData.CamAddLblNwCamSearchList = dataStr;
                                        break;
                                    case "CAMADD_LBL_VIDEOLIST":
                                        SSConstLanguage.LanguageData.CamAddLblVideoList = dataStr;
                                        break;

                                    // LOCGROUP ロケーショナルグループ作成
                                    case "LOCGROUP_LBL_DISPLAY_TITLE":
                                        SSConstLanguage.LanguageData.LocGroupLblDisplayTitle = dataStr;
                                        break;
                                    case "LOCGROUP_LBL_TEXT_1":
                                        SSConstLanguage.LanguageData.LocGroupLblText_1 = dataStr;
                                        break;
                                    case "LOCGROUP_LBL_GRID_1":
                                        SSConstLanguage.LanguageData.LocGroupLblGrid_1 = dataStr;
                                        break;

                                    // USERSOUND ユーザー音登録
                                    case "USERSOUND_LBL_DISPLAY_TITLE":
                                        SSConstLanguage.LanguageData.UserSoundLblDisplayTitle = dataStr;
                                        break;
                                    case "USERSOUND_LBL_SELECT_FILE":
                                        SSConstLanguage.LanguageData.UserSoundLblSelectFile = dataStr;
                                        break;
                                    case "USERSOUND_LBL_SELECT_INDEX":
                                        SSConstLanguage.LanguageData.UserSoundLblSelectIndex = dataStr;
                                        break;
                                    case "USERSOUND_LBL_SELECT_TERM":
                                        SSConstLanguage.LanguageData.UserSoundLblSelectTerm = dataStr;
                                        break;
                                    case "USERSOUND_LBL_NUMBER_RANGE":
                                        SSConstLanguage.LanguageData.UserSoundLblNumberRange = dataStr;
                                        break;
                                    case "USERSOUND_LBL_INDEX_NUMBER":
                                        SSConstLanguage.LanguageData.UserSoundLblIndexNumber = dataStr;
                                        break;

                                    // CALL 呼出し
                                    case "CALL_LBL_NUMBER":
                                        SSConstLanguage.LanguageData.CallLblNumber = dataStr;
                                        break;

                                    // SELTER 端末選択
                                    case "SELTERM_LBL_DISPLAY_TITLE":
                                        SSConstLanguage.LanguageData.SelTermLblDisplayTitle = dataStr;
                                        break;
                                    case "SELTERM_LBL_DISPLAY_TITLE_MULTI":
                                        SSConstLanguage.LanguageData.SelTermLblDisplayTitleMulti = dataStr;
                                        break;

                                    // CAMEVENT カメライベント登録
                                    case "CAMEVENT_LBL_DISPLAY_TITLE":
                                        SSConstLanguage.LanguageData.CamEventLblDisplayTitle = dataStr;
                                        break;
                                    case "CAMEVENT_LBL_TEXT_1":
                                        SSConstLanguage.LanguageData.CamEventLblText_1 = dataStr;
                                        break;
                                    case "CAMEVENT_LBL_TEXT_2":
                                        SSConstLanguage.LanguageData.CamEventLblText_2 = dataStr;
                                        break;
                                    case "CAMEVENT_LBL_TEXT_3":
                                        SSConstLanguage.LanguageData.CamEventLblText_3 = dataStr;
                                        break;
                                    // 取込み
                                    case "CAMEVENT_LBL_BTN_GET":
                                        SSConstLanguage.LanguageData.CamEventBtnGet = dataStr;
                                        break;
                                    case "CAMEVENT_LBL_NWCAMLIST":
                                        SSConstLanguage.LanguageData.CamEventLblNwCamList = dataStr;
                                        break;
                                    case "CAMEVENT_LBL_EVENLIST":
                                        SSConstLanguage.LanguageData.CamEventLblEventList = dataStr;
                                        break;
                                    case "CAMEVENT_LBL_TERMLIST":
                                        SSConstLanguage.LanguageData.CamEventLblTermList = dataStr;
                                        break;

                                    // FW FIRMファイルのバージョンアップ
                                    case "FW_LBL_DISPLAY_TITLE":
                                        SSConstLanguage.LanguageData.FwVerUpLblDisplayTitle = dataStr;
                                        break;
                                    case "FW_LBL_TEXT_1":
                                        SSConstLanguage.LanguageData.FwVerUpLblText_1 = dataStr;
                                        break;
                                    // 参照
                                    case "FW_LBL_REFER":
                                        SSConstLanguage.LanguageData.FwVerUpBtnRefer = dataStr;
                                        break;
                                    case "FW_LBL_TEXT_2":
                                        SSConstLanguage.LanguageData.FwVerUpLblText_2 = dataStr;
                                        break;
                                    // [TBLPAGE_01上部]一覧表示ラベル
                                    // ファーム管理バージョン
                                    case "FW_LBL_FIRM_VERSION_NOTES":
                                        SSConstLanguage.LanguageData.FwVerUpLblFirmVersionNotes = dataStr;
                                        break;
                                    // ファームアップ時バージョン
                                    case "FW_LBL_FIRM_VERSION_UPDATE_NOTES":
                                        SSConstLanguage.LanguageData.FwVerUpLblFirmVersionUpdateNotes = dataStr;
                                        break;

                                    // DL ファイルのダウンロード
                                    case "DL_LBL_DISPLAY_TITLE":
                                        SSConstLanguage.LanguageData.DownLoadLblDisplayTitle = dataStr;
                                        break;
                                    case "DL_LBL_DISPLAY_TITLE_SIF":
                                        SSConstLanguage.LanguageData.DownLoadLblDisplayTitleSif = dataStr;
                                        break;
                                    case "DL_LBL_TEXT_1":
                                        SSConstLanguage.LanguageData.DownLoadLblText_1 = dataStr;
                                        break;
                                    case "DL_LBL_TEXT_2":
                                        SSConstLanguage.LanguageData.DownLoadLblText_2 = dataStr;
                                        break;
                                    case "DL_LBL_TEXT_SIF":
                                        SSConstLanguage.LanguageData.DownLoadLblText_SIF = dataStr;
                                        break;
                                    case "DL_LBL_SELECT_FILE":
                                        SSConstLanguage.LanguageData.DownLoadLblSelectFile = dataStr;
                                        break;
                                    case "DL_LBL_BTN_1":
                                        SSConstLanguage.LanguageData.DownLoadLblBtn_1 = dataStr;
                                        break;
                                    case "DL_LBL_BTNSETTING":
                                        SSConstLanguage.LanguageData.DownLoadLblSettingBtn = dataStr;
                                        break;
                                    case "DL_LBL_BTNSOUND":
                                        SSConstLanguage.LanguageData.DownLoadLblSoundBtn = dataStr;
                                        break;
                                    case "DL_LBL_BTNIMAGE":
                                        SSConstLanguage.LanguageData.DownLoadLblImageBtn = dataStr;
                                        break;
                                    case "DL_LBL_BTNSCHEDULE":
                                        // The property is spelled Schdule here and in
                                        // UpLoadSchduleBtn. Use that exact spelling when
                                        // referencing these texts.
                                        SSConstLanguage.LanguageData.DownLoadSchduleBtn = dataStr;
                                        break;
                                    case "DL_LBL_TEXT_3":
                                        SSConstLanguage.LanguageData.DownLoadLblText_3 = dataStr;
                                        break;

                                    // 証明書
                                    case "SECURITY_CERTIFICATE_SELECT":
                                        SSConstLanguage.LanguageData.SecurityCertificateSelect = dataStr;
                                        break;
                                    case "SECURITY_UPLOAD_CERTIFICATE":
                                        SSConstLanguage.LanguageData.SecurityUploadCertificate = dataStr;
                                        break;
                                    case "SECURITY_HTTPS_CERTIFICATE":
                                        SSConstLanguage.LanguageData.SecurityHTTPSCertificate = dataStr;
                                        break;
                                    case "SECURITY_IEEE802_CERTIFICATE":
                                        SSConstLanguage.LanguageData.SecurityIEEE802Certificate = dataStr;
                                        break;
                                    case "DLG_CMN_SELECT_FILE":
                                        SSConstLanguage.LanguageData.DlgCmnSelectFile = dataStr;
                                        break;
                                    // 参照
                                    case "SETTING_COM_BTN_REFER":
                                        SSConstLanguage.LanguageData.SettingComBtnRefer = dataStr;
                                        break;

                                    // SELGROUP 呼出グループ選択
                                    case "SELGROUP_LBL_DISPLAY_TITLE":
                                        // The properties for this screen are spelled SelGorup,
                                        // except SelGroupLblGroupList.
                                        SSConstLanguage.LanguageData.SelGorupLblDisplayTitle = dataStr;
                                        break;
                                    case "SELGROUP_LBL_TEXT_1":
                                        SSConstLanguage.LanguageData.SelGorupLblText_1 = dataStr;
                                        break;
                                    case "SELGROUP_LBL_GROUPLIST":
                                        SSConstLanguage.LanguageData.SelGroupLblGroupList = dataStr;
                                        break;

                                    // SELTRIGGER モード変更
                                    case "SELTRIGGER_LBL_DISPLAY_TITLE":
                                        SSConstLanguage.LanguageData.SelTriggerLblDisplayTitle = dataStr;
                                        break;
                                    case "SELTRIGGER_LBL_TEXT_1":
                                        SSConstLanguage.LanguageData.SelTriggerLblText_1 = dataStr;
                                        break;
                                    case "SELTRIGGER_LBL_LIST":
                                        SSConstLanguage.LanguageData.SelTriggerLblList = dataStr;
                                        break;
                                    // SELSCHEDULE スケジュール選択
                                    case "SELSCHEDULE_LBL_DISPLAY_TITLE":
                                        SSConstLanguage.LanguageData.SelScheduleLblDisplayTitle = dataStr;
                                        break;
                                    case "SELSCHEDULE_LBL_TEXT_1":
                                        SSConstLanguage.LanguageData.SelScheduleLblText_1 = dataStr;
                                        break;
                                    case "SELSCHEDULE_LBL_LIST":
                                        SSConstLanguage.LanguageData.SelScheduleLblList = dataStr;
                                        break;
                                    case "SELSCHEDULE_LBL_TEXT_2":
                                        SSConstLanguage.LanguageData.SelScheduleLblText_2 = dataStr;
                                        break;

                                    // GREETING_SPACE 終話履歴/メッセージの設定
                                    case "GREETING_SPACE_LBL_DISPLAY_TITLE":
                                        SSConstLanguage.LanguageData.GreetingSpaceLblDisplayTitle = dataStr;
                                        break;
                                    case "GREETING_SPACE_LBL_TEXT_1":
                                        SSConstLanguage.LanguageData.GreetingSpaceLblText_1 = dataStr;
                                        break;

                                    // NEWCREATE 新規作成
                                    case "NEWCREATE_LBL_DISPLAY_TITLE":
                                        SSConstLanguage.LanguageData.NewCreateLblDisplayTitle = dataStr;
                                        break;
                                    case "NEWCREATE_LBL_TEXT_1":
                                        SSConstLanguage.LanguageData.NewCreateLblText_1 = dataStr;
                                        break;
                                    case "NEWCREATE_LBL_TEXT_2":
                                        SSConstLanguage.LanguageData.NewCreateLblText_2 = dataStr;
                                        break;
                                    case "NEWCREATE_LBL_TEXT_3":
                                        SSConstLanguage.LanguageData.NewCreateLblText_3 = dataStr;
                                        break;
                                    // はい
                                    case "NEWCREATE_LBL_RDO_YES":
                                        SSConstLanguage.LanguageData.NewCreateRdoYes = dataStr;
                                        break;
                                    // いいえ
                                    case "NEWCREATE_LBL_RDO_NO":
                                        SSConstLanguage.LanguageData.NewCreateRdoNo = dataStr;
                                        break;
                                    // 親機
                                    case "NEWCREATE_LBL_MASTER_STATIONS":
                                        SSConstLanguage.LanguageData.NewCreateMasterStations = dataStr;
                                        break;
                                    // 壁アダプタ
                                    case "NEWCREATE_LBL_VIDEO_STATIONS":
                                        SSConstLanguage.LanguageData.NewCreateVideoStations = dataStr;
                                        break;
                                    // 増設アダプタ
                                    case "NEWCREATE_LBL_AUDIO_STATIONS":
                                        SSConstLanguage.LanguageData.NewCreateAudioStations = dataStr;
                                        break;
                                    // 他アプリから
                                    case "NEWCREATE_LBL_OTHERS":
                                        SSConstLanguage.LanguageData.NewCreateOthers = dataStr;
                                        break;
                                    case "NEWCREATE_LBL_WIZARD_USE":
                                        SSConstLanguage.LanguageData.NewCreateWizardUse = dataStr;
                                        break;
                                    // 前回終了時の状態へ戻す
                                    case "NEWCREATE_BTN_RESTORE":
                                        SSConstLanguage.LanguageData.NewCreateBtnRestore = dataStr;
                                        break;
                                    // 設定ファイル読み込み
                                    case "NEWCREATE_BTN_FILEREAD":
                                        SSConstLanguage.LanguageData.NewCreateBtnFileRead = dataStr;
                                        break;

                                    // SYSTEM_CONFIG_INPUT システム情報入力
                                    case "SYSTEM_CONFIG_INPUT_LBL_DISPLAY_TITLE":
                                        SSConstLanguage.LanguageData.SystemConfigInputLblDisplayTitle = dataStr;
                                        break;
                                    // データ送信開始
                                    case "SYSTEM_CONFIG_INPUT_BTN_INPUT":
                                        SSConstLanguage.LanguageData.SystemConfigInputBtnInput = dataStr;
                                        break;
                                    case "SYSTEM_CONFIG_INPUT_SELECT_MSG":
                                        SSConstLanguage.LanguageData.SystemConfigInputSelectMsg = dataStr;
                                        break;
                                    // メッセージ書込み後再起動してください
                                    case "SYSTEM_CONFIG_INPUT_EXPLAIN1":
                                        SSConstLanguage.LanguageData.SystemConfigInputExplain1 = dataStr;
                                        break;
                                    // 書込み.
                                    case "SYSTEM_CONFIG_INPUT_EXPLAIN2":
                                        SSConstLanguage.LanguageData.SystemConfigInputExplain2 = dataStr;
                                        break;
                                    case "SYSTEM_CONFIG_INPUT_EXPLAIN2NG":
                                        SSConstLanguage.LanguageData.SystemConfigInputExplain2ng = dataStr;
                                        break;
                                    // 呼出先登録失敗.
                                    case "SYSTEM_CONFIG_INPUT_EXPLAIN3":
                                        SSConstLanguage.LanguageData.SystemConfigInputExplain3 = dataStr;
                                        break;
                                    case "SYSTEM_CONFIG_INPUT_EXPLAIN3NG":
                                        SSConstLanguage.LanguageData.SystemConfigInputExplain3ng = dataStr;
                                        break;
                                    case "SYSTEM_CONFIG_INPUT_EXPLAIN3NG2":
                                        SSConstLanguage.LanguageData.SystemConfigInputExplain3ng2 = dataStr;
                                        break;
                                    case "SYSTEM_CONFIG_INPUT_EXPLAIN3NG3":
                                        SSConstLanguage.LanguageData.SystemConfigInputExplain3ng3 = dataStr;
                                        break;
                                    case "SYSTEM_CONFIG_INPUT_EXPLAIN3NG4":
                                        SSConstLanguage.LanguageData.SystemConfigInputExplain3ng4 = dataStr;
                                        break;
                                    case "SYSTEM_CONFIG_INPUT_EXPLAIN3NG5":
                                        SSConstLanguage.LanguageData.SystemConfigInputExplain3ng5 = dataStr;
                                        break;
                                    // 呼出先file ﾊﾞｰｼﾞｮﾝ
                                    case "SYSTEM_CONFIG_INPUT_INI_VER":
                                        SSConstLanguage.LanguageData.SystemConfigInputIniVer = dataStr;
                                        break;
                                    // 選択解除
                                    case "SYSTEM_CONFIG_INPUT_CHB_LABEL":
                                        SSConstLanguage.LanguageData.SystemConfigInputChbLabel = dataStr;
                                        break;

                                    // SYSTEM_CONFIG システム情報
                                    case "SYSTEM_CONFIG_LBL_DISPLAY_TITLE":
                                        SSConstLanguage.LanguageData.SystemConfigLblDisplayTitle = dataStr;
                                        break;
                                    case "SYSTEM_CONFIG_LBL_GROUP1":
                                        SSConstLanguage.LanguageData.SystemConfigLblGroup1 = dataStr;
                                        break;
                                    case "SYSTEM_CONFIG_BTN_ADDRESSBOOK":
                                        SSConstLanguage.LanguageData.SystemConfigBtnAddressbook = dataStr;
                                        break;
                                    case "SYSTEM_CONFIG_BTN_ELCKEY":
                                        SSConstLanguage.LanguageData.SystemConfigBtnElcKey = dataStr;
                                        break;
                                    case "SYSTEM_CONFIG_BTN_SYSTEM":
                                        SSConstLanguage.LanguageData.SystemConfigBtnSystem = dataStr;
                                        break;
                                    case "SYSTEM_CONFIG_BTN_IPAUTO":
                                        SSConstLanguage.LanguageData.SystemConfigBtnIpAuto = dataStr;
                                        break;
                                    case "SYSTEM_CONFIG_LBL_GROUP2":
                                        SSConstLanguage.LanguageData.SystemConfigLblGroup2 = dataStr;
                                        break;
                                    case "SYSTEM_CONFIG_BTN_TERM_ADD":
                                        SSConstLanguage.LanguageData.SystemConfigBtnTermAdd = dataStr;
                                        break;
                                    case "SYSTEM_CONFIG_BTN_TERM_DEL":
                                        SSConstLanguage.LanguageData.SystemConfigBtnTermDel = dataStr;
                                        break;
                                    case "SYSTEM_CONFIG_LBL_IP_VERSION":
                                        SSConstLanguage.LanguageData.SystemConfigLblIpVersion = dataStr;
                                        break;

                                    // SYSTEM_CONFIG_OUTPUT システム情報
                                    case "SYSTEM_CONFIG_OUTPUT_LBL_DISPLAY_TITLE":
                                        SSConstLanguage.LanguageData.SystemConfigOutputLblDisplayTitle = dataStr;
                                        break;
                                    case "SYSTEM_CONFIG_OUTPUT_SELECT_MSG":
                                        SSConstLanguage.LanguageData.SystemConfigOutputSelectMsg = dataStr;
                                        break;
                                    // 現在設定されているシステム情報テーブルを出力します。\nよろしいですか？
                                    case "SYSTEM_CONFIG_OUTPUT_EXPLAIN1":
                                        // The SYSTEM_CONFIG_OUTPUT keys feed properties spelled
                                        // Sytem, without the second s.
                                        SSConstLanguage.LanguageData.SytemConfigOutputExplain1 = dataStr;
                                        break;
                                    // システム情報テーブルを出力します
                                    case "SYSTEM_CONFIG_OUTPUT_EXPLAIN1_WIZARD":
                                        SSConstLanguage.LanguageData.SytemConfigOutputExplain1Wizard = dataStr;
                                        break;
                                    // 書き込み完了
                                    case "SYSTEM_CONFIG_OUTPUT_EXPLAIN2":
                                        SSConstLanguage.LanguageData.SytemConfigOutputExplain2 = dataStr;
                                        break;
                                    // 書込み失敗
                                    case "SYSTEM_CONFIG_OUTPUT_EXPLAIN3":
                                        SSConstLanguage.LanguageData.SytemConfigOutputExplain3 = dataStr;
                                        break;
                                    case "SYSTEM_CONFIG_OUTPUT_EXPLAIN3_WIZARD":
                                        SSConstLanguage.LanguageData.SytemConfigOutputExplain3Wizard = dataStr;
                                        break;
                                    // 出力する
                                    case "SYSTEM_CONFIG_OUTPUT_LBL_BTN_OUTPUT":
                                        SSConstLanguage.LanguageData.SytemConfigOutputBtnOutput = dataStr;
                                        break;

                                    // SELSYSTEM システム選択
                                    case "SELSYSTEM_LBL_DISPLAY_TITLE":
                                        SSConstLanguage.LanguageData.SelSystemLblDisplayTitle = dataStr;
                                        break;
                                    case "SELSYSTEM_LBL_TEXT_1":
                                        SSConstLanguage.LanguageData.SelSystemLblText_1 = dataStr;
                                        break;

                                    // DELSYSTEM システム削除
                                    case "DELSYSTEM_LBL_DISPLAY_TITLE":
                                        SSConstLanguage.LanguageData.DelSystemLblDisplayTitle = dataStr;
                                        break;
                                    case "DELSYSTEM_LBL_TEXT_1":
                                        SSConstLanguage.LanguageData.DelSystemLblText_1 = dataStr;
                                        break;

                                    // UPLOAD ファイルのアップロード
                                    case "UL_LBL_DISPLAY_TITLE":
                                        SSConstLanguage.LanguageData.UpLoadLblDisplayTitle = dataStr;
                                        break;
                                    case "UL_LBL_DISPLAY_TITLE_SIF":
                                        SSConstLanguage.LanguageData.UpLoadLblDisplayTitleSif = dataStr;
                                        break;
                                    case "UL_LBL_DISPLAY_TITLE_SCH":
                                        SSConstLanguage.LanguageData.UpLoadLblDisplayTitleSch = dataStr;
                                        break;
                                    case "UL_LBL_DISPLAY_TITLE_CERTIFICATE":
                                        SSConstLanguage.LanguageData.UpLoadLblDisplayTitleCertificate = dataStr;
                                        break;
                                    case "UL_LBL_TEXT_1":
                                        SSConstLanguage.LanguageData.UpLoadLblText_1 = dataStr;
                                        break;
                                    case "UL_LBL_BTN_START":
                                        SSConstLanguage.LanguageData.UpLoadBtnStart = dataStr;
                                        break;
                                    case "UL_LBL_TEXT_SIF":
                                        SSConstLanguage.LanguageData.UpLoadLblText_SIF = dataStr;
                                        break;
                                    case "UL_LBL_BTNSETTING":
                                        SSConstLanguage.LanguageData.UpLoadLblSettingBtn = dataStr;
                                        break;
                                    case "UL_LBL_BTNSOUND":
                                        SSConstLanguage.LanguageData.UpLoadSoundBtn = dataStr;
                                        break;
                                    case "UL_LBL_BTNIMAGE":
                                        SSConstLanguage.LanguageData.UpLoadImageBtn = dataStr;
                                        break;
                                    case "UL_LBL_BTNSCHEDULE":
                                        SSConstLanguage.LanguageData.UpLoadSchduleBtn = dataStr;
                                        break;
                                    case "UL_LBL_TEXT_2":
                                        SSConstLanguage.LanguageData.UpLoadLblText_2 = dataStr;
                                        break;
                                    case "UL_LBL_SELECT_FILE":
                                        SSConstLanguage.LanguageData.UpLoadLblSelectFile = dataStr;
                                        break;
                                    case "UL_LBL_TEXT_3":
                                        SSConstLanguage.LanguageData.UpLoadLblText_3 = dataStr;
                                        break;
                                    case "UL_LBL_TEXT_4":
                                        SSConstLanguage.LanguageData.UpLoadLblText_4 = dataStr;
                                        break;
                                    case "UL_LBL_BTN_DAYTIMESET":
                                        SSConstLanguage.LanguageData.UpLoadDayTimeSetBtn = dataStr;
                                        break;

                                    // FILEREAD SS設定ファイル読み込み
                                    case "FILEREAD_LBL_DISPLAY_TITLE":
                                        SSConstLanguage.LanguageData.FileReadLblDisplayTitle = dataStr;
                                        break;
                                    case "FILEREAD_LBL_TEXT_1":
                                        SSConstLanguage.LanguageData.FileReadLblText_1 = dataStr;
                                        break;
                                    case "FILEREAD_LBL_BTN_REFER":
                                        SSConstLanguage.LanguageData.FileReadBtnRefer = dataStr;
                                        break;
                                    case "FILEREAD_LBL_TEXT_2":
                                        SSConstLanguage.LanguageData.FileReadLblText_2 = dataStr;
                                        break;
                                    case "FILEREAD_LBL_BTN_START":
                                        SSConstLanguage.LanguageData.FileReadBtnStart = dataStr;
                                        break;

                                    // SSFILEOUTPUT 支援ソフトファイル生成
                                    case "SSFILEOUTPUT_LBL_DISPLAY_TITLE":
                                        SSConstLanguage.LanguageData.SSFileOutputLblDisplayTitle = dataStr;
                                        break;
                                    case "SSFILEOUTPUT_LBL_TEXT_1":
                                        SSConstLanguage.LanguageData.SSFileOutputLblText_1 = dataStr;
                                        break;
                                    case "SSFILEOUTPUT_LBL_BTN_REFER":
                                        SSConstLanguage.LanguageData.SSFileOutputBtnRefer = dataStr;
                                        break;
                                    case "SSFILEOUTPUT_LBL_BTN_OUTPUT":
                                        SSConstLanguage.LanguageData.SSFileOutputBtnOutput = dataStr;
                                        break;

                                    // SYS ソフトウェア情報
                                    case "SYS_LBL_DISPLAY_TEXT":
                                        // SYS_LBL_DISPLAY_TEXT feeds SysLblDisplayTitle. The key
                                        // ends in TEXT but the property ends in Title.
                                        SSConstLanguage.LanguageData.SysLblDisplayTitle = dataStr;
                                        break;
                                    case "SYS_LBL_TEXT_1":
                                        SSConstLanguage.LanguageData.SysLblText_1 = dataStr;
                                        break;
                                    case "SYS_LBL_TEXT_2":
                                        SSConstLanguage.LanguageData.SysLblText_2 = dataStr;
                                        break;
                                    case "SYS_LBL_ADMIN_ID":
                                        SSConstLanguage.LanguageData.SysLblAdminId = dataStr;
                                        break;
                                    case "SYS_LBL_ADMIN_PASS":
                                        SSConstLanguage.LanguageData.SysLblAdminPass = dataStr;
                                        break;
                                    case "SYS_LBL_BROADCAST_NIC":
                                        SSConstLanguage.LanguageData.SysLblBroadcastNic = dataStr;
                                        break;
                                    case "SYS_LBL_TEXT_3":
                                        SSConstLanguage.LanguageData.SysLblText_3 = dataStr;
                                        break;
                                    case "SYS_LBL_SYS_NAME":
                                        SSConstLanguage.LanguageData.SysLblSysName = dataStr;
                                        break;
                                    case "SYS_LBL_COMMUNICATION":
                                        SSConstLanguage.LanguageData.SysLblCommunication = dataStr;
                                        break;
                                    case "SYS_LBL_TEXT_4":
                                        SSConstLanguage.LanguageData.SysLblText_4 = dataStr;
                                        break;
                                    case "SYS_LBL_COMP":
                                        SSConstLanguage.LanguageData.SysLblComp = dataStr;
                                        break;
                                    case "SYS_LBL_DATA":
                                        SSConstLanguage.LanguageData.SysLblData = dataStr;
                                        break;
                                    case "SYS_LBL_CALL":
                                        SSConstLanguage.LanguageData.SysLblCall = dataStr;
                                        break;
                                    case "SYS_BTN_OK":
                                        SSConstLanguage.LanguageData.SysBtnOK = dataStr;
                                        break;
                                    case "SYS_LBL_COMMENT":
                                        SSConstLanguage.LanguageData.SysLblComment = dataStr;
                                        break;

                                    // SEARCH 端末一覧
                                    case "SEARCH_LBL_DISPLAY_TITLE":
                                        SSConstLanguage.LanguageData.SearchLblDisplayTitle = dataStr;
                                        break;
                                    case "SEARCH_LBL_TEXT_1":
                                        SSConstLanguage.LanguageData.SearchLblText_1 = dataStr;
                                        break;
                                    case "SEARCH_LBL_BTN_START":
                                        SSConstLanguage.LanguageData.SearchBtnStart = dataStr;
                                        break;

                                    // ASSOC 関連付け
                                    case "ASSOC_LBL_DISPLAY_TITLE":
                                        SSConstLanguage.LanguageData.AssocLblDisplayTitle = dataStr;
                                        break;
                                    case "ASSOC_LBL_TEXT_1":
                                        SSConstLanguage.LanguageData.AssocLblText_1 = dataStr;
                                        break;
                                    case "ASSOC_LBL_TEXT_2":
                                        SSConstLanguage.LanguageData.AssocLblText_2 = dataStr;
                                        break;
                                    case "ASSOC_LBL_RDO_TEXT_1":
                                        SSConstLanguage.LanguageData.AssocRdoText_1 = dataStr;
                                        break;
                                    case "ASSOC_LBL_RDO_TEXT_2":
                                        SSConstLanguage.LanguageData.AssocRdoText_2 = dataStr;
                                        break;
                                    case "ASSOC_LBL_BTN_EXEC":
                                        SSConstLanguage.LanguageData.AssocBtnExec = dataStr;
                                        break;
                                    case "ASSOC_LBL_BTN_TERM_SEARCH":
                                        SSConstLanguage.LanguageData.AssocBtnTermSearch = dataStr;
                                        break;
                                    case "ASSOC_LBL_TEXT_3":
                                        SSConstLanguage.LanguageData.AssocLblText_3 = dataStr;
                                        break;
                                    case "ASSOC_LBL_BTN_RELEASE":
                                        SSConstLanguage.LanguageData.AssocBtnRelease = dataStr;
                                        break;
                                    case "ASSOC_LBL_BTN_RERUN":
                                        SSConstLanguage.LanguageData.AssocBtnRerun = dataStr;
                                        break;
                                    case "ASSOC_LBL_LBL_SETTINGFILELIST":
                                        SSConstLanguage.LanguageData.AssocLblSettingFileList = dataStr;
                                        break;
                                    case "ASSOC_LBL_LBL_TERSEARCHLIST":
                                        SSConstLanguage.LanguageData.AssocLblTerSearchList = dataStr;
                                        break;
                                    case "ASSOC_LBL_LBL_ASSOCLIST":
                                        SSConstLanguage.LanguageData.AssocLblAssocList = dataStr;
                                        break;
                                    // 自動で実行
                                    case "ASSOC_LBL_BTN_AUTOMATICEXEC":
                                        SSConstLanguage.LanguageData.AssocBtnAutomaticExec = dataStr;
                                        break;
                                    case "ASSOC_LBL_CHK_ANOTHER_NET":
                                        SSConstLanguage.LanguageData.AssocChkAnotherNet = dataStr;
                                        break;
                                    case "ASSOC_LBL_CHK_ID_PASSWORD":
                                        SSConstLanguage.LanguageData.AssocChkIdPassword = dataStr;
                                        break;

                                    // FALCHANGE 変更対象端末一覧
                                    case "FALCHANGE_LBL_DISPLAY_TITLE":
                                        SSConstLanguage.LanguageData.FalChangeLblDisplayTitle = dataStr;
                                        break;
                                    case "FALCHANGE_LBL_TEXT_1":
                                        SSConstLanguage.LanguageData.FalChangeLblText_1 = dataStr;
                                        break;
                                    case "FALCHANGE_LBL_TEXT_2":
                                        SSConstLanguage.LanguageData.FalChangeLblText_2 = dataStr;
                                        break;
                                    // 再検索
                                    case "FALCHANGE_LBL_BTN_RE_SEARCH":
                                        SSConstLanguage.LanguageData.FalChangeBtnReSearch = dataStr;
                                        break;
                                    // 自動で実行
                                    case "FALCHANGE_LBL_BTN_EXEC":
                                        SSConstLanguage.LanguageData.FalChangeBtnExec = dataStr;
                                        break;
                                    // [TBLPAGE_01上部]端末探索リストラベル
                                    case "FALCHANGE_LBL_TERSEARCHLIST":
                                        SSConstLanguage.LanguageData.FalChangeLblTerSearchList = dataStr;
                                        break;
                                    // [TBLPAGE_01]グリッドラベル
                                    case "FALCHANGE_LBL_TERS_GRID_1":
                                        SSConstLanguage.LanguageData.FalChangeLblTerSGrid_1 = dataStr;
                                        break;

                                    // VER バージョン情報
                                    case "VER_LBL_DISPLAY_TITLE":
                                        SSConstLanguage.LanguageData.VerLblDisplayTitle = dataStr;
                                        break;
                                    case "VER_LBL_VERSION":
                                        SSConstLanguage.LanguageData.VerLblVersion = dataStr;
                                        break;
                                    case "VER_LBL_COPY":
                                        SSConstLanguage.LanguageData.VerLblCopy = dataStr;
                                        break;

                                    // RESTORE 解除キー認証録
                                    case "RESTORE_LBL_DISPLAY_TITLE":
                                        SSConstLanguage.LanguageData.RestoreLblDisplayTitle = dataStr;
                                        break;
                                    case "RESTORE_LBL_TEXT_1":
                                        SSConstLanguage.LanguageData.RestoreLblText_1 = dataStr;
                                        break;
                                    case "RESTORE_LBL_COMMUNICATION":
                                        SSConstLanguage.LanguageData.RestoreLblCommunication = dataStr;
                                        break;
                                    case "RESTORE_LBL_TEXT_2":
                                        SSConstLanguage.LanguageData.RestoreLblText_2 = dataStr;
                                        break;
                                    case "RESTORE_LBL_BTN_SEARCH":
                                        SSConstLanguage.LanguageData.RestoreBtnSearch = dataStr;
                                        break;
                                    case "RESTORE_LBL_BTN_RESTORE":
                                        SSConstLanguage.LanguageData.RestoreBtnRestore = dataStr;
                                        break;
                                    case "RESTORE_LBL_GRID_ID":
                                        SSConstLanguage.LanguageData.RestoreGridId = dataStr;
                                        break;
                                    case "RESTORE_LBL_GRID_PASSWORD":
                                        SSConstLanguage.LanguageData.RestoreGridPassword = dataStr;
                                        break;

                                    // SELCAMERA カメラ選択
                                    case "SELCAMERA_LBL_DISPLAY_TITLE":
                                        SSConstLanguage.LanguageData.SelCameraLblDisplayTitle = dataStr;
                                        break;
                                    case "SELCAMERA_LBL_TEXT_1":
                                        SSConstLanguage.LanguageData.SelCameraLblText_1 = dataStr;
                                        break;

                                    // MSGBOX メッセージボックス
                                    case "MSGBOX_LBL_BTN_YES":
                                        SSConstLanguage.LanguageData.MsgBoxLblBtnYes = dataStr;
                                        break;
                                    case "MSGBOX_LBL_BTN_NO":
                                        SSConstLanguage.LanguageData.MsgBoxLblBtnNo = dataStr;
                                        break;

                                    // INITIALIZE システム初期化
                                    case "INITIALIZE_LBL_TEXT_1":
                                        SSConstLanguage.LanguageData.InitializeLblText_1 = dataStr;
                                        break;
                                    // ヘルプ
                                    case "HELP_TITLE":
                                        SSConstLanguage.LanguageData.HelpTitle = dataStr;
                                        break;
                                    // 項目
                                    case "HELP_MOVE":
                                        SSConstLanguage.LanguageData.HelpMove = dataStr;
                                        break;
                                    // 説明
                                    case "HELP_DESC":
                                        SSConstLanguage.LanguageData.HelpDesc = dataStr;
                                        break;
                                    // 設定値
                                    case "HELP_VALUE":
                                        SSConstLanguage.LanguageData.HelpValue = dataStr;
                                        break;
                                    // 初期値
                                    case "HELP_INIT":
                                        SSConstLanguage.LanguageData.HelpInit = dataStr;
                                        break;
                                    // 備考
                                    case "HELP_REMARK":
                                        SSConstLanguage.LanguageData.HelpRemark = dataStr;
                                        break;


                                    default:
                                        // Any key without a dedicated property goes to the general
                                        // lookup, so a new key becomes usable without adding a
                                        // case. How a repeated key behaves there depends on
                                        // LanguageData.Add.
                                        SSConstLanguage.LanguageData.Add(keyName, dataStr);
                                        break;
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
                throw;
            }
        }
    }
}
