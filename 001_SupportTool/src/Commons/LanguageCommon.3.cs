using System;
using System.Windows.Forms;
using System.Xml;

namespace SupportTool.Commons
{
    ////////////////////////////////////////////////////////////////////////
    /// <summary>
    /// 言語切替共通クラス
    /// </summary>
    ////////////////////////////////////////////////////////////////////////
    public static class LanguageCommon
    {
        /// <summary>
        /// 画面表示データの取得(XML)
        /// </summary>
        private static void GetConfigMemberXML()
        {
            // Every failure goes to the caller, including a missing file, a read error and an
            // XmlException from malformed XML. The bare rethrow keeps the original stack trace.
            // Values stored before the failure stay assigned, so a file that breaks partway leaves
            // the earlier texts loaded and the later ones at their previous values.
            try
            {
                // ファイルフルパス
                string filepath = Application.StartupPath + @"\Config" + SSCommon.g_FileConfigCaptionList;

                // 画面表示データの格納先を用意
                Type writetype = SSConstLanguage.LanguageData.GetType();

                // 画面表示データファイルが存在するか
                if (System.IO.File.Exists(filepath) == false)
                {
                    // The file is checked before any reader is opened, so a missing file fails
                    // with FileNotFoundException and assigns nothing. The message is
                    // "ConfigMember" and FileName holds the full path that was tried. The path is
                    // built by plain string joining, with no separator added after "\Config", so
                    // g_FileConfigCaptionList has to supply its own leading separator. Otherwise
                    // the file name is joined straight onto "Config".
                    throw new System.IO.FileNotFoundException("ConfigMember", filepath);
                }

                // ファイルの読込
                using (System.IO.StreamReader reader = new System.IO.StreamReader(filepath, SSCommon.g_FileFormatEncoding))
                {
                    // XMLの解析
                    using (XmlReader configmember = XmlReader.Create((System.IO.TextReader)reader))
                    {
                        // Both variables are declared outside the loop, so each CONFIG element
                        // writes over the pair left by the one before. The later reads of Value
                        // decide what gets stored when an attribute is missing.
                        string settingname = string.Empty;
                        // The initial empty string is never stored on its own. Both variables are
                        // always reassigned from the reader before the switch runs.
                        string settingtext = string.Empty;

                        // CONFIGを取得
                        while (configmember.Read())
                        {
                            // カレントノード移動
                            configmember.MoveToContent();

                            // CONFIGの場合
                            if ((configmember.LocalName == "CONFIG") && (configmember.NodeType == XmlNodeType.Element) && (configmember.HasAttributes == true))
                            {
                                // 属性値取得
                                configmember.MoveToAttribute("KEYNAME");
                                // When KEYNAME is missing, MoveToAttribute returns false and the
                                // reader stays on the element. An element's Value is an empty
                                // string, so the key becomes "" and the entry falls through to the
                                // default branch.
                                settingname = configmember.Value;   // Keyの値
                                configmember.MoveToAttribute("TEXT");
                                // When TEXT is missing, MoveToAttribute returns false and the
                                // reader stays on the KEYNAME attribute from the line above. The
                                // stored text is then the key name itself. For example, <CONFIG
                                // KEYNAME="CMN_OR"/> sets CmnOr to "CMN_OR". Attribute values are
                                // normalised by the XML parser, so a literal line break inside
                                // TEXT arrives as a space, while an entity such as &#10; keeps the
                                // newline. Leading and trailing spaces are kept as written.
                                settingtext = configmember.Value;   //設定値

                                // 値格納
                                switch (settingname)
                                {
                                    // 共通メッセージ名
                                    case "CMN_MESSAGE_CAPTION":
                                        // Each named key is matched with a case-sensitive, exact
                                        // comparison. A key in the file that differs by case or by
                                        // one letter is not assigned here and goes to the default
                                        // branch instead, and this field keeps whatever value it
                                        // had before. If the same key appears twice, the later
                                        // element wins, because each case is a plain assignment.
                                        SSConstLanguage.LanguageData.CmnMessageCaption = settingtext;
                                        // continue goes back to the outer while loop. Nothing
                                        // follows the switch in the loop body, so the effect
                                        // matches a break, and every case ends this way.
                                        continue;
                                    // 共通ユニット名
                                    case "CMN_MAIN_CAPTION":
                                        SSConstLanguage.LanguageData.CmnMainCaption = settingtext;
                                        continue;
                                    // 共通ボタン
                                    case "CMN_BTN_LIST":
                                        SSConstLanguage.LanguageData.CmnBtnList = settingtext;
                                        continue;
                                    // 共通ボタン
                                    case "CMN_BTN_TERMINAL":
                                        SSConstLanguage.LanguageData.CmnBtnTerminal = settingtext;
                                        continue;
                                    // 共通メッセージ名
                                    case "CMN_MESSAGE_CALL_SETTING":
                                        SSConstLanguage.LanguageData.CmnCallSettingMsg = settingtext;
                                        continue;
                                    // 共通メッセージ名
                                    case "CMN_MESSAGE_CSR":
                                        SSConstLanguage.LanguageData.CmnCsrMsg = settingtext;
                                        continue;
                                    // 共通メッセージ名
                                    case "CMN_MESSAGE_TERM_FORMAT":
                                        SSConstLanguage.LanguageData.CmnTerminalFormatMsg = settingtext;
                                        continue;
                                    // 共通
                                    case "CMN_ALL_DEVICE":
                                        SSConstLanguage.LanguageData.CmnAllDevice = settingtext;
                                        continue;
                                    // 共通
                                    case "CMN_SEPARATOR":
                                        // The separator is stored exactly as the attribute gives
                                        // it, after XML attribute normalisation. A space or tab in
                                        // the file becomes a single space character, so a
                                        // separator that must hold a newline has to be written
                                        // with a character reference.
                                        SSConstLanguage.LanguageData.CmnSeparator = settingtext;
                                        continue;
                                    // 共通
                                    case "CMN_OR":
                                        SSConstLanguage.LanguageData.CmnOr = settingtext;
                                        continue;
                                    // 共通
                                    case "CMN_BRACKETS_OPEN":
                                        // The opening and closing bracket texts are stored
                                        // separately, with no check that they pair up. Whatever
                                        // the file gives for each is used as is.
                                        SSConstLanguage.LanguageData.CmnBracketsOpen = settingtext;
                                        continue;
                                    // 共通
                                    case "CMN_BRACKETS_CLOSE":
                                        SSConstLanguage.LanguageData.CmnBracketsClose = settingtext;
                                        continue;
                                    // 共通
                                    case "CMN_BRACKETS_HYPHEN_OPEN":
                                        SSConstLanguage.LanguageData.CmnBracketsHyphenOpen = settingtext;
                                        continue;
                                    // 共通
                                    case "CMN_ZERO_MANUAL":
                                        // This key is stored on SSConstLanguage itself, not on
                                        // LanguageData like the other CMN_ keys. Code that reads
                                        // it has to look there.
                                        SSConstLanguage.CmnZeroManual = settingtext;
                                        continue;
                                    // 時刻設定
                                    case "MAIN_TITLE_DATE_TIME_SETTING":
                                        SSConstLanguage.LanguageData.TitleDateTimeSetting = settingtext;
                                        continue;
                                    // ネットワークカメラ登録
                                    case "MAIN_TITLE_RESISTED_NW_CAM":
                                        SSConstLanguage.LanguageData.TitleResistedCamera = settingtext;
                                        continue;
                                    // 端末設定
                                    case "MAIN_TITLE_TERM_SEARCH":
                                        SSConstLanguage.LanguageData.TitleTerSearch = settingtext;
                                        continue;
                                    // 異常情報
                                    case "MAIN_TITLE_ERR_TERM_CHANGE":
                                        SSConstLanguage.LanguageData.TitleErrorChange = settingtext;
                                        continue;
                                    // 失敗一覧
                                    case "MAIN_TITLE_FAIL_TERM":
                                        SSConstLanguage.LanguageData.TitleFailTerminal = settingtext;
                                        continue;
                                    // ダウンロード
                                    case "MAIN_TITLE_DOWNLOAD":
                                        SSConstLanguage.LanguageData.TitleDownload = settingtext;
                                        continue;
                                    // アップロード
                                    case "MAIN_TITLE_UPLOAD":
                                        SSConstLanguage.LanguageData.TitleUpload = settingtext;
                                        continue;
                                    // 読込み
                                    case "MAIN_TITLE_LOAD":
                                        SSConstLanguage.LanguageData.TitleLoad = settingtext;
                                        continue;
                                    // バージョンアップ
                                    case "MAIN_TITLE_UNIT_TYPE_NAME":
                                        SSConstLanguage.LanguageData.MainTitleUnitTypeName = settingtext;
                                        continue;
                                    // ヘルプ
                                    case "MAIN_TITLE_HELP_DISPLAY_NAME":
                                        SSConstLanguage.LanguageData.MainTitleHelpDisplayName = settingtext;
                                        continue;
                                    // バージョンアップ
                                    case "MAIN_TITLE_UNIT_TYPE":
                                        SSConstLanguage.LanguageData.MainTitleUnitType = settingtext;
                                        continue;
                                    // すべてのファイル (*.*)|*.*
                                    case "FILTER_ALL_FILE_SELECT":
                                        // This text has the file-dialog filter form
                                        // "description|pattern", for example "All files
                                        // (*.*)|*.*". A FileDialog throws ArgumentException when
                                        // Filter is set to a string whose parts do not pair up
                                        // around '|'. The translated text must therefore keep the
                                        // bar and the pattern unchanged.
                                        SSConstLanguage.LanguageData.DlgFilterAllSelectDialog = settingtext;
                                        continue;
                                    // 設定管理用ファイル (*.ini)|*.ini
                                    case "FILTER_INI_FILE_SELECT":
                                        // The same filter rule applies. Only the description
                                        // before '|' should change between languages, and "*.ini"
                                        // must stay intact after the bar.
                                        SSConstLanguage.LanguageData.DlgFilterIniSelectDialog = settingtext;
                                        continue;
                                    // 音声ファイル (*.wav)|*.wav
                                    case "FILTER_WAV_FILE_SELECT":
                                        // The same filter rule applies, with the pattern "*.wav"
                                        // after the bar.
                                        SSConstLanguage.LanguageData.DlgFilterWavSelectDialog = settingtext;
                                        continue;
                                    // テキストファイル (*.txt)|*.txt
                                    case "FILTER_TXT_FILE_SELECT":
                                        // The same filter rule applies, with the pattern "*.txt"
                                        // after the bar.
                                        SSConstLanguage.LanguageData.DlgFilterTxtSelectDialog = settingtext;
                                        continue;
                                    // 画像ファイル (*.png)|*.png
                                    case "FILTER_PNG_FILE_SELECT":
                                        // The same filter rule applies, with the pattern "*.png"
                                        // after the bar.
                                        SSConstLanguage.LanguageData.DlgFilterPngSelectDialog = settingtext;
                                        continue;
                                    // SIFダウンロード
                                    case "MAIN_TITLE_SIFDOWNLOAD":
                                        SSConstLanguage.LanguageData.TitleSIFDownload = settingtext;
                                        continue;
                                    // SIFアップロード
                                    case "MAIN_TITLE_SIFUPLOAD":
                                        SSConstLanguage.LanguageData.TitleSIFUpload = settingtext;
                                        continue;
                                    // コピー
                                    case "CONTEXT_COPY":
                                        SSConstLanguage.LanguageData.ContextCopy = settingtext;
                                        continue;
                                    // 貼り付け
                                    case "CONTEXT_PASTE":
                                        SSConstLanguage.LanguageData.ContextPaste = settingtext;
                                        continue;
                                    // 未実行
                                    case "ST_GRID_NOT_EXEC":
                                        SSConstLanguage.LanguageData.StGridNotExec = settingtext;
                                        continue;
                                    // 完了
                                    case "ST_GRID_COMP":
                                        SSConstLanguage.LanguageData.StGridComp = settingtext;
                                        continue;
                                    // 実行中
                                    case "ST_GRID_EXEC":
                                        SSConstLanguage.LanguageData.StGridExec = settingtext;
                                        continue;
                                    // 終了
                                    case "ST_GRID_FIN":
                                        SSConstLanguage.LanguageData.StGridFin = settingtext;
                                        continue;
                                    // 失敗(通信エラー)
                                    case "ST_GRID_FAILURE":
                                        SSConstLanguage.LanguageData.StGridFailure = settingtext;
                                        continue;
                                    // 反映完了
                                    case "ST_GRID_REFRECT_COMP":
                                        SSConstLanguage.LanguageData.StGridRefrectComp = settingtext;
                                        continue;
                                    // 反映不可
                                    case "ST_GRID_IMPOSSIBLE":
                                        SSConstLanguage.LanguageData.StGridImpossible = settingtext;
                                        continue;
                                    // 未選択
                                    case "ST_GRID_NOTSELECT":
                                        SSConstLanguage.LanguageData.StGridNotSelect = settingtext;
                                        continue;
                                    // SDカードなし
                                    case "ST_GRID_NO_SDCARD":
                                        SSConstLanguage.LanguageData.StGridNoSDCard = settingtext;
                                        continue;
                                    // OK
                                    case "ST_WATCH_OK":
                                        SSConstLanguage.LanguageData.StWatchOk = settingtext;
                                        continue;
                                    // NG
                                    case "ST_WATCH_NG":
                                        SSConstLanguage.LanguageData.StWatchNg = settingtext;
                                        continue;
                                    // 失敗
                                    case "ST_EXEC_RESULT_FAILURE":
                                        SSConstLanguage.LanguageData.StExecResultFailure = settingtext;
                                        continue;
                                    // 認証エラー
                                    case "ST_CERTIFICATION_FAILURE":
                                        SSConstLanguage.LanguageData.StCertificationFailure = settingtext;
                                        continue;
                                    // 通信エラー
                                    case "ST_COMMUNICATION_FAILURE":
                                        SSConstLanguage.LanguageData.StCommunicationFailure = settingtext;
                                        continue;
                                    // 未登録
                                    case "ST_NOT_REGISTER":
                                        SSConstLanguage.LanguageData.StNotRegister = settingtext;
                                        continue;
                                    // 取得失敗
                                    case "ST_GET_FAILURE":
                                        SSConstLanguage.LanguageData.StGetFailure = settingtext;
                                        continue;
                                    // MSG_COM_WAR_OVERLAP_IPADDRESS
                                    case "MSG_COM_WAR_OVERLAP_IPADDRESS":
                                        // From here on, the MSG_ keys are stored on MessageCommon
                                        // rather than on SSConstLanguage.LanguageData. Moving a
                                        // key between the two changes where callers must read it.
                                        MessageCommon.MsgWarOverlapIpAddress = settingtext;
                                        continue;
                                    // MSG_COM_WAR_OVERLAP_NAME
                                    case "MSG_COM_WAR_OVERLAP_NAME":
                                        MessageCommon.MsgWarOverlapName = settingtext;
                                        continue;
                                    // MSG_COM_WAR_OVERLAP_TER_NUMBER
                                    case "MSG_COM_WAR_OVERLAP_TER_NUMBER":
                                        MessageCommon.MsgWarOverlapTerNumber = settingtext;
                                        continue;
                                    // MSG_COM_COMP_UPDATE
                                    case "MSG_COM_COMP_UPDATE":
                                        MessageCommon.MsgCompUpdate = settingtext;
                                        continue;
                                    // MSG_COM_ERR_UPDATE
                                    case "MSG_COM_ERR_UPDATE":
                                        MessageCommon.MsgErrUpdate = settingtext;
                                        continue;
                                    // MSG_COM_EXEC
                                    case "MSG_COM_EXEC":
                                        MessageCommon.MsgExec = settingtext;
                                        continue;
                                    // MSG_COM_ERR_NOT_CONFIG_FILES
                                    case "MSG_COM_ERR_NOT_CONFIG_FILES":
                                        MessageCommon.MsgErrNotConfigFiles = settingtext;
                                        continue;
                                    // MSG_COM_ERR_NOT_SETTING_FILE
                                    case "MSG_COM_ERR_NOT_SETTING_FILE":
                                        MessageCommon.MsgErrNotSettingFile = settingtext;
                                        continue;
                                    // MSG_COM_ERR_WRITE_SETTING_FILE
                                    case "MSG_COM_ERR_WRITE_SETTING_FILE":
                                        MessageCommon.MsgErrWriteSettingFile = settingtext;
                                        continue;
                                    // MSG_COM_ERR_FILESYSTEM_CHECK
                                    case "MSG_COM_ERR_FILESYSTEM_CHECK":
                                        MessageCommon.MsgErrFileSystemCheck = settingtext;
                                        continue;
                                    // MSG_COM_ERR_FILESYSTEM_CHECK_OUTPUT
                                    case "MSG_COM_ERR_FILESYSTEM_CHECK_OUTPUT":
                                        MessageCommon.MsgErrFileSystemCheckOutput = settingtext;
                                        continue;
                                    // MSG_COM_ERR_CAPACITY
                                    case "MSG_COM_ERR_CAPACITY":
                                        MessageCommon.MsgErrCapacity = settingtext;
                                        continue;
                                    // MSG_COM_WAR_INVAILD_EXTENTION
                                    case "MSG_COM_WAR_INVAILD_EXTENTION":
                                        MessageCommon.MsgWarInvalidExtention = settingtext;
                                        continue;
                                    // MSG_COM_WAR_SYSTEM_IS_BUSY
                                    case "MSG_COM_WAR_SYSTEM_IS_BUSY":
                                        MessageCommon.MsgWarSystemIsBusy = settingtext;
                                        continue;
                                    // MSG_COM_ERR_FILE_NOT_FOUND
                                    case "MSG_COM_ERR_FILE_NOT_FOUND":
                                        MessageCommon.MsgErrFileNotFound = settingtext;
                                        continue;
                                    // This case has no comment of its own in the list, but it
                                    // works like its neighbours. The key string must match the
                                    // file exactly.
                                    case "MSG_COM_WAR_FOLDER_NOT_SELECT":
                                        MessageCommon.MsgWarFolderNotSelect = settingtext;
                                        continue;
                                    // MSG_COM_COMP_FILEOUTPUT
                                    case "MSG_COM_COMP_FILEOUTPUT":
                                        MessageCommon.MsgComCompFileoutput = settingtext;
                                        continue;
                                    // MSG_COM_WAR_COLS_NOTFOUND
                                    case "MSG_COM_WAR_COLS_NOTFOUND":
                                        MessageCommon.MsgComWarColsNotfound = settingtext;
                                        continue;
                                    // MSG_COM_WAR_IPADDRESS_UNREGIST
                                    case "MSG_COM_WAR_IPADDRESS_UNREGIST":
                                        MessageCommon.MsgComWarIpAddressUnregist = settingtext;
                                        continue;
                                    // MSG_COM_WAR_IPADDRESS_UNREGIST_MULTI
                                    case "MSG_COM_WAR_IPADDRESS_UNREGIST_MULTI":
                                        MessageCommon.MsgComWarIpAddressUnregistMulti = settingtext;
                                        continue;
                                    // MSG_COM_WAR_FILE_LENGTH_OVER
                                    case "MSG_COM_WAR_FILE_LENGTH_OVER":
                                        MessageCommon.MsgComWarFileLengthOver = settingtext;
                                        continue;
                                    // The key in the file is MSG_COM_WAR_TERMINAL_NOT_FOUND. A
                                    // separate key, MSG_COM_WAR_TERM_NOT_FOUND, fills
                                    // MsgComWarTermNotFound further down. Both must be present to
                                    // fill both fields.
                                    case "MSG_COM_WAR_TERMINAL_NOT_FOUND":
                                        MessageCommon.MsgComWarTerminalNotFound = settingtext;
                                        continue;
                                    // MSG_COM_SAVING
                                    case "MSG_COM_SAVING":
                                        MessageCommon.MsgSaving = settingtext;
                                        continue;
                                    // MSG_COM_READING
                                    case "MSG_COM_READING":
                                        MessageCommon.MsgComReading = settingtext;
                                        continue;
                                    // MSG_COM_DATA_MAKE
                                    case "MSG_COM_DATA_MAKE":
                                        MessageCommon.MsgComDataMake = settingtext;
                                        continue;
                                    // MSG_COM_DATA_READ
                                    case "MSG_COM_DATA_READ":
                                        MessageCommon.MsgComDataRead = settingtext;
                                        continue;
                                    // MSG_COM_DATA_WRITE
                                    case "MSG_COM_DATA_WRITE":
                                        MessageCommon.MsgComDataWrite = settingtext;
                                        continue;
                                    // MSG_COM_COPY
                                    case "MSG_COM_COPY":
                                        MessageCommon.MsgComCopy = settingtext;
                                        continue;
                                    // MSG_COM_WAR_PREV_NOT_FOUND
                                    case "MSG_COM_WAR_PREV_NOT_FOUND":
                                        MessageCommon.MsgComWarPrevNotFound = settingtext;
                                        continue;
                                    // MSG_COM_WAR_NEXT_NOT_FOUND
                                    case "MSG_COM_WAR_NEXT_NOT_FOUND":
                                        MessageCommon.MsgComWarNextNotFound = settingtext;
                                        continue;
                                    // MSG_COM_WAR_TERM_NOT_FOUND
                                    case "MSG_COM_WAR_TERM_NOT_FOUND":
                                        // This key is different from
                                        // MSG_COM_WAR_TERMINAL_NOT_FOUND above, and each fills its
                                        // own field.
                                        MessageCommon.MsgComWarTermNotFound = settingtext;
                                        continue;
                                    // MSG_COM_WAR_CAMERA_NOT_FOUND
                                    case "MSG_COM_WAR_CAMERA_NOT_FOUND":
                                        MessageCommon.MsgComWarCameraNotFound = settingtext;
                                        continue;
                                    // The cases from here through MSG_COM_ERR_NOT_UPDATE follow
                                    // the same pattern: an exact key compare, then an assignment
                                    // to the matching MessageCommon field.
                                    case "MSG_COM_WAR_TERM_NOT_PERMIT":
                                        MessageCommon.MsgComWarTermNotPermit = settingtext;
                                        continue;
                                    case "MSG_COM_WAR_KEY_LENGTH_OVER":
                                        MessageCommon.MsgComWarKeyLengthOver = settingtext;
                                        continue;
                                    case "MSG_COM_REGISTERED_SCHEDULE":
                                        MessageCommon.MsgComRegisteredSchedule = settingtext;
                                        continue;
                                    case "MSG_COM_WAR_NOT_ENTRY_SAME_TERM":
                                        MessageCommon.MsgComWarNotEntrySameTerm = settingtext;
                                        continue;
                                    case "MSG_COM_COMP_CANCEL":
                                        MessageCommon.MsgComCompCancel = settingtext;
                                        continue;
                                    case "MSG_COM_TRANS_RESULT_OK":
                                        MessageCommon.MsgComTransResultOk = settingtext;
                                        continue;
                                    case "MSG_COM_TRANS_RESULT_NG":
                                        MessageCommon.MsgComTransResultNg = settingtext;
                                        continue;
                                    case "MSG_COM_NOT_REGISTERED":
                                        MessageCommon.MsgComNotRegistered = settingtext;
                                        continue;
                                    case "MSG_COM_NOT_REGISTERED_INPUT_NO":
                                        MessageCommon.MsgComNotRegisteredInputNo = settingtext;
                                        continue;
                                    case "MSG_COM_NOT_REGISTERED_RELATION_ITEM":
                                        MessageCommon.MsgComNotRegisteredRelationItem = settingtext;
                                        continue;
                                    case "MSG_COM_ERR_TERM_EXIST":
                                        MessageCommon.MsgComErrTermExist = settingtext;
                                        continue;
                                    case "MSG_COM_WAR_SIPPRIMARYADDRESS_UNREGIST":
                                        MessageCommon.MsgComWarSipPrimaryAddressUnregist = settingtext;
                                        continue;
                                    case "MSG_COM_ERR_SIPPRIMARYADDRESS_UNREGIST":
                                        MessageCommon.MsgComErrSipPrimaryAddressUnregist = settingtext;
                                        continue;
                                    case "MSG_COM_ERR_SIPSECONDARYADDRESS_UNREGIST":
                                        MessageCommon.MsgComErrSipSecondaryAddressUnregist = settingtext;
                                        continue;
                                    case "MSG_COM_ERR_NOT_UPDATE":
                                        MessageCommon.MsgComErrNotUpdate = settingtext;
                                        continue;
                                    // MSG_COM_ERR_NO_SCHEDLE
                                    case "MSG_COM_ERR_NO_SCHEDLE":
                                        // The key is spelled MSG_COM_ERR_NO_SCHEDLE while the
                                        // field is MsgComErrNoSchedule. The language file must use
                                        // the key spelling shown here, or the text goes to the
                                        // default lookup instead.
                                        MessageCommon.MsgComErrNoSchedule = settingtext;
                                        continue;
                                    // MSG_COM_ERR_RANGE
                                    case "MSG_COM_ERR_RANGE":
                                        MessageCommon.MsgComErrRange = settingtext;
                                        continue;
                                    // MSG_COM_WAR_NEWLINE_MAX
                                    case "MSG_COM_WAR_NEWLINE_MAX":
                                        MessageCommon.MsgComWarNewlineMax = settingtext;
                                        continue;
                                    // MSG_COM_WAR_INPUT_ERR
                                    case "MSG_COM_WAR_INPUT_ERR":
                                        MessageCommon.MsgComWarInputErr = settingtext;
                                        continue;
                                    // MSG_COM_WAR_ONLY_ONE_CONTACT_SETTING
                                    case "MSG_COM_WAR_ONLY_ONE_CONTACT_SETTING":
                                        MessageCommon.MsgComWarOnlyOneContactSetting = settingtext;
                                        continue;
                                    // MSG_COM_WAR_NOT_RELATED_SETTING
                                    case "MSG_COM_WAR_NOT_RELATED_SETTING":
                                        MessageCommon.MsgComWarNotRelatedSetting = settingtext;
                                        continue;
                                    // MSG_COM_ERR_SEPARATOR_DATA
                                    case "MSG_COM_ERR_SEPARATOR_DATA":
                                        MessageCommon.MsgComErrSeparatorData = settingtext;
                                        continue;
                                    // MSG_COM_ERR_WITH_AMPERSAND
                                    case "MSG_COM_ERR_WITH_AMPERSAND":
                                        MessageCommon.MsgComErrWithAmpersand = settingtext;
                                        continue;
                                    // MSG_COM_ERR_NEWLINE_CONVERT_CODE
                                    case "MSG_COM_ERR_NEWLINE_CONVERT_CODE":
                                        MessageCommon.MsgComErrNewlineConvertCode = settingtext;
                                        continue;
                                    // MSG_COM_WAR_MULTI_COLS_COPY
                                    case "MSG_COM_WAR_MULTI_COLS_COPY":
                                        MessageCommon.MsgComWarMultiCopy = settingtext;
                                        // This key fills MsgComWarMultiCopy. The word COLS appears
                                        // only in the key.
                                        continue;

                                    // MSG_WAR_LOGIN_ID_NOT_INPUT
                                    case "MSG_WAR_LOGIN_ID_NOT_INPUT":
                                        MessageCommon.MsgWarLoginIDNotInput = settingtext;
                                        continue;
                                    // MSG_WAR_LOGIN_PW_NOT_INPUT
                                    case "MSG_WAR_LOGIN_PW_NOT_INPUT":
                                        MessageCommon.MsgWarLoginPWNotInput = settingtext;
                                        continue;
                                    // MSG_WAR_LOGIN_ID_OR_PW
                                    case "MSG_WAR_LOGIN_ID_OR_PW":
                                        MessageCommon.MsgWarLoginIDorPW = settingtext;
                                        continue;

                                    // MSG_WAR_ADD_TERM_KIND_NOT_SELECT
                                    case "MSG_WAR_ADD_TERM_KIND_NOT_SELECT":
                                        MessageCommon.MsgAddKindNotSelect = settingtext;
                                        continue;
                                    // MSG_WAR_ADD_TERM_INV_CNT
                                    case "MSG_WAR_ADD_TERM_INV_CNT":
                                        MessageCommon.MsgAddInvalidTerminalCnt = settingtext;
                                        continue;
                                    // MSG_COMP_ADD_TERM
                                    case "MSG_COMP_ADD_TERM":
                                        MessageCommon.MsgCompAddTerm = settingtext;
                                        continue;
                                    // MSG_WAR_DEL_TERM_NOT_SELECT
                                    case "MSG_WAR_DEL_TERM_NOT_SELECT":
                                        MessageCommon.MsgWarDelTermNotSelect = settingtext;
                                        continue;
                                    // MSG_WAR_DEL_TERM_ALL_SELECT
                                    case "MSG_WAR_DEL_TERM_ALL_SELECT":
                                        MessageCommon.MsgWarDelTermAllSelect = settingtext;
                                        continue;
                                    // MSG_CONF_DEL_TERM
                                    case "MSG_CONF_DEL_TERM":
                                        MessageCommon.MsgConfDelTerm = settingtext;
                                        continue;
                                    // MSG_COMP_DEL_TERM
                                    case "MSG_COMP_DEL_TERM":
                                        MessageCommon.MsgCompDelTerm = settingtext;
                                        continue;
                                    // MSG_ERR_DEL_TERM_FALSE
                                    case "MSG_ERR_DEL_TERM_FALSE":
                                        MessageCommon.MsgErrDelTermFalse = settingtext;
                                        continue;
                                    // MSG_NOW_DEL_TERM
                                    case "MSG_NOW_DEL_TERM":
                                        MessageCommon.MsgNowDelTerm = settingtext;
                                        continue;
                                    // MSG_WAR_LOCATION_OVERLAP
                                    case "MSG_WAR_LOCATION_OVERLAP":
                                        MessageCommon.MsgWarLocationOverlap = settingtext;
                                        continue;
                                    // MSG_WAR_LOCATION_INPUT
                                    case "MSG_WAR_LOCATION_INPUT":
                                        MessageCommon.MsgWarLocationInput = settingtext;
                                        continue;
                                    // MSG_COMP_LOCATION
                                    case "MSG_COMP_LOCATION":
                                        MessageCommon.MsgCompLocation = settingtext;
                                        continue;
                                    // MSG_WAR_SET_TIME_BEFORE
                                    case "MSG_WAR_SET_TIME_BEFORE":
                                        MessageCommon.MsgWarSetTimeBefore = settingtext;
                                        continue;
                                    // MSG_WAR_SET_TIME_NO_TERM
                                    case "MSG_WAR_SET_TIME_NO_TERM":
                                        MessageCommon.MsgWarSetTimeNoTerm = settingtext;
                                        continue;
                                    // MSG_COMP_SET_TIME
                                    case "MSG_COMP_SET_TIME":
                                        MessageCommon.MsgCompSetTime = settingtext;
                                        continue;
                                    // MSG_WAR_SET_TIME_FORMAT
                                    case "MSG_WAR_SET_TIME_FORMAT":
                                        MessageCommon.MsgWarSetTimeFormat = settingtext;
                                        continue;
                                    // MSG_WAR_IP_AUTO_NO_INPUT_IP
                                    case "MSG_WAR_IP_AUTO_NO_INPUT_IP":
                                        MessageCommon.MsgWarIPAutoNoInputIP = settingtext;
                                        continue;
                                    // MSG_WAR_IP_AUTO_NO_INPUT_SUBNET
                                    case "MSG_WAR_IP_AUTO_NO_INPUT_SUBNET":
                                        MessageCommon.MsgWarIPAutoNoInputSubnet = settingtext;
                                        continue;
                                    // MSG_WAR_IP_AUTO_INPUT_IP_ERR
                                    case "MSG_WAR_IP_AUTO_INPUT_IP_ERR":
                                        MessageCommon.MsgWarIPAutoInputIPErr = settingtext;
                                        continue;
                                    // MSG_WAR_IP_AUTO_INPUT_SUBNET_ERR
                                    case "MSG_WAR_IP_AUTO_INPUT_SUBNET_ERR":
                                        MessageCommon.MsgWarIPAutoInputSubnetErr = settingtext;
                                        continue;
                                    // MSG_WAR_IP_AUTO_NO_ALLOC
                                    case "MSG_WAR_IP_AUTO_NO_ALLOC":
                                        MessageCommon.MsgWarIPAutoNoAlloc = settingtext;
                                        continue;
                                    // MSG_WAR_IP_AUTO_NO_ALLOC_IPV4
                                    case "MSG_WAR_IP_AUTO_NO_ALLOC_IPV4":
                                        MessageCommon.MsgWarIPAutoNoAllocIpv4 = settingtext;
                                        continue;
                                    // MSG_WAR_IP_AUTO_NO_ALLOC_IPV6
                                    case "MSG_WAR_IP_AUTO_NO_ALLOC_IPV6":
                                        MessageCommon.MsgWarIPAutoNoAllocIpv6 = settingtext;
                                        continue;
                                    // MSG_WAR_IP_AUTO_NOT_SELECT
                                    case "MSG_WAR_IP_AUTO_NOT_SELECT":
                                        MessageCommon.MsgWarIPAutoNotSelect = settingtext;
                                        continue;
                                    // MSG_WAR_IP_AUTO_NO_ALLOC_TERM_IPV4
                                    case "MSG_WAR_IP_AUTO_NO_ALLOC_TERM_IPV4":
                                        MessageCommon.MsgWarIPAutoNoAllocTermIpv4 = settingtext;
                                        continue;
                                    // MSG_WAR_IP_AUTO_NO_ALLOC_TERM_IPV6
                                    case "MSG_WAR_IP_AUTO_NO_ALLOC_TERM_IPV6":
                                        MessageCommon.MsgWarIPAutoNoAllocTermIpv6 = settingtext;
                                        continue;
                                    // MSG_CONF_IP_AUTO
                                    case "MSG_CONF_IP_AUTO":
                                        MessageCommon.MsgConfIPAuto = settingtext;
                                        continue;
                                    // MSG_WAR_IP_DUPLICATE
                                    case "MSG_WAR_IP_DUPLICATE":
                                        MessageCommon.MsgWarIPDuplicate = settingtext;
                                        continue;
                                    // ネットワークカメラ登録
                                    case "MSG_WAR_NW_CAM_NOT_SELECT":
                                        // This key fills a message field. The title text shown in
                                        // the comment above it belongs to
                                        // MAIN_TITLE_RESISTED_NW_CAM earlier in the list.
                                        MessageCommon.MsgWarNWCamNotSelect = settingtext;
                                        continue;
                                    // MSG_CONF_NW_CAM_DELETE
                                    case "MSG_CONF_NW_CAM_DELETE":
                                        MessageCommon.MsgConfNWCamDelete = settingtext;
                                        continue;
                                    // MSG_WAR_NW_CAM_INPUT_ERR
                                    case "MSG_WAR_NW_CAM_INPUT_ERR":
                                        MessageCommon.MsgWarNWCamInputErr = settingtext;
                                        continue;
                                    // MSG_WAR_NW_CAM_REG_NO_INPUT
                                    case "MSG_WAR_NW_CAM_REG_NO_INPUT":
                                        MessageCommon.MsgWarNwCamRegNoInput = settingtext;
                                        continue;
                                    // MSG_WAR_NW_CAM_REG_INPUT_ERR
                                    case "MSG_WAR_NW_CAM_REG_INPUT_ERR":
                                        // The key ends in INPUT_ERR but fills
                                        // MsgWarNWCamRegNotSelectNWCam. MSG_WAR_NW_CAM_INPUT_ERR,
                                        // without REG, fills MsgWarNWCamInputErr. Renaming either
                                        // side breaks this pairing without any error.
                                        MessageCommon.MsgWarNWCamRegNotSelectNWCam = settingtext;
                                        continue;
                                    // MSG_WAR_NW_CAM_REG_NOT_SELECT_IMAGE
                                    case "MSG_WAR_NW_CAM_REG_NOT_SELECT_IMAGE":
                                        MessageCommon.MsgWarNWCamRegNotSelectImage = settingtext;
                                        continue;
                                    // MSG_WAR_NW_CAM_REG_NO_IMAGE_FORM
                                    case "MSG_WAR_NW_CAM_REG_NO_IMAGE_FORM":
                                        MessageCommon.MsgWarNWCamRegNoImageForm = settingtext;
                                        continue;
                                    // MSG_WAR_NW_CAM_REG_OVER
                                    case "MSG_WAR_NW_CAM_REG_OVER":
                                        MessageCommon.MsgWarNWCamRegOver = settingtext;
                                        continue;
                                    // MSG_WAR_NW_CAM_REG_NO_CAM
                                    case "MSG_WAR_NW_CAM_REG_NO_CAM":
                                        MessageCommon.MsgWarNwCamRegNoCam = settingtext;
                                        continue;
                                    // MSG_WAR_NW_CAM_REG_NO_TERM
                                    case "MSG_WAR_NW_CAM_REG_NO_TERM":
                                        MessageCommon.MsgWarNwCamRegNoTerm = settingtext;
                                        continue;

                                    // GROUPとLOCGROUP
                                    // MSG_WAR_GROUP_MAX_CNT
                                    case "MSG_WAR_GROUP_MAX_CNT":
                                        MessageCommon.MsgWarGroupMaxCnt = settingtext;
                                        continue;
                                    // MSG_WAR_GROUP_NOT_GROUP_NUM
                                    case "MSG_WAR_GROUP_NOT_GROUP_NUM":
                                        MessageCommon.MsgWarGroupNotGroupNum = settingtext;
                                        continue;
                                    // MSG_WAR_GROUP_OVERLAP_GROUP_NUM
                                    case "MSG_WAR_GROUP_OVERLAP_GROUP_NUM":
                                        MessageCommon.MsgWarGroupOverlapGroupNum = settingtext;
                                        continue;
                                    // MSG_WAR_GROUP_NO_TERM
                                    case "MSG_WAR_GROUP_NO_TERM":
                                        MessageCommon.MsgWarGroupNoTerm = settingtext;
                                        continue;
                                    // MSG_WAR_GROUP_IP_MAX_CNT
                                    case "MSG_WAR_GROUP_IP_MAX_CNT":
                                        MessageCommon.MsgWarGroupIpMaxCnt = settingtext;
                                        continue;
                                    // MSG_WAR_GROUP_UNICAST_MAX_CNT
                                    case "MSG_WAR_GROUP_UNICAST_MAX_CNT":
                                        MessageCommon.MsgWarGroupUnicastMaxCnt = settingtext;
                                        continue;

                                    // LOCGROUP
                                    // MSG_WAR_LOC_GROUP_OVER_SELECT
                                    case "MSG_WAR_LOC_GROUP_OVER_SELECT":
                                        MessageCommon.MsgWarLocGroupOverSelect = settingtext;
                                        continue;
                                    // MSG_WAR_LOC_GROUP_NOT_SELECT_GROUP
                                    case "MSG_WAR_LOC_GROUP_NOT_SELECT_GROUP":
                                        MessageCommon.MsgWarLocGroupNotSelectGroup = settingtext;
                                        continue;
                                    // MSG_WAR_LOC_GROUP_NO_SPACE
                                    case "MSG_WAR_LOC_GROUP_NO_SPACE":
                                        MessageCommon.MsgWarLocGroupNoSpace = settingtext;
                                        continue;

                                    // UserSound
                                    // MSG_WAR_USER_SOUND_NOT_FILE
                                    case "MSG_WAR_USER_SOUND_NOT_FILE":
                                        MessageCommon.MsgWarUserSoundNotFile = settingtext;
                                        continue;
                                    // MSG_WAR_USER_SOUND_NOT_REGIST
                                    case "MSG_WAR_USER_SOUND_NOT_REGIST":
                                        MessageCommon.MsgWarUserSoundNotRegist = settingtext;
                                        continue;
                                    // MSG_WAR_USER_SOUND_FORMAT_NG
                                    case "MSG_WAR_USER_SOUND_FORMAT_NG":
                                        MessageCommon.MsgWarUserSoundFormatNg = settingtext;
                                        continue;

                                    // CallTone
                                    // MSG_WAR_CALL_GROUP_MAX_CNT
                                    case "MSG_WAR_CALL_GROUP_MAX_CNT":
                                        MessageCommon.MsgWarCallGroupMaxCnt = settingtext;
                                        continue;
                                    // MSG_WAR_CALL_IP_MAX_CNT
                                    case "MSG_WAR_CALL_IP_MAX_CNT":
                                        MessageCommon.MsgWarCallIpMaxCnt = settingtext;
                                        continue;
                                    // MSG_WAR_REVOL_LIGHT_MAX_CNT
                                    case "MSG_WAR_REVOL_LIGHT_MAX_CNT":
                                        MessageCommon.MsgWarRevolLightMaxCnt = settingtext;
                                        continue;

                                    // SelectTer
                                    // MSG_WAR_ALL_PAGE_OVER_SELECT
                                    case "MSG_WAR_ALL_PAGE_OVER_SELECT":
                                        MessageCommon.MsgWarAllPageOverSelect = settingtext;
                                        continue;
                                    // MSG_WAR_ALL_PAGE_OVER_TERMSELECT
                                    case "MSG_WAR_ALL_PAGE_OVER_TERMSELECT":
                                        MessageCommon.MsgWarAllPageOverTermselect = settingtext;
                                        continue;
                                    // MSG_WAR_SIF_COMM_DUPLICATION
                                    case "MSG_WAR_SIF_COMM_DUPLICATION":
                                        MessageCommon.MsgWarSIFCommDuplication = settingtext;
                                        continue;
                                    // MSG_WAR_TRANSFER_NUM_OVER
                                    case "MSG_WAR_TRANSFER_NUM_OVER":
                                        MessageCommon.MsgWarTransferNumOver = settingtext;
                                        continue;
                                    // MSG_WAR_TRANSFER_RE_NUM_OVER
                                    case "MSG_WAR_TRANSFER_RE_NUM_OVER":
                                        MessageCommon.MsgWarTransferReNumOver = settingtext;
                                        continue;
                                    // MSG_WAR_SELECT_TER_NOT_SELECT
                                    case "MSG_WAR_SELECT_TER_NOT_SELECT":
                                        MessageCommon.MsgWarSelectTerNotSelect = settingtext;
                                        continue;
                                    // MSG_WAR_SELECT_TER_OVER_SELECT
                                    case "MSG_WAR_SELECT_TER_OVER_SELECT":
                                        MessageCommon.MsgWarSelectTerOverSelect = settingtext;
                                        continue;
                                    // MSG_WAR_SELECT_TER_NOT_IP_MULTIPLE
                                    case "MSG_WAR_SELECT_TER_NOT_IP_MULTIPLE":
                                        MessageCommon.MsgWarSelectTerNotIpMultiple = settingtext;
                                        continue;
                                    // MSG_WAR_SELECT_GROUP_NOT_SELECT
                                    case "MSG_WAR_SELECT_GROUP_NOT_SELECT":
                                        // The key is MSG_WAR_SELECT_GROUP_NOT_SELECT but the field
                                        // is MsgWarningSelectGroupNotSelect, with "Warning"
                                        // written out. Searching for MsgWar alone will not find
                                        // it.
                                        MessageCommon.MsgWarningSelectGroupNotSelect = settingtext;
                                        continue;

                                    // NW_CAM_EVENT
                                    // MSG_WAR_NW_CAM_EVENT_NOT_SELECT_NW_CAM
                                    case "MSG_WAR_NW_CAM_EVENT_NOT_SELECT_NW_CAM":
                                        MessageCommon.MsgWarNWCamEventNotSelectNWCam = settingtext;
                                        continue;
                                    // MSG_WAR_NW_CAM_EVENT_NOT_SELECT_EVENT
                                    case "MSG_WAR_NW_CAM_EVENT_NOT_SELECT_EVENT":
                                        MessageCommon.MsgWarNWCamEventNotSelectEvent = settingtext;
                                        continue;
                                    // MSG_WAR_NW_CAM_EVENT_MAX_CNT
                                    case "MSG_WAR_NW_CAM_EVENT_MAX_CNT":
                                        MessageCommon.MsgWarNWCamEventMaxCnt = settingtext;
                                        continue;
                                    // MSG_WAR_NW_CAM_EVENT_NOT_EVENT
                                    case "MSG_WAR_NW_CAM_EVENT_NOT_EVENT":
                                        MessageCommon.MsgWarNWCamEventNotEvent = settingtext;
                                        continue;
                                    // MSG_WAR_NW_CAM_EVENT_ALREADY
                                    case "MSG_WAR_NW_CAM_EVENT_ALREADY":
                                        MessageCommon.MsgWarNwCamEventAlready = settingtext;
                                        continue;

                                    // FirmwareVerUp
                                    // MSG_WAR_FW_VER_UP_NOT_SELECT
                                    case "MSG_WAR_FW_VER_UP_NOT_SELECT":
                                        MessageCommon.MsgWarFWVerUpNotSelect = settingtext;
                                        continue;
                                    // MSG_WAR_FW_VER_UP_NOT_EXEC
                                    case "MSG_WAR_FW_VER_UP_NOT_EXEC":
                                        // The key ends in NOT_EXEC but fills
                                        // MsgWarFWVerUpNotExist. Code reading
                                        // MsgWarFWVerUpNotExist gets the text written under
                                        // MSG_WAR_FW_VER_UP_NOT_EXEC.
                                        MessageCommon.MsgWarFWVerUpNotExist = settingtext;
                                        continue;
                                    // MSG_ERR_FW_VER_UP_ERR_FILE_IX_MV
                                    case "MSG_ERR_FW_VER_UP_ERR_FILE_IX_MV":
                                        // The key ends in IX_MV and the field ends in IX_MV with
                                        // an underscore. The value is stored without any
                                        // formatting.
                                        MessageCommon.MsgErrFWVerUpErrFileIX_MV = settingtext;
                                        continue;
                                    // MSG_CONF_FW_VER_UP
                                    case "MSG_CONF_FW_VER_UP":
                                        MessageCommon.MsgConfFWVerUp = settingtext;
                                        continue;
                                    // MSG_COMP_FW_VER_UP
                                    case "MSG_COMP_FW_VER_UP":
                                        MessageCommon.MsgCompFWVerUp = settingtext;
                                        continue;
                                    // MSG_COMP_ERR_FW_VER_UP
                                    case "MSG_COMP_ERR_FW_VER_UP":
                                        MessageCommon.MsgCompErrFWVerUp = settingtext;
                                        continue;

                                    // DOWNLOAD
                                    // MSG_WAR_DOWNLOAD_NOT_SELECT
                                    case "MSG_WAR_DOWNLOAD_NOT_SELECT":
                                        MessageCommon.MsgWarDownloadNotSelect = settingtext;
                                        continue;
                                    // MSG_CONF_DOWNLOAD
                                    case "MSG_CONF_DOWNLOAD":
                                        MessageCommon.MsgConfDownload = settingtext;
                                        continue;
                                    // MSG_COMP_DOWNLOAD
                                    case "MSG_COMP_DOWNLOAD":
                                        MessageCommon.MsgCompDownload = settingtext;
                                        continue;
                                    // MSG_COMP_ERR_DOWNLOAD
                                    case "MSG_COMP_ERR_DOWNLOAD":
                                        MessageCommon.MsgCompErrDownload = settingtext;
                                        continue;
                                    // MSG_COMP_DOWNLOAD_SYSTEM_EXTEND
                                    case "MSG_COMP_DOWNLOAD_SYSTEM_EXTEND":
                                        MessageCommon.MsgCompDownloadSystemExtend = settingtext;
                                        continue;

                                    // NewSys
                                    // MSG_NEW_SYS_CREATE
                                    case "MSG_NEW_SYS_CREATE":
                                        MessageCommon.MsgNewSystemCreate = settingtext;
                                        continue;
                                    // MSG_ERR_NEW_SYS_DEVICE
                                    case "MSG_ERR_NEW_SYS_DEVICE":
                                        MessageCommon.MsgErrNewSysDevice = settingtext;
                                        continue;
                                    // MSG_ERR_NEW_SYS_CNT
                                    case "MSG_ERR_NEW_SYS_CNT":
                                        MessageCommon.MsgErrNewSysCnt = settingtext;
                                        continue;
                                    // MSG_ERR_NEW_SYS_OVERLAP
                                    case "MSG_ERR_NEW_SYS_OVERLAP":
                                        MessageCommon.MsgErrNewSysOverlap = settingtext;
                                        continue;
                                    // MSG_ERR_NEW_SYS_NAME_NO_GOOD
                                    case "MSG_ERR_NEW_SYS_NAME_NO_GOOD":
                                        MessageCommon.MsgErrNewSysNameNoGood = settingtext;
                                        continue;
                                    // MSG_ERR_NEW_SYS_NOT_NEWIX
                                    case "MSG_ERR_NEW_SYS_NOT_NEWIX":
                                        MessageCommon.MsgErrNewSysNotNewIX = settingtext;
                                        continue;
                                    // MSG_ERR_NEW_SYS_TERMMAX_CNT
                                    case "MSG_ERR_NEW_SYS_TERMMAX_CNT":
                                        MessageCommon.MsgErrNewSysTermmaxCnt = settingtext;
                                        continue;
                                    // MSG_CONF_NEW_SYS_FIN_CLE
                                    case "MSG_CONF_NEW_SYS_FIN_CLE":
                                        MessageCommon.MsgConfNewSysFinCle = settingtext;
                                        continue;
                                    // MSG_ERR_NEW_SYS_SYSTEM_ID_NO_GOOD
                                    case "MSG_ERR_NEW_SYS_SYSTEM_ID_NO_GOOD":
                                        MessageCommon.MsgErrNewSysSystemIDNoGood = settingtext;
                                        continue;
                                    // MSG_ERR_NEW_SYS_SYSTEM_PASS_NO_GOOD
                                    case "MSG_ERR_NEW_SYS_SYSTEM_PASS_NO_GOOD":
                                        MessageCommon.MsgErrNewSysSystemPassNoGood = settingtext;
                                        continue;

                                    // ErrSelectNotExists,system
                                    // MSG_ERR_SELECT_NOT_EXISTS
                                    case "MSG_ERR_SELECT_NOT_EXISTS":
                                        MessageCommon.MsgErrSelectNotExists = settingtext;
                                        continue;
                                    // MSG_EXEC_SELECT_SYSTEM_LOAD
                                    case "MSG_EXEC_SELECT_SYSTEM_LOAD":
                                        MessageCommon.MsgExecSelectSystemLoad = settingtext;
                                        continue;
                                    // MSG_ERR_SELECT_SYSTEM
                                    case "MSG_ERR_SELECT_SYSTEM":
                                        MessageCommon.MsgErrSelectSystem = settingtext;
                                        continue;
                                    // MSG_CONF_SYSTEM_DELETE
                                    case "MSG_CONF_SYSTEM_DELETE":
                                        MessageCommon.MsgConfSystemDelete = settingtext;
                                        continue;
                                    // MSG_EXEC_SYSTEM_DELETE
                                    case "MSG_EXEC_SYSTEM_DELETE":
                                        MessageCommon.MsgExecSystemDelete = settingtext;
                                        continue;
                                    // MSG_COMP_SYSTEM_DELETE
                                    case "MSG_COMP_SYSTEM_DELETE":
                                        MessageCommon.MsgCompSystemDelete = settingtext;
                                        continue;

                                    // UPLOAD
                                    // MSG_WAR_UPLOAD_NOT_SELECT
                                    case "MSG_WAR_UPLOAD_NOT_SELECT":
                                        MessageCommon.MsgWarUploadNotSelect = settingtext;
                                        continue;
                                    // MSG_CONF_UPLOAD
                                    case "MSG_CONF_UPLOAD":
                                        MessageCommon.MsgConfUpload = settingtext;
                                        continue;
                                    // MSG_COMP_UPLOAD
                                    case "MSG_COMP_UPLOAD":
                                        MessageCommon.MsgCompUpload = settingtext;
                                        continue;
                                    // MSG_COMP_ERR_UPLOAD
                                    case "MSG_COMP_ERR_UPLOAD":
                                        MessageCommon.MsgCompErrUpload = settingtext;
                                        continue;
                                    // MSG_WAR_UPLOAD_ID_PASSWORD_VULNERABILITY
                                    case "MSG_WAR_UPLOAD_ID_PASSWORD_VULNERABILITY":
                                        MessageCommon.MsgWarUploadIdPasswordVulnerability = settingtext;
                                        continue;

                                    // FileLoad
                                    // MSG_WAR_FILE_LOAD_NOT_EXIST_TERM
                                    case "MSG_WAR_FILE_LOAD_NOT_EXIST_TERM":
                                        MessageCommon.MsgWarFileLoadNotExistTerm = settingtext;
                                        continue;
                                    // MSG_WAR_FILE_LOAD_NOT_EXIST_FILE
                                    case "MSG_WAR_FILE_LOAD_NOT_EXIST_FILE":
                                        MessageCommon.MsgWarFileLoadNotExistFile = settingtext;
                                        continue;
                                    // MSG_ERR_FILE_LOAD_ERR_FILE
                                    case "MSG_ERR_FILE_LOAD_ERR_FILE":
                                        MessageCommon.MsgErrFileLoadErrFile = settingtext;
                                        continue;
                                    // MSG_ERR_FILE_LOAD_NOT_CONSISTENCY
                                    case "MSG_ERR_FILE_LOAD_NOT_CONSISTENCY":
                                        MessageCommon.MsgErrFileLoadNotConsistency = settingtext;
                                        continue;
                                    // MSG_CONF_FILE_LOAD
                                    case "MSG_CONF_FILE_LOAD":
                                        MessageCommon.MsgConfFileLoad = settingtext;
                                        continue;
                                    // MSG_ERR_FILE_LOAD_FAILE
                                    case "MSG_ERR_FILE_LOAD_FAILE":
                                        MessageCommon.MsgErrFileLoadFaile = settingtext;
                                        continue;
                                    // MSG_WAR_FILE_LOAD_SAME
                                    case "MSG_WAR_FILE_LOAD_SAME":
                                        MessageCommon.MsgWarFileLoadSame = settingtext;
                                        continue;
                                    // MSG_ERR_FILE_LOAD_SYSTEM_EXTEND
                                    case "MSG_ERR_FILE_LOAD_SYSTEM_EXTEND":
                                        MessageCommon.MsgErrFileLoadSystemExtend = settingtext;
                                        continue;

                                    // AppSetting
                                    // MSG_WAR_APP_SETTING_NO_INPUT_ID
                                    case "MSG_WAR_APP_SETTING_NO_INPUT_ID":
                                        MessageCommon.MsgWarAppSettingNoInputID = settingtext;
                                        continue;
                                    // MSG_WAR_APP_SETTING_NO_INPUT_PW
                                    case "MSG_WAR_APP_SETTING_NO_INPUT_PW":
                                        MessageCommon.MsgWarAppSettingNoInputPW = settingtext;
                                        continue;
                                    // MSG_WAR_APP_SETTING_NO_INPUT_SYS_NAME
                                    case "MSG_WAR_APP_SETTING_NO_INPUT_SYS_NAME":
                                        MessageCommon.MsgWarAppSettingNoInputSysName = settingtext;
                                        continue;
                                    // MSG_WAR_APP_SETTING_LEN_OVER_SYS_NAME
                                    case "MSG_WAR_APP_SETTING_LEN_OVER_SYS_NAME":
                                        MessageCommon.MsgWarAppSettingLenOverSysName = settingtext;
                                        continue;
                                    // MSG_WAR_APP_SETTING_LEN_OVER_COMP
                                    case "MSG_WAR_APP_SETTING_LEN_OVER_COMP":
                                        MessageCommon.MsgWarAppSettingLenOverComp = settingtext;
                                        continue;
                                    // MSG_WAR_APP_SETTING_LEN_OVER_DATA
                                    case "MSG_WAR_APP_SETTING_LEN_OVER_DATA":
                                        MessageCommon.MsgWarAppSettingLenOverData = settingtext;
                                        continue;
                                    // MSG_WAR_APP_SETTING_LEN_OVER_CALL
                                    case "MSG_WAR_APP_SETTING_LEN_OVER_CALL":
                                        MessageCommon.MsgWarAppSettingLenOverCall = settingtext;
                                        continue;

                                    // INIZip
                                    // MSG_WAR_ASSOC_NO_SELECT_FILE
                                    case "MSG_WAR_ASSOC_NO_SELECT_FILE":
                                        // The key says NO_SELECT_FILE while the field says
                                        // NotSelectFile. The file must use the key as written
                                        // here.
                                        MessageCommon.MsgWarAssocNotSelectFile = settingtext;
                                        continue;
                                    // MSG_WAR_ASSOC_NO_INPUT_MAC
                                    case "MSG_WAR_ASSOC_NO_INPUT_MAC":
                                        MessageCommon.MsgWarAssocNoInputMAC = settingtext;
                                        continue;
                                    // MSG_WAR_ASSOC_NOT_SELECT_TERM_EXEC
                                    case "MSG_WAR_ASSOC_NOT_SELECT_TERM_EXEC":
                                        MessageCommon.MsgWarAssocNotSelectTermExec = settingtext;
                                        continue;
                                    // MSG_WAR_ASSOC_NOT_SELECT_TERM_CANCEL
                                    case "MSG_WAR_ASSOC_NOT_SELECT_TERM_CANCEL":
                                        MessageCommon.MsgWarAssocNotSelectTermCancel = settingtext;
                                        continue;
                                    // MSG_WAR_ASSOC_NOT_SELECT_TERM_RETRY
                                    case "MSG_WAR_ASSOC_NOT_SELECT_TERM_RETRY":
                                        MessageCommon.MsgWarAssocNotSelectTermRetry = settingtext;
                                        continue;
                                    // MSG_WAR_ASSOC_RETRY_FAIL_ONLY
                                    case "MSG_WAR_ASSOC_RETRY_FAIL_ONLY":
                                        MessageCommon.MsgWarAssocRetryFailOnly = settingtext;
                                        continue;
                                    // MSG_WAR_ASSOC_NOT_FOUND_TERM
                                    case "MSG_WAR_ASSOC_NOT_FOUND_TERM":
                                        MessageCommon.MsgWarAssocNotFoundTerm = settingtext;
                                        continue;
                                    // MSG_WAR_ASSOC_OVERLAP_MAC
                                    case "MSG_WAR_ASSOC_OVERLAP_MAC":
                                        MessageCommon.MsgWarAssocOverlapMAC = settingtext;
                                        continue;
                                    // MSG_ERR_ASSOC_FAIL
                                    case "MSG_ERR_ASSOC_FAIL":
                                        MessageCommon.MsgErrAssocFail = settingtext;
                                        continue;
                                    // MSG_CONF_ASSOC_EXEC
                                    case "MSG_CONF_ASSOC_EXEC":
                                        MessageCommon.MsgConfAssocExec = settingtext;
                                        continue;
                                    // MSG_CONF_ASSOC_CANCEL
                                    case "MSG_CONF_ASSOC_CANCEL":
                                        MessageCommon.MsgConfAssocCancel = settingtext;
                                        continue;
                                    // MSG_COMP_ASSOC_CANCEL
                                    case "MSG_COMP_ASSOC_CANCEL":
                                        MessageCommon.MsgCompAssocCancel = settingtext;
                                        continue;
                                    // MSG_CONF_ASSOC_RETRY
                                    case "MSG_CONF_ASSOC_RETRY":
                                        MessageCommon.MsgConfAssocRetry = settingtext;
                                        continue;
                                    // MSG_WAR_ASSOC_INPUT_MAC_ERR
                                    case "MSG_WAR_ASSOC_INPUT_MAC_ERR":
                                        MessageCommon.MsgWarAssocInputMacErr = settingtext;
                                        continue;
                                    // MSG_WAR_ASSOC_DIFF_KIND
                                    case "MSG_WAR_ASSOC_DIFF_KIND":
                                        MessageCommon.MsgWarAssocDiffKind = settingtext;
                                        continue;
                                    // MSG_WAR_ASSOC_CANT_MAC
                                    case "MSG_WAR_ASSOC_CANT_MAC":
                                        MessageCommon.MsgWarAssocCantMac = settingtext;
                                        continue;
                                    // MSG_WAR_ASSOC_NOT_EXIST_TERM
                                    case "MSG_WAR_ASSOC_NOT_EXIST_TERM":
                                        MessageCommon.MsgWarAssocNotExistTerm = settingtext;
                                        continue;
                                    // MSG_WAR_ASSOC_NOT_SAME_COUNT_OF_MODEL
                                    case "MSG_WAR_ASSOC_NOT_SAME_COUNT_OF_MODEL":
                                        // The key has the ASSOC_ prefix, but the field is
                                        // MsgWarNotSameCountOfModel, without Assoc.
                                        MessageCommon.MsgWarNotSameCountOfModel = settingtext;
                                        continue;
                                    // MSG_WAR_ASSOC_NOT_FINISHED
                                    case "MSG_WAR_ASSOC_NOT_FINISHED":
                                        MessageCommon.MsgWarAssocNotFinished = settingtext;
                                        continue;
                                    // MSG_WAR_EXCHANGE_NOT_SELECT_TERM
                                    case "MSG_WAR_EXCHANGE_NOT_SELECT_TERM":
                                        MessageCommon.MsgWarExchangeNotSelectTerm = settingtext;
                                        continue;
                                    // MSG_WAR_EXCHANGE_NOT_SELECT_FIND_TERM
                                    case "MSG_WAR_EXCHANGE_NOT_SELECT_FIND_TERM":
                                        MessageCommon.MsgWarExchangeNotSelectFindTerm = settingtext;
                                        continue;
                                    // MSG_ERR_EXCHANGE_FAIL
                                    case "MSG_ERR_EXCHANGE_FAIL":
                                        MessageCommon.MsgErrExchangeFail = settingtext;
                                        continue;
                                    // MSG_CONF_EXCHANGE
                                    case "MSG_CONF_EXCHANGE":
                                        MessageCommon.MsgConfExchange = settingtext;
                                        continue;
                                    // MSG_COMP_EXCHANGE
                                    case "MSG_COMP_EXCHANGE":
                                        MessageCommon.MsgCompExchange = settingtext;
                                        continue;
                                    // MSG_WAR_EXCHANGE_DIFF_KIND
                                    case "MSG_WAR_EXCHANGE_DIFF_KIND":
                                        MessageCommon.MsgWarExchangeDiffKind = settingtext;
                                        continue;

                                    // TerList,
                                    // MSG_WAR_LIST_UPDATE
                                    case "MSG_WAR_LIST_UPDATE":
                                        MessageCommon.MsgWarListUpdate = settingtext;
                                        continue;
                                    // MSG_WAR_LIST_UPDATE_RELATION
                                    case "MSG_WAR_LIST_UPDATE_RELATION":
                                        // The field name keeps the underscore before Relation,
                                        // which matches the key's own _RELATION suffix.
                                        MessageCommon.MsgWarListUpdate_Relation = settingtext;
                                        continue;
                                    //  TerRelation,
                                    // MSG_WAR_TERMINAL_NUMBER_REPLACE
                                    case "MSG_WAR_TERMINAL_NUMBER_REPLACE":
                                        MessageCommon.MsgWarTerminalNumberReplace = settingtext;
                                        continue;
                                    // MSG_WAR_TERM_UPDATE
                                    case "MSG_WAR_TERM_UPDATE":
                                        MessageCommon.MsgWarTermUpdate = settingtext;
                                        continue;
                                    // MSG_WAR_TERM_COPY_EXIST
                                    case "MSG_WAR_TERM_COPY_EXIST":
                                        MessageCommon.MsgWarTermCopyExist = settingtext;
                                        continue;
                                    // MSG_WAR_TERM_SIF_UPLOAD_FILE_EXIST
                                    case "MSG_WAR_TERM_SIF_UPLOAD_FILE_EXIST":
                                        MessageCommon.MsgWarTermSIFUploadFileExist = settingtext;
                                        continue;
                                    // MSG_COMF_TERM_SIF_UPLOAD
                                    case "MSG_COMF_TERM_SIF_UPLOAD":
                                        // The key is spelled MSG_COMF_TERM_SIF_UPLOAD while the
                                        // field is MsgConfTermSIFUpload. A file that writes
                                        // MSG_CONF_TERM_SIF_UPLOAD does not reach this field and
                                        // goes to the default lookup.
                                        MessageCommon.MsgConfTermSIFUpload = settingtext;
                                        continue;
                                    // MSG_COMP_TERM_SIF_UPLOAD
                                    case "MSG_COMP_TERM_SIF_UPLOAD":
                                        MessageCommon.MsgCompTermSIFUpload = settingtext;
                                        continue;
                                    // MSG_ERR_TERM_SIF_UPLPAD_FAIL
                                    case "MSG_ERR_TERM_SIF_UPLPAD_FAIL":
                                        // The key is spelled with UPLPAD while the field is
                                        // MsgErrTermSIFUploadFail. Only the spelling shown here is
                                        // matched.
                                        MessageCommon.MsgErrTermSIFUploadFail = settingtext;
                                        continue;
                                    // MSG_CONF_TERM_SIF_DOWNLOAD
                                    case "MSG_CONF_TERM_SIF_DOWNLOAD":
                                        MessageCommon.MsgConfTermSIFDownload = settingtext;
                                        continue;
                                    // MSG_COMP_TERM_SIF_DOWNLOAD
                                    case "MSG_COMP_TERM_SIF_DOWNLOAD":
                                        MessageCommon.MsgCompTermSIFDownload = settingtext;
                                        continue;
                                    // MSG_ERR_TERM_SIF_DOWNLOAD_FAIL
                                    case "MSG_ERR_TERM_SIF_DOWNLOAD_FAIL":
                                        MessageCommon.MsgErrTermSIFDownloadFail = settingtext;
                                        continue;
                                    // MSG_CONF_TERM_FORMAT
                                    case "MSG_CONF_TERM_FORMAT":
                                        MessageCommon.MsgConfTermFormat = settingtext;
                                        continue;
                                    // MSG_COMP_TERM_FORMAT
                                    case "MSG_COMP_TERM_FORMAT":
                                        MessageCommon.MsgCompTermFormat = settingtext;
                                        continue;
                                    // MSG_ERR_TERM_DUPLICATION_ID
                                    case "MSG_ERR_TERM_DUPLICATION_ID":
                                        MessageCommon.MsgErrTermDuplicationID = settingtext;
                                        continue;
                                    // MSG_WAR_SETTING_DUPLICATE
                                    case "MSG_WAR_SETTING_DUPLICATE":
                                        MessageCommon.MsgWarSettingDuplicate = settingtext;
                                        continue;
                                    // MSG_COMP_COPY_PARAMETER
                                    case "MSG_COMP_COPY_PARAMETER":
                                        MessageCommon.MsgCompCopyParameter = settingtext;
                                        continue;
                                    // MSG_WAR_TERM_SHORTBUTTON_OPTRELAY_NO_TERM
                                    case "MSG_WAR_TERM_SHORTBUTTON_OPTRELAY_NO_TERM":
                                        MessageCommon.MsgWarTermShortButtonOptRelayNoTerm = settingtext;
                                        continue;
                                    // MSG_WAR_TERM_NOT_EXIST_TERM
                                    case "MSG_WAR_TERM_NOT_EXIST_TERM":
                                        MessageCommon.MsgWarTermNotExistTerm = settingtext;
                                        continue;
                                    // MSG_WAR_TERM_NOT_SUPPORT_TYPE
                                    case "MSG_WAR_TERM_NOT_SUPPORT_TYPE":
                                        MessageCommon.MsgWarTermNotSupportType = settingtext;
                                        continue;
                                    // MSG_WAR_TERM_OWN_TERM
                                    case "MSG_WAR_TERM_OWN_TERM":
                                        MessageCommon.MsgWarTermOwnTerm = settingtext;
                                        continue;
                                    // MSG_WAR_TERM_NOT_ENTRY_IP
                                    case "MSG_WAR_TERM_NOT_ENTRY_IP":
                                        MessageCommon.MsgWarTermNotEntryIP = settingtext;
                                        continue;
                                    // MSG_WAR_TERM_DOORGROUP_NOT_SUPPORT_TYPE
                                    case "MSG_WAR_TERM_DOORGROUP_NOT_SUPPORT_TYPE":
                                        MessageCommon.MsgWarTermDoorGroupNotSupportType = settingtext;
                                        continue;
                                    // MSG_WAR_TERM_DOORGROUP_OWN_TERM
                                    case "MSG_WAR_TERM_DOORGROUP_OWN_TERM":
                                        MessageCommon.MsgWarTermDoorGroupOwnTerm = settingtext;
                                        continue;
                                    // MSG_WAR_TERM_DOORGROUP_NOT_ENTRY_IP
                                    case "MSG_WAR_TERM_DOORGROUP_NOT_ENTRY_IP":
                                        MessageCommon.MsgWarTermDoorGroupNotEntryIP = settingtext;
                                        continue;
                                    // MSG_WAR_TERM_NOT_ASSOCIATION
                                    case "MSG_WAR_TERM_NOT_ASSOCIATION":
                                        MessageCommon.MsgWarTermNotAssociation = settingtext;
                                        continue;
                                    // MSG_WAR_TERM_NOT_DATA_COMBINATION
                                    case "MSG_WAR_TERM_NOT_DATA_COMBINATION":
                                        MessageCommon.MsgWarTermNotDataCombination = settingtext;
                                        continue;
                                    // MSG_CONF_TERM_CSR_CREATE
                                    case "MSG_CONF_TERM_CSR_CREATE":
                                        MessageCommon.MsgConfTermCsrCreate = settingtext;
                                        continue;
                                    // MSG_COMP_TERM_CSR_CREATE
                                    case "MSG_COMP_TERM_CSR_CREATE":
                                        MessageCommon.MsgCompTermCsrCreate = settingtext;
                                        continue;
                                    // MSG_ERR_TERM_CSR_CREATE
                                    case "MSG_ERR_TERM_CSR_CREATE":
                                        // The key has no _FAIL suffix, but the field does, as
                                        // MsgErrTermCsrCreateFail.
                                        MessageCommon.MsgErrTermCsrCreateFail = settingtext;
                                        continue;
                                    // MSG_WAR_TERM_HTTPS_NO_INPUT_SERVER_CERTIFICATE
                                    case "MSG_WAR_TERM_HTTPS_NO_INPUT_SERVER_CERTIFICATE":
                                        MessageCommon.MsgWarTermHttpsNoInputServerCertificate = settingtext;
                                        continue;
                                    // MSG_WAR_TERM_HTTPS_SERVER_CERTIFICATE_UPLOAD_FILE_EXIST
                                    case "MSG_WAR_TERM_HTTPS_SERVER_CERTIFICATE_UPLOAD_FILE_EXIST":
                                        MessageCommon.MsgWarTermHttpsServerCertificateUploadFileExist = settingtext;
                                        continue;
                                    // MSG_WAR_TERM_HTTPS_CA_CERTIFICATE_UPLOAD_FILE_EXIST
                                    case "MSG_WAR_TERM_HTTPS_CA_CERTIFICATE_UPLOAD_FILE_EXIST":
                                        MessageCommon.MsgWarTermHttpsCaCertificateUploadFileExist = settingtext;
                                        continue;
                                    // MSG_CONF_TERM_HTTPS_UPLOAD
                                    case "MSG_CONF_TERM_HTTPS_UPLOAD":
                                        MessageCommon.MsgConfTermHttpsUpload = settingtext;
                                        continue;
                                    // MSG_COMP_TERM_HTTPS_UPLOAD
                                    case "MSG_COMP_TERM_HTTPS_UPLOAD":
                                        MessageCommon.MsgCompTermHttpsUpload = settingtext;
                                        continue;
                                    // MSG_ERR_TERM_HTTPS_UPLOAD
                                    case "MSG_ERR_TERM_HTTPS_UPLOAD":
                                        // The key has no _FAIL suffix, but the field does, as
                                        // MsgErrTermHttpsUploadFail.
                                        MessageCommon.MsgErrTermHttpsUploadFail = settingtext;
                                        continue;

                                    // SystemSetting,
                                    // MSG_WAR_SYSTEM_SETTING1
                                    case "MSG_WAR_SYSTEM_SETTING1":
                                        MessageCommon.MsgWarSystemSetting1 = settingtext;
                                        continue;
                                    // MSG_WAR_SYSTEM_SETTING2
                                    case "MSG_WAR_SYSTEM_SETTING2":
                                        MessageCommon.MsgWarSystemSetting2 = settingtext;
                                        continue;

                                    // SystemSettingCompany
                                    // MSG_WAR_CONST_COMPANY
                                    case "MSG_WAR_CONST_COMPANY":
                                        MessageCommon.MsgWarConstCompany = settingtext;
                                        continue;
                                    // MSG_WAR_CREATE_COMPANY
                                    case "MSG_WAR_CREATE_COMPANY":
                                        MessageCommon.MsgWarCreateCompany = settingtext;
                                        continue;
                                    // MSG_WAR_CALL_COMPANY
                                    case "MSG_WAR_CALL_COMPANY":
                                        MessageCommon.MsgWarCallCompany = settingtext;
                                        continue;

                                    // SystemSettingSound,
                                    // MSG_USER_SOUND_01
                                    case "MSG_USER_SOUND_01":
                                        // The numbered key MSG_USER_SOUND_01 fills
                                        // MsgWarUserSoundSelect. The number in the key says
                                        // nothing about the field name, so this mapping is the
                                        // only link between them.
                                        MessageCommon.MsgWarUserSoundSelect = settingtext;
                                        continue;
                                    // MSG_USER_SOUND_02
                                    case "MSG_USER_SOUND_02":
                                        // The numbered key MSG_USER_SOUND_02 fills
                                        // MsgWarCanNotSizeSoundFile.
                                        MessageCommon.MsgWarCanNotSizeSoundFile = settingtext;
                                        continue;
                                    // MSG_EDIT_01
                                    case "MSG_EDIT_01":
                                        // The numbered key MSG_EDIT_01 fills MsgEdit.
                                        MessageCommon.MsgEdit = settingtext;
                                        continue;
                                    // MSG_EDIT_NOSAVE
                                    case "MSG_EDIT_NOSAVE":
                                        MessageCommon.MsgEditNoSave = settingtext;
                                        continue;

                                    // MSG_TRANS
                                    // MSG_TRANS
                                    case "MSG_TRANS":
                                        // The key MSG_TRANS is a prefix of every other MSG_TRANS_
                                        // key. Matching is on the whole string, so it only catches
                                        // the exact key MSG_TRANS.
                                        MessageCommon.MsgTrans = settingtext;
                                        continue;
                                    // MSG_TRANS_DATE_REFLEC
                                    case "MSG_TRANS_DATE_REFLEC":
                                        MessageCommon.MsgTransDateReflec = settingtext;
                                        continue;
                                    // MSG_TRANS_NETWORK_CAMERA_SEARCH
                                    case "MSG_TRANS_NETWORK_CAMERA_SEARCH":
                                        MessageCommon.MsgTransNetworkCameraSearch = settingtext;
                                        continue;
                                    // MSG_TRANS_NETWORK_CAMERA_EVENT
                                    case "MSG_TRANS_NETWORK_CAMERA_EVENT":
                                        MessageCommon.MsgTransNetworkCameraEvent = settingtext;
                                        continue;
                                    // MSG_TRANS_GET_VIDEO_TYPE
                                    case "MSG_TRANS_GET_VIDEO_TYPE":
                                        MessageCommon.MsgTransGetVideoType = settingtext;
                                        continue;
                                    // MSG_TRANS_FIRMWARE_VER_UP
                                    case "MSG_TRANS_FIRMWARE_VER_UP":
                                        MessageCommon.MsgTransFirmwareVerUp = settingtext;
                                        continue;
                                    // MSG_TRANS_SETTING_FILE_DOWNLOAD
                                    case "MSG_TRANS_SETTING_FILE_DOWNLOAD":
                                        MessageCommon.MsgTransSettingFileDownload = settingtext;
                                        continue;
                                    // MSG_TRANS_SETTING_FILE_UPLOAD
                                    case "MSG_TRANS_SETTING_FILE_UPLOAD":
                                        MessageCommon.MsgTransSettingFileUpload = settingtext;
                                        continue;
                                    // MSG_TRANS_TERMINAL_SEARCH
                                    case "MSG_TRANS_TERMINAL_SEARCH":
                                        MessageCommon.MsgTransTerminalSearch = settingtext;
                                        continue;
                                    // MSG_TRANS_ASSOCIATION_EXEC
                                    case "MSG_TRANS_ASSOCIATION_EXEC":
                                        MessageCommon.MsgTransAssociationExec = settingtext;
                                        continue;
                                    // MSG_TRANS_ASSOCIATION_RELEASE
                                    case "MSG_TRANS_ASSOCIATION_RELEASE":
                                        MessageCommon.MsgTransAssociationRelease = settingtext;
                                        continue;
                                    // MSG_TRANS_TERMINAL_FORMAT
                                    case "MSG_TRANS_TERMINAL_FORMAT":
                                        MessageCommon.MsgTransTerminalFormat = settingtext;
                                        continue;
                                    // MSG_TRANS_SIF_UPLOAD
                                    case "MSG_TRANS_SIF_UPLOAD":
                                        MessageCommon.MsgTransSIFUpload = settingtext;
                                        continue;
                                    // MSG_TRANS_SIF_DOWNLOAD
                                    case "MSG_TRANS_SIF_DOWNLOAD":
                                        MessageCommon.MsgTransSIFDownload = settingtext;
                                        continue;
                                    // MSG_TRANS_SECURITY_DELETE
                                    case "MSG_TRANS_SECURITY_DELETE":
                                        MessageCommon.MsgTransSecurityDelete = settingtext;
                                        continue;
                                    // MSG_TRANS_SECURITY_UPDATE
                                    case "MSG_TRANS_SECURITY_UPDATE":
                                        MessageCommon.MsgTransSecurityUpdate = settingtext;
                                        continue;
                                    // MSG_TRANS_MAIL_SEND_TEST
                                    case "MSG_TRANS_MAIL_SEND_TEST":
                                        MessageCommon.MsgTransMailSendTest = settingtext;
                                        continue;
                                    // MSG_TRANS_CSR_CREATE
                                    case "MSG_TRANS_CSR_CREATE":
                                        MessageCommon.MsgTransCsrCreate = settingtext;
                                        continue;
                                    // MSG_TRANS_HTTPS_UPLOAD
                                    case "MSG_TRANS_HTTPS_UPLOAD":
                                        MessageCommon.MsgTransHttpsUpload = settingtext;
                                        continue;
                                    // MSG_ERR_TRANS_RESULT_TERMINAL_SEARCH
                                    case "MSG_ERR_TRANS_RESULT_TERMINAL_SEARCH":
                                        MessageCommon.MsgErrTransResultTerminalSearch = settingtext;
                                        continue;
                                    // MSG_ERR_TRANS_RESULT_TERMINAL_FORMAT
                                    case "MSG_ERR_TRANS_RESULT_TERMINAL_FORMAT":
                                        MessageCommon.MsgErrTransResultTerminalFormat = settingtext;
                                        continue;
                                    // MSG_ERR_TRANS_RESULT_TIME_TIME_REFLECTION
                                    case "MSG_ERR_TRANS_RESULT_TIME_TIME_REFLECTION":
                                        MessageCommon.MsgErrTransResultTimeTimeReflection = settingtext;
                                        continue;
                                    // MSG_ERR_TRANS_RESULT_NW_CAM_EVENT
                                    case "MSG_ERR_TRANS_RESULT_NW_CAM_EVENT":
                                        MessageCommon.MsgErrTransResultNWCamEvent = settingtext;
                                        continue;
                                    // MSG_ERR_TRANS_RESULT_ASSOCIATION
                                    case "MSG_ERR_TRANS_RESULT_ASSOCIATION":
                                        MessageCommon.MsgErrTransResultAssociation = settingtext;
                                        continue;
                                    // MSG_ERR_IXSOFT_ADDRESS_MISMATCH
                                    case "MSG_ERR_IXSOFT_ADDRESS_MISMATCH":
                                        // Both IXSOFT keys are MSG_ERR_ messages stored next to
                                        // the TRANS_RESULT group. Each fills its own field.
                                        MessageCommon.MsgErrIxsoftAddressMismatch = settingtext;
                                        continue;
                                    // MSG_ERR_IXSOFT_SUBNET_MISMATCH
                                    case "MSG_ERR_IXSOFT_SUBNET_MISMATCH":
                                        MessageCommon.MsgErrIxsoftSubnetMismatch = settingtext;
                                        continue;
                                    // MSG_ERR_TRANS_RESULT_ZERO_MAIL_SEND_TEST
                                    case "MSG_ERR_TRANS_RESULT_ZERO_MAIL_SEND_TEST":
                                        MessageCommon.MsgErrTransResultZeroMailSendTest = settingtext;
                                        continue;

                                    // SystemRestore
                                    // MSG_COMP_SYSTEM_RESTORE
                                    case "MSG_COMP_SYSTEM_RESTORE":
                                        MessageCommon.MsgCompSystemRestore = settingtext;
                                        continue;
                                    // MSG_CONF_SYSTEM_RESTORE
                                    case "MSG_CONF_SYSTEM_RESTORE":
                                        MessageCommon.MsgConfSystemRestore = settingtext;
                                        continue;
                                    // MSG_WAR_SYSTEM_RESTORE_INCONSISTENCY
                                    case "MSG_WAR_SYSTEM_RESTORE_INCONSISTENCY":
                                        MessageCommon.MsgWarSystemRestoreInconsistency = settingtext;
                                        continue;
                                    // MSG_WAR_SYSTEM_RESTORE_NO_SELECT
                                    case "MSG_WAR_SYSTEM_RESTORE_NO_SELECT":
                                        MessageCommon.MsgWarSystemRestoreNoSelect = settingtext;
                                        continue;
                                    // MSG_WAR_SYSTEM_RESTORE_CNT
                                    case "MSG_WAR_SYSTEM_RESTORE_CNT":
                                        MessageCommon.MsgWarSystemRestoreCnt = settingtext;
                                        continue;
                                    // MSG_WAR_SYSTEM_RESTORE_NO_ID_PW
                                    case "MSG_WAR_SYSTEM_RESTORE_NO_ID_PW":
                                        MessageCommon.MsgWarSystemRestoreNoIDPW = settingtext;
                                        continue;
                                    // MSG_WAR_SYSTEM_RESTORE_ERR_ID_PW
                                    case "MSG_WAR_SYSTEM_RESTORE_ERR_ID_PW":
                                        MessageCommon.MsgWarSystemRestoreErrIDPW = settingtext;
                                        continue;
                                    // MSG_WAR_SYSTEM_RESTORE_OVERLAP_TERM_NUM
                                    case "MSG_WAR_SYSTEM_RESTORE_OVERLAP_TERM_NUM":
                                        MessageCommon.MsgWarSystemRestoreOverlapTermNum = settingtext;
                                        continue;
                                    // MSG_WAR_SYSTEM_RESTORE_NULL_TERM_NUM
                                    case "MSG_WAR_SYSTEM_RESTORE_NULL_TERM_NUM":
                                        MessageCommon.MsgWarSystemRestoreNullTermNum = settingtext;
                                        continue;
                                    // MSG_WAR_SYSTEM_RESTORE_NOT_FOUND_EXTEND_TERM
                                    case "MSG_WAR_SYSTEM_RESTORE_NOT_FOUND_EXTEND_TERM":
                                        MessageCommon.MsgWarSystemRestoreNotFoundExtendTerm = settingtext;
                                        continue;
                                    // MSG_EXEC_SYSTEM_RESTORE
                                    case "MSG_EXEC_SYSTEM_RESTORE":
                                        MessageCommon.MsgExecSystemRestore = settingtext;
                                        continue;
                                    // MSG_EXEC_SYSTEM_RESTORE_CLE
                                    case "MSG_EXEC_SYSTEM_RESTORE_CLE":
                                        MessageCommon.MsgExecSystemRestoreCle = settingtext;
                                        continue;
                                    // MSG_WAR_SYSTEM_RESTORE_FAIL
                                    case "MSG_WAR_SYSTEM_RESTORE_FAIL":
                                        MessageCommon.MsgWarSystemRestoreFail = settingtext;
                                        continue;

                                    // SecurityDelete
                                    // MSG_WAR_SECURITY_DELETE_NOT_SELECT
                                    case "MSG_WAR_SECURITY_DELETE_NOT_SELECT":
                                        MessageCommon.MsgWarSecurityDeleteNotSelect = settingtext;
                                        continue;
                                    // MSG_CONF_SECURITY_DELETE
                                    case "MSG_CONF_SECURITY_DELETE":
                                        MessageCommon.MsgConfSecurityDelete = settingtext;
                                        continue;
                                    // MSG_COMP_ERR_SECURITY_DELETE
                                    case "MSG_COMP_ERR_SECURITY_DELETE":
                                        MessageCommon.MsgCompErrSecurityDelete = settingtext;
                                        continue;
                                    // MSG_COMP_SECURITY_DELETE
                                    case "MSG_COMP_SECURITY_DELETE":
                                        MessageCommon.MsgCompSecurityDelete = settingtext;
                                        continue;

                                    // SecurityUpdate
                                    // MSG_WAR_SECURITY_UPDATE_NOT_SELECT
                                    case "MSG_WAR_SECURITY_UPDATE_NOT_SELECT":
                                        MessageCommon.MsgWarSecurityUpdateNotSelect = settingtext;
                                        continue;
                                    // MSG_CONF_SECURITY_UPDATE
                                    case "MSG_CONF_SECURITY_UPDATE":
                                        MessageCommon.MsgConfSecurityUpdate = settingtext;
                                        continue;
                                    // MSG_COMP_ERR_SECURITY_UPDATE
                                    case "MSG_COMP_ERR_SECURITY_UPDATE":
                                        MessageCommon.MsgCompErrSecurityUpdate = settingtext;
                                        continue;
                                    // MSG_COMP_SECURITY_UPDATE
                                    case "MSG_COMP_SECURITY_UPDATE":
                                        MessageCommon.MsgCompSecurityUpdate = settingtext;
                                        continue;
                                    // MSG_WAR_SECURITY_FILE_NOT_SELECT
                                    case "MSG_WAR_SECURITY_FILE_NOT_SELECT":
                                        MessageCommon.MsgWarSecurityFileNotSelect = settingtext;
                                        continue;

                                    // IndividualSchedule
                                    // MSG_EXEC_INDIVIDUALSCHEDULE
                                    case "MSG_EXEC_INDIVIDUALSCHEDULE":
                                        MessageCommon.MsgExecIndividualSchedule = settingtext;
                                        continue;

                                    // 共通言語切替
                                    // MSG_COM_DISP_CHANGE
                                    case "MSG_COM_DISP_CHANGE":
                                        MessageCommon.MsgComDispChange = settingtext;
                                        continue;
                                    // MSG_COM_LANG_CHANGE
                                    case "MSG_COM_LANG_CHANGE":
                                        MessageCommon.MsgComLangChange = settingtext;
                                        continue;

                                    // GridUpdate
                                    // MSG_IPTERM_ADDRENTRY_UPDATE
                                    case "MSG_IPTERM_ADDRENTRY_UPDATE":
                                        MessageCommon.MsgIpTermAddrEntryUpdate = settingtext;
                                        continue;

                                    // ExtSelect
                                    // MSG_ERR_EXTSYSTEM_TERM_CNT_OVER
                                    case "MSG_ERR_EXTSYSTEM_TERM_CNT_OVER":
                                        MessageCommon.MsgErrExtSystemTermCntOver = settingtext;
                                        continue;

                                    // ExtSelect
                                    // MSG_ERR_EXTSYSTEM_GRP_CNT_OVER
                                    case "MSG_ERR_EXTSYSTEM_GRP_CNT_OVER":
                                        MessageCommon.MsgErrExtSystemGrpCntOver = settingtext;
                                        continue;

                                    // MSG_ERR_EXTSYSTEM_NO_LEN_OVER_ONE_TERM_IX
                                    case "MSG_ERR_EXTSYSTEM_NO_LEN_OVER_ONE_TERM_IX":
                                        MessageCommon.MsgErrExtSystemNoLenOverOneTermIX = settingtext;
                                        continue;

                                    // MSG_ERR_EXTSYSTEM_NO_LEN_OVER_ONE_TERM_NEWIX
                                    case "MSG_ERR_EXTSYSTEM_NO_LEN_OVER_ONE_TERM_NEWIX":
                                        MessageCommon.MsgErrExtSystemNoLenOverOneTermNewIX = settingtext;
                                        continue;

                                    // MSG_WAR_INI_NOT_SELECT
                                    case "MSG_WAR_INI_NOT_SELECT":
                                        MessageCommon.MsgWarIniNotSelect = settingtext;
                                        continue;

                                    // MSG_WAR_NOT_ONLY_DEL_SERVER_CERTIFICATE
                                    case "MSG_WAR_NOT_ONLY_DEL_SERVER_CERTIFICATE":
                                        MessageCommon.MsgWarNotOnlyDelServerCertificate = settingtext;
                                        continue;

                                    // MSG_CONF_MSGBOX_LOCGROUP_TITLE
                                    case "MSG_CONF_MSGBOX_LOCGROUP_TITLE":
                                        MessageCommon.MsgConfMsgBoxLocGroupTitle = settingtext;
                                        continue;

                                    // MSG_CONF_MSGBOX_LOCGROUP
                                    case "MSG_CONF_MSGBOX_LOCGROUP":
                                        MessageCommon.MsgConfMsgBoxLocGroup = settingtext;
                                        continue;

                                    // MSG_ERR_INVALID_IMAGE
                                    case "MSG_ERR_INVALID_IMAGE":
                                        MessageCommon.MsgErrInvalidImage = settingtext;
                                        continue;

                                    // 上記以外
                                    default:
                                        // Every CONFIG key not listed above ends up here,
                                        // including the empty key that comes from a missing
                                        // KEYNAME. What happens when a key is added twice depends
                                        // on LanguageData.Add. The named cases above never reach
                                        // this line, so adding a new case takes that key out of
                                        // the general lookup.
                                        SSConstLanguage.LanguageData.Add(settingname, settingtext);
                                        continue;
                                }
                            }

                        }
                    }
                }
            }
            catch
            {
                // Nothing is logged or wrapped here. The exception reaches the caller unchanged,
                // with the reader and the stream already disposed by the using blocks.
                throw;
            }
        }

    }
}
