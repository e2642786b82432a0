using DravoDex.Net.Application;
using SupportTool.ConfigFiles;
using SupportTool.Controls;
using System;
using System.Reflection;
using System.Text.RegularExpressions;

namespace SupportTool.Commons
{
    public partial class ErrChkCommon
    {
        #region コンスト変数
        //端末番号エラー
        public const string MSG_ERR_TERM_NO_NO_GOOD = "MSG_ERR_TERM_NO_NO_GOOD";
        //端末数超過
        public const string MSG_ERR_TERM_CNT_OVER = "MSG_ERR_TERM_CNT_OVER";
        public const string MSG_COM_ERR_INPUT = "MSG_COM_ERR_INPUT";

        //システム設定用ユーザID
        public const string SYS_SETTING_USER_ID = "SYS_SETTING_USER_ID";
        //システム設定用パスワード
        public const string SYS_SETTING_USER_PASS = "SYS_SETTING_USER_PASS";
        //新規システム＞施工会社
        public const string GCM_NEWSYS_CONSTRUCTOR_COMPANY = "GCM_NEWSYS_CONSTRUCTOR_COMPANY";
        #endregion

        #region マスターのバイト計算
        /// <summary>
        /// マスターのバイト計算
        /// </summary>
        /// <param name="strValue">値</param>
        /// <returns>int</returns>
        public int ByteCount(string strValue)
        {
            try
            {
                int intReturn = 0;
                //サロゲートペアで結合して何文字かを文字列の要素にカウントして返す
                System.Globalization.StringInfo objSplitter = new System.Globalization.StringInfo(strValue);

                // 半角文字を定義
                System.Text.RegularExpressions.Regex objAlphaReg = new Regex(@"^[a-zA-Z0-9(\x20)(\xC0-\xC2)(\xC4-\xCF)(\xD1-\xD4)(\xD6)(\xD8-\xDC)(\xE0-\xE2)(\xE4-\xEF)(\xF1-\xF4)(\xF6)(\xF8)(\xDF)(\xF9-\xFC)(\u0152-\u0153)(\u0276)(\u00C7)(\u00D6)(\u00DC)(\u00E7)(\u00F6)(\u00FC)(\u011E)(\u011F)(\u0130)(\u0131)(\u015E)(\u015F)(\t)(\n)(\r)(\f)""!$%&()./:;?@_+-]+$");
                // 半角カナを定義
                System.Text.RegularExpressions.Regex objKanaReg = new Regex(@"[ｦ-ﾟ]");


                // Counts grapheme clusters, not chars, so a surrogate pair or a base letter with
                // combining marks counts as one unit. Each unit adds 1 if it is single-byte in
                // UTF-8, or is in the half-width Latin/symbol set, or is half-width katakana.
                // Anything else adds 2. For example, "aあｱ" gives 1 + 2 + 1 = 4.
                for (int i = 0; i < objSplitter.LengthInTextElements; i++)
                {
                    string strGetString = objSplitter.SubstringByTextElements(i, 1);
                    //マルチバイト取得用変数定義
                    int intNum = System.Text.Encoding.UTF8.GetByteCount(strGetString);

                    // ２バイト以上のマルチバイト
                    if (intNum >= 2)
                    {
                        // 半角数字記号かどうか
                        if (objAlphaReg.IsMatch(strGetString) == false)
                        {
                            // 半角カタカナかどうか
                            if ((objKanaReg.IsMatch(strGetString) == false))
                            {
                                // 全角と判定
                                intReturn += 2;
                            }
                            else
                            {
                                intReturn += 1;
                            }
                        }
                        else
                        {
                            intReturn += 1;
                        }
                    }
                    else
                    {
                        intReturn += 1;
                    }
                }
                return intReturn;
            }catch(Exception exp) { 
                SSCommon.WriteLog("Exception::" + nameof(ErrChkCommon) + "::" + MethodBase.GetCurrentMethod().Name + "::" + exp);
                // -1 signals failure. Callers that compare against a maximum will see it as a
                // short value and pass it.
                return -1;
            }
        }
        #endregion

        #region ポート番号範囲のチェック
        /// <summary>
        /// ポート番号範囲のチェック
        /// </summary>
        /// <param name="strStartPort">ポート番号開始値</param>
        /// <param name="strEndPort">ポート番号終了値</param>
        /// <param name="iPort">確認用ポート番号</param>
        /// <returns>0：チェックOK、-2：開始値が終了値より大きい、-3：範囲外</returns>
        public int CheckRtpPortNumber(string strStartPort, string strEndPort, int iPort)
        {
            int iReturn = -1;
            try
            {
                int iTempStartPort = SSCommon.TryParseInt32(strStartPort);
                int iTempEndPort = SSCommon.TryParseInt32(strEndPort);

                //開始時が終了値より大きい場合はエラー
                if (iTempStartPort > iTempEndPort)
                {
                    iReturn = -2;
                    return iReturn;
                }
                // iPort is compared with the width of the range, end minus start, not with the
                // range bounds. For example, start 5000 and end 5100 allow iPort up to 100.
                int iOkRange = iTempEndPort - iTempStartPort;
                if (iPort > iOkRange)
                {
                    iReturn = -3;
                    return iReturn;
                }
                iReturn = 0;
            }
            catch (Exception)
            {
                throw;
            }
            return iReturn;
        }
        #endregion

        #region Bug10586対応：管理者IDとのID重複可否
        /// <summary>
        /// 管理者IDとのID重複可否
        /// </summary>
        /// <param name="adminID">管理者ID</param>
        /// <param name="userID">チェックUser</param>
        /// <returns>true:OK false:NG</returns>
        public bool IsNotDuplication_ID(string adminID, string userID)
        {
            bool blnReturn = true;
            //長さのチェック
            if (string.IsNullOrEmpty(adminID))
            {
                return blnReturn;
            }

            //同じIDかチェック
            if (adminID.Equals(userID))
            {
                blnReturn = false;
            }
            return blnReturn;
        }
        #endregion

        #region レベル２入力チェック
        /// <summary>
        /// マスターデータ取込用 入力チェック
        /// </summary>
        /// <param name="strKeyName">キー</param>
        /// <param name="strInput">テキスト情報</param>
        /// <param name="strName">セクション名</param>
        /// <param name="rMsg">エラーメッセージ</param>
        /// <returns>true:OK false:エラー</returns>
        public bool IsNotErrInputData(string strKeyName, string strInput, string strName, ref string rMsg, bool blnIXFlg = false)
        {
            bool blnReturn = false;
            try
            {
                string tstrName = strKeyName;
                string tstrtValue = strInput;

                rMsg = string.Empty;
                // An empty key, or a key with no InputStyle entry, counts as valid. Only
                // configured keys are checked.
                if (string.IsNullOrEmpty(tstrName))
                {
                    blnReturn = true;
                    return blnReturn;
                }
                //入力項目定義無い項目は除く
                if (!MainDataList.InputStyle.ContainsKey(tstrName))
                {
                    //Nothing入力エラー判定は"IsInputItem()"で対応
                    blnReturn = true;
                    return blnReturn;
                }

                //共通チェック項目を判定。
                ///String型、文字数、禁止文字列、IP判定
                if (!IsInputItem(tstrName, tstrtValue, blnIXFlg))
                {
                    // The message is the header caption, then the section name in brackets if one
                    // is given, placed into the warning template.
                    string tmpMsg = MainDataList.HeaderCaptions[tstrName].Code2;
                    rMsg = tmpMsg;
                    if (!string.IsNullOrEmpty(strName))
                    {
                        rMsg += SSConstLanguage.LanguageData.CmnBracketsClose + SSConstLanguage.LanguageData.CmnBracketsHyphenOpen + strName;
                    }

                    rMsg = MessageCommon.MsgWarTermUpdate.Replace("[ReplaceString]", rMsg);
                    return blnReturn;
                }
                blnReturn = true;
            }
            catch (Exception)
            {
                throw;
            }
            return blnReturn;
        }
        #endregion

        #region 100番で割れるかチェック
        /// <summary>
        /// 100番で割れるかチェック
        /// </summary>
        /// <param name="strInput">端末情報</param>
        /// <returns>bool</returns>
        public bool IsDivideHundred(string strInput)
        {
            bool blnReturn = false;
            try
            {
                int iRet = SSCommon.TryParseInt32(strInput);
                // A value that TryParseInt32 maps to 0 passes, since 0 % 100 is 0.
                if (iRet % 100 != 0)
                {
                    return blnReturn;
                }
                blnReturn = true;
            }
            catch (Exception)
            {
                throw;
            }
            return blnReturn;
        }
        #endregion


        #region と記号チェック
        /// <summary>
        /// と記号チェック
        /// </summary>
        /// <param name="strValue">チェック文字列</param>
        /// <returns>チェックメッセージ</returns>
        public string IsUnjustString(string strValue)
        {
            // Returns an empty string when the value is acceptable. Otherwise it returns the
            // message for the first rule broken, checked in this order: leading '&', trailing '&',
            // "&&&", "#&#".
            string strReturn = string.Empty;

            try
            {
                //先頭に「と」記号はＮＧ
                if (strValue.StartsWith("&"))
                {
                    strReturn = MessageCommon.MsgComErrWithAmpersand;
                    return strReturn;
                }

                //最後に「と」記号はＮＧ
                if (strValue.EndsWith("&"))
                {
                    strReturn = MessageCommon.MsgComErrWithAmpersand;
                    return strReturn;
                }

                //区切り文字はＮＧ
                if (strValue.IndexOf("&&&") > -1)
                {
                    strReturn = MessageCommon.MsgComErrSeparatorData;
                    return strReturn;
                }

                //変換コード文字はＮＧ
                if (strValue.IndexOf("#&#") > -1)
                {
                    strReturn = MessageCommon.MsgComErrNewlineConvertCode;
                    return strReturn;
                }
            }
            catch (Exception exp) {
                SSCommon.WriteLog("Exception::" + nameof(ErrChkCommon) + "::" + MethodBase.GetCurrentMethod().Name + "::" + exp);
                throw;
            }
           
            return strReturn;
        }
        #endregion

        #region 入力項目のチェックをする
        /// <summary>
        /// 入力項目のチェックをする
        /// </summary>
        /// <param name="tstrKeyName">キー</param>
        /// <param name="tstrValue">値</param>
        /// <param name="blnMaskChgFlg">マスク値：false 変換前値：true　初期値false</param>
        /// <param name="language">言語</param>
        /// <returns>true:正常、false:エラー</returns>
        public bool IsInputItem(string tstrKeyName, string tstrValue, bool blnMaskChgFlg = false, QuaviLin.IxgConsts.ELanguage? language = null)
        {
            bool blnReturn = false;
            try
            {
                string strLanguage;

                //言語の指定が無い場合はシステムの言語
                strLanguage = language == null
                    ? MainDataList.SupportData.Language
                    : ((int)language).ToString();

                if (!MainDataList.InputStyle.ContainsKey(tstrKeyName))
                {
                    SSCommon.WriteLog("Error::" + nameof(ErrChkCommon) + "::" + MethodBase.GetCurrentMethod().Name +
                        "::InputStyle tstrKeyName=[" + tstrKeyName + "] Nothing Err");
                    blnReturn = false;
                    return blnReturn;
                }
                InputStyleList style = MainDataList.InputStyle[tstrKeyName];
                int tmpInputByte = 0; //入力値のバイト数
                string strHostIPv4Str = string.Empty;
                string strHostIPv6Str = string.Empty;
                string strSmtpServerStr = string.Empty;
                string secretValue;
                string baseLogMsg;

                // Log lines show the value through _ValueToSecretValue instead of the raw text.
                secretValue = _ValueToSecretValue(style, tstrValue);
                baseLogMsg = string.Format("KeyName[{0}], Value[{1}], Language[{2}]", tstrKeyName, secretValue, language);

                // This key is limited by UTF-16 character count rather than by the weighted byte
                // count. A surrogate pair counts as 2 here.
                if (tstrKeyName == "SI_USR_SOUND_SET_NAME")
                {
                    tmpInputByte = tstrValue.Length;
                }
                else
                {
                    tmpInputByte = ByteCount(tstrValue);
                }

                // Length is measured before the empty test. An empty value passes only when the
                // style does not require input, and then no other check runs.
                if (string.IsNullOrEmpty(tstrValue))
                {
                    if (style.InputRequired == false)
                    {
                        blnReturn = true;
                    }
                    else
                    {
                        AppCommon.Logger.Error($"{baseLogMsg} InputRequired True");
                    }
                    return blnReturn;
                }
                //文字数チェック（バイト数を使用）
                if (style.MaxLength != -1 && tmpInputByte > style.MaxLength)
                {
                    AppCommon.Logger.Error($"{baseLogMsg}: Length[{tmpInputByte}] > InputStyle.MaxLength[{style.MaxLength}]");
                    return blnReturn;
                }
                if (style.MinLength != -1 && tmpInputByte < style.MinLength)
                {
                    AppCommon.Logger.Error($"{baseLogMsg}: Length[{tmpInputByte}] < InputStyle.MinLength[{style.MinLength}]");
                    return blnReturn;
                }

                //入力最小値
                if (style.MinInput > 0)
                {
                    int tAssPortLow = SSCommon.TryParseInt32(tstrValue);
                    if (style.MinInput > tAssPortLow)
                    {
                        string secretValue2 = _ValueToSecretValue(style,
                            tAssPortLow.ToString());
                        AppCommon.Logger.Error($"{baseLogMsg}: Value[{secretValue2}] < InputStyle.MinInput[{style.MinInput}]");
                        return blnReturn;
                    }
                }
                //入力最大値
                if (style.MaxInput > 0)
                {
                    int tAssPortHigh = SSCommon.TryParseInt32(tstrValue);
                    if (style.MaxInput < tAssPortHigh)
                    {
                        string secretValue2 = _ValueToSecretValue(style,
                            tAssPortHigh.ToString());
                        AppCommon.Logger.Error($"{baseLogMsg}: Value[{secretValue2}] > InputStyle.MaxInput[{style.MaxInput}]");
                        return blnReturn;
                    }
                }

                // A leading or trailing '&', "&&&" or "#&#" is rejected for every data type. These
                // checks run before the type-specific rules.
                if (tstrValue.StartsWith("&"))
                {
                    AppCommon.Logger.Error(baseLogMsg + ": StartsWith &");
                    return blnReturn;
                }
                if (tstrValue.EndsWith("&"))
                {
                    AppCommon.Logger.Error(baseLogMsg + ": EndsWith &");
                    return blnReturn;
                }
                if (tstrValue.Contains("&&&"))
                {
                    AppCommon.Logger.Error(baseLogMsg + ": Contains(&&&)");
                    return blnReturn;
                }
                if (tstrValue.Contains("#&#"))
                {
                    AppCommon.Logger.Error(baseLogMsg + ": Contains(#&#)");
                    return blnReturn;
                }

                //データ型ごとの入力チェック
                if (style.DataTypeList.ContainsKey(style.DataType))
                {
                    // 必須でない場合に空文字が入っていれば、テンプレートを満たしているので
                    // セーブ可能とする
                    if (style.InputRequired == false && string.IsNullOrEmpty(tstrValue))
                        blnReturn = true;
                    else
                    {
                        switch (style.DataType)
                        {
                        case "IPv6":
                        case "IPv6Server":
                        case "IPv6Multi":
                            System.Net.IPAddress IPchk = null;
                            // The value must first parse as an IP address before its range is
                            // checked. IsValueHostIPv6 indexes the parsed groups and assumes valid
                            // input.
                            if (System.Net.IPAddress.TryParse(tstrValue, out IPchk) == false)
                            {
                                return blnReturn;
                            }
                            blnReturn = IsValueHostIPv6(tstrValue, style.DataType);
                            if (!blnReturn)
                            {
                                SSCommon.WriteLog("Error::" + nameof(ErrChkCommon) + "::" + MethodBase.GetCurrentMethod().Name +
                                    "::tstrKeyName:tstrValue=[" + tstrKeyName + ":" + tstrValue + "] style.DataType=[" + style.DataType + "] IsValueHostIPv6 false");
                                return blnReturn;
                            }
                            break;
                        //16進数の書式チェック(0xXX)
                        case "HEXA":
                            // The pattern has no anchors, so any value that contains "0x" followed
                            // by two uppercase hex digits matches. For example, "a0x1Fz" is
                            // accepted here.
                            if (!Regex.IsMatch(tstrValue, @"[0]{1}[x]{1}[0-9A-F]{2}"))
                            {
                                return blnReturn;
                            }
                            break;
                        case "HostIPv4":
                        case "HostSymIPv4":
                        case "SyslogHostIPv4":
                            System.Net.IPAddress PHostIPchk = null;
                            // An all-digit-and-dot value is treated as an IPv4 literal and checked
                            // octet by octet. It does not go through the host-name pattern, but it
                            // still reaches the final DataTypeList regex.
                            if (Regex.IsMatch(tstrValue, @"^[0-9.]+$"))
                            {
                                blnReturn = CheckIPv4AddrOctCheck(tstrKeyName, tstrValue);
                                if (!blnReturn)
                                {
                                    return blnReturn;
                                }
                                break;
                            }
                            //ホスト名許可
                            else if (blnMaskChgFlg && style.DataType == "HostSymIPv4")
                            {
                                strHostIPv4Str = "HostIPv4";
                                //プライマリ、セカンダリ、ターシャリのSIPアドレスはホスト名不可
                                if (tstrKeyName == "NE_IPV4_PRIMARY_SIP_ADDR"
                                        || tstrKeyName == "NE_IPV4_SECONDARY_SIP_ADDR"
                                        || tstrKeyName == "NE_IPV4_TERTIARY_SIP_ADDR")
                                {
                                    SSCommon.WriteLog("Error:" + nameof(ErrChkCommon) + "::" + MethodBase.GetCurrentMethod().Name + "::" +
                                        "tstrKeyName:tstrValue=[" + tstrKeyName + ":" + tstrValue + "] " +
                                        "style.DataType=[" + style.DataType + "] Hostname is impossible of setting");
                                    return blnReturn;
                                }
                            }
                            else
                            {
                                strHostIPv4Str = style.DataType;
                            }

                            if (!Regex.IsMatch(tstrValue, style.DataTypeList[strHostIPv4Str]))
                            {
                                SSCommon.WriteLog("Error::" + nameof(ErrChkCommon) + "::" + MethodBase.GetCurrentMethod().Name +
                                    "::tstrKeyName:tstrValue=[" + tstrKeyName + ":" + tstrValue + "] " +
                                    "style.DataType=[" + style.DataType + "] IPv4Host Input Error");
                                return blnReturn;
                            }
                            break;
                        case "HostIPv6Client":
                        case "HostIPv6Server":
                        case "HostSymIPv6Server":
                        case "SyslogHostIPv6":

                            // A value that parses as an IP address and is not all digits goes
                            // through the IPv6 range check and returns directly. It skips the
                            // host-name pattern and the final DataTypeList regex.
                            if (!Regex.IsMatch(tstrValue, @"^[0-9]+$") && System.Net.IPAddress.TryParse(tstrValue, out PHostIPchk))
                            {
                                blnReturn = IsValueHostIPv6(tstrValue, style.DataType);
                                return blnReturn;
                            }
                            //ホスト名許可
                            if (blnMaskChgFlg && style.DataType == "HostSymIPv6Server")
                            {
                                strHostIPv6Str = "HostIPv6Server";
                                //プライマリ、セカンダリ、ターシャリのSIPアドレスはホスト名不可
                                if (tstrKeyName == "NE_IPV6_PRIMARY_SIP_ADDR"
                                        || tstrKeyName == "NE_IPV6_SECONDARY_SIP_ADDR"
                                        || tstrKeyName == "NE_IPV6_TERTIARY_SIP_ADDR")
                                {
                                    SSCommon.WriteLog("Error:" + nameof(ErrChkCommon) + "::" + MethodBase.GetCurrentMethod().Name + "::" +
                                        "tstrKeyName:tstrValue=[" + tstrKeyName + ":" + tstrValue + "] " +
                                        "style.DataType=[" + style.DataType + "] Hostname is impossible of setting");
                                    return blnReturn;
                                }
                            }
                            else
                            {
                                strHostIPv6Str = style.DataType;
                            }

                            //ホスト名の書式チェック（コロン不可）
                            if (!Regex.IsMatch(tstrValue, style.DataTypeList[strHostIPv6Str]) || tstrValue.IndexOf(":") > -1)
                            {
                                SSCommon.WriteLog("Error::" + nameof(ErrChkCommon) + "::" + MethodBase.GetCurrentMethod().Name +
                                    "::tstrKeyName:tstrValue=[" + tstrKeyName + ":" + tstrValue + "] " +
                                    "style.DataType=[" + style.DataType + "] IPv6Host Input Error : NO_USE_COLON");
                                return blnReturn;
                            }
                            break;
                        case "Host":
                            if (!Regex.IsMatch(tstrValue, style.DataTypeList[style.DataType]))
                            {
                                return blnReturn;
                            }
                            break;
                        case "SmtpServer":
                            if (blnMaskChgFlg)
                            {
                                strSmtpServerStr = "SmtpServerIX";
                            }
                            else
                            {
                                strSmtpServerStr = style.DataType;
                            }

                            if ("IPv4" == MainDataList.SystemData.Transmission)
                            {
                                // Under IPv4 transmission, an SMTP server value must match the
                                // pattern and must not contain a colon. Other transmission
                                // settings use the pattern alone.
                                if (Regex.IsMatch(tstrValue, style.DataTypeList[strSmtpServerStr]) && tstrValue.IndexOf(":") <= -1)
                                {
                                    break;
                                }
                                SSCommon.WriteLog("Error::" + nameof(ErrChkCommon) + "::" + MethodBase.GetCurrentMethod().Name +
                                    "::tstrKeyName:tstrValue=[" + tstrKeyName + ":" + tstrValue + "] " +
                                    "style.DataType=[" + style.DataType + "] IPv4Host Input Error");
                                return blnReturn;
                            }
                            else
                            {
                                if (!Regex.IsMatch(tstrValue, style.DataTypeList[strSmtpServerStr]))
                                {
                                    return blnReturn;
                                }
                            }

                            break;
                        case "StringText":
                            //言語が7、6、1の場合は禁止文字チェックのみ
                            if (strLanguage.Equals("7")
                             || strLanguage.Equals("6")
                             || strLanguage.Equals("1"))
                            {
                                if (IsNotMaskLetters(tstrValue))
                                {
                                    break;
                                }
                                else
                                {
                                    return blnReturn;
                                }
                            }

                            //使用可能文字のチェック
                            Regex objRegText = new Regex(@"^[a-zA-Z0-9(\x20)(\xC0-\xC2)(\xC4-\xCF)(\xD1-\xD4)(\xD6)(\xD8-\xDC)(\xE0-\xE2)(\xE4-\xEF)(\xF1-\xF4)(\xF6)(\xF8)(\xDF)(\xF9-\xFC)(\u0152-\u0153)(\u0276)(\u00C7)(\u00D6)(\u00DC)(\u00E7)(\u00F6)(\u00FC)(\u011E)(\u011F)(\u0130)(\u0131)(\u015E)(\u015F)(\t)(\n)(\r)(\f)""!$%&()./:;?@_+-]+$");
                            if (!objRegText.IsMatch(tstrValue))
                            {
                                return blnReturn;
                            }
                            break;
                        case "StringTextFile":
                            //言語が7、6、1の場合は禁止文字チェックのみ
                            if (strLanguage.Equals("7")
                                 || strLanguage.Equals("6")
                                 || strLanguage.Equals("1"))
                            {
                                if (IsNotMaskLettersFile(tstrValue))
                                {
                                    break;
                                }
                                else
                                {
                                    return blnReturn;
                                }
                            }

                            //ファイル用文字列で使用可能な記号は「！」「＃」「＄」「％」「＆」「（」「）」「．」「；」「？」「＠」「＿」「＋」「－」のみ
                            Regex objRegFileText = new Regex(@"^[a-zA-Z0-9(\x20)(\xC0-\xC2)(\xC4-\xCF)(\xD1-\xD4)(\xD6)(\xD8-\xDC)(\xE0-\xE2)(\xE4-\xEF)(\xF1-\xF4)(\xF6)(\xF8)(\xDF)(\xF9-\xFC)(\u0152-\u0153)(\u0276)(\t)(\n)(\r)(\f)!#$%&().;?@_+-]+$");
                            if (!objRegFileText.IsMatch(tstrValue))
                            {
                                return blnReturn;
                            }
                            break;
                        case "StringTextAll":
                            //言語が7、6、1の場合は禁止文字チェックのみ
                            if (strLanguage.Equals("7")
                                 || strLanguage.Equals("6")
                                 || strLanguage.Equals("1"))
                            {
                                if (IsNotMaskLettersAll(tstrValue))
                                {
                                    break;
                                }
                                else
                                {
                                    return blnReturn;
                                }
                            }

                            Regex strFixed = new Regex(@"^[a-zA-Z0-9(\x20)(\xC0-\xC2)(\xC4-\xCF)(\xD1-\xD4)(\xD6)(\xD8-\xDC)(\xE0-\xE2)(\xE4-\xEF)(\xF1-\xF4)(\xF6)(\xF8)(\xDF)(\xF9-\xFC)(\u0152-\u0153)(\u0276)(\t)(\n)(\r)(\f)""!#$%&()*,./:;?@\[\]^_`{|}~+-<=>]+$");
                            if (!strFixed.IsMatch(tstrValue))
                            {
                                return blnReturn;
                            }
                            break;
                        case "StringTextThing":
                            //言語が7、6、1の場合は禁止文字チェック
                            if (strLanguage.Equals("7")
                                 || strLanguage.Equals("6")
                                 || strLanguage.Equals("1"))
                            {
                                // In languages 7, 6 and 1, characters that are not allowed in
                                // Windows file names are rejected. In other languages this case
                                // adds no check of its own.
                                if (Regex.IsMatch(tstrValue, @"[/\\:;*?""<>|]"))
                                {
                                    return blnReturn;
                                }
                            }
                            break;
                        case "Mail":
                            if (!Regex.IsMatch(tstrValue, @"^(?(\"")(\"".+?(?<!\\)\""@)|(([0-9a-z]((\.(?!\.))|[-!#\$%&'\*\+/=\?\^`\{\}\|~\w])*)(?<=[0-9a-z])@))(?(\[)(\[(\d{1,3}\.){3}\d{1,3}\])|(([0-9a-z][-0-9a-z]*[0-9a-z]*\.)+[a-z0-9][\-a-z0-9]{0,22}[a-z0-9]))$", RegexOptions.IgnoreCase))
                            {
                                AppCommon.Logger.Error(baseLogMsg + " InputStyle.DataType[" + style.DataType + "] UnMatch");
                                return blnReturn;
                            }
                            // A valid mail address returns here. It skips the kana check and the
                            // final DataTypeList regex that every other case still runs after the
                            // switch.
                            return true; //以降の共通チェックは行わない
                        case "ControlCharNotAllow":
                            if (IsIncludeControlChar(tstrValue))
                            {
                                AppCommon.Logger.Error(baseLogMsg + " InputStyle.DataType[" + style.DataType + "] UnMatch");
                                return blnReturn;
                            }
                            break;
                        case "ControlCharPartiallyNotAllow":
                            // CR and LF are stripped before the control-character test, so line
                            // breaks are allowed while other control characters are rejected.
                            if (IsIncludeControlChar(tstrValue.Replace("\r", "").Replace("\n", "")))
                            {
                                AppCommon.Logger.Error(baseLogMsg + " InputStyle.DataType[" + style.DataType + "] UnMatch");
                                return blnReturn;
                            }
                            break;
                        default:
                            if (!string.IsNullOrEmpty(style.DataTypeList[style.DataType]) &&
                                !Regex.IsMatch(tstrValue, style.DataTypeList[style.DataType]))
                            {
                                AppCommon.Logger.Error(baseLogMsg + " InputStyle.DataType[" + style.DataType + "] UnMatch");
                                return blnReturn;
                            }
                            break;
                        }

                        //フリガナ入力可能文字列チェック
                        if (tstrKeyName.Equals("BI_DEVICE_PRONUNCIATION_NAME")
                            || tstrKeyName.Equals("SI_CALL_GROUP_INFO_KANA")
                            || tstrKeyName.Equals("SI_OTHER_PRODUCT_BOOK_KANA")
                            || tstrKeyName.Equals("SI_ADDRESS_BOOK_KANA"))
                        {
                            //言語1
                            if (strLanguage.Equals("1"))
                            {
                                // For kana keys, language 1 uses the key's DataTypeList pattern,
                                // languages 7 and 6 use a fixed ASCII-plus-umlaut set, and any
                                // other language accepts the value as is.
                                blnReturn = Regex.IsMatch(tstrValue, style.DataTypeList[style.DataType]);
                            }
                            //言語7、6
                            else if (strLanguage.Equals("7") || strLanguage.Equals("6"))
                            {
                                blnReturn = Regex.IsMatch(tstrValue, @"^[a-zA-Z0-9(\x20)(\xDC)(\xFC)(\t)(\n)(\r)(\f)""!$%&()./:;?@_+-]+$");
                            }
                            else
                            {
                                blnReturn = true;
                            }
                        }
                        else
                        {
                            //入力規制にそった入力文字チェック
                            blnReturn = Regex.IsMatch(tstrValue, style.DataTypeList[style.DataType]);
                        }
                    }
                }
                else if (!string.IsNullOrEmpty(style.DataType))
                {
                    SSCommon.WriteLog("Error::" + nameof(ErrChkCommon) + "::" + MethodBase.GetCurrentMethod().Name +
                        "::style.DataTypeList[" + style.DataType + "] Nothing");
                    blnReturn = false;
                }
                else
                {
                    blnReturn = true;
                }
            }
            catch (Exception exp)
            {
                SSCommon.WriteLog("Exception::" + nameof(ErrChkCommon) + "::" + MethodBase.GetCurrentMethod().Name + "::" + exp);
                throw;
            }

            return blnReturn;
        }
        #endregion

        #region 正規表現でチェックをする
        /// <summary>
        /// 正規表現でチェックをする
        /// </summary>
        /// <param name="tstrKeyName">キー</param>
        /// <param name="tstrValue">値</param>
        /// <param name="language">言語</param>
        /// <returns>true:正常、false:エラー</returns>
        public bool IsStringFormat(string tstrKeyName, string tstrValue, QuaviLin.IxgConsts.ELanguage? language = null)
        {
            // Unlike IsInputItem, this applies no required/empty handling, no numeric
            // MinInput/MaxInput, and no address or mail rules. An empty value reaches the type
            // regexes.
            bool blnReturn = false;
            string strLanguage;

            //言語の指定が無い場合はシステムの言語
            strLanguage = language == null
                ? MainDataList.SupportData.Language
                : ((int)language).ToString();

            if (!MainDataList.InputStyle.ContainsKey(tstrKeyName))
            {
                SSCommon.WriteLog("Error::" + nameof(ErrChkCommon) + "::" + MethodBase.GetCurrentMethod().Name +
                    "::InputStyle tstrKeyName=[" + tstrKeyName + "] Nothing Err");
                blnReturn = false;
                return blnReturn;
            }
            InputStyleList style = MainDataList.InputStyle[tstrKeyName];

            int tmpInputByte = ByteCount(tstrValue);   //入力値のバイト数
            int tmpMaxByte = style.MaxLength;      //入力制限値
            string secretValue;
            string baseLogMsg;

            secretValue = _ValueToSecretValue(style, tstrValue);
            baseLogMsg = string.Format("KeyName[{0}], Value[{1}], Language[{2}]", tstrKeyName, secretValue, language);

            if (-1 != tmpMaxByte)
            {
                if (tmpInputByte > tmpMaxByte)
                {
                    AppCommon.Logger.Error($"{baseLogMsg}: Length[{tmpInputByte}] > InputStyle.MaxLength[{style.MaxLength}]");
                    return blnReturn;
                }
            }
            if (style.MinLength != -1)
            {
                if (tmpInputByte < style.MinLength)
                {
                    AppCommon.Logger.Error($"{baseLogMsg}: Length[{tmpInputByte}] < InputStyle.MinLength[{style.MinLength}]");
                    return blnReturn;
                }
            }

            if (tstrValue.StartsWith("&"))
            {
                AppCommon.Logger.Error(baseLogMsg + ": StartsWith &");
                return blnReturn;
            }
            if (tstrValue.EndsWith("&"))
            {
                AppCommon.Logger.Error(baseLogMsg + ": EndsWith &");
                return blnReturn;
            }
            if (tstrValue.Contains("&&&"))
            {
                AppCommon.Logger.Error(baseLogMsg + ": Contains(&&&)");
                return blnReturn;
            }
            if (tstrValue.Contains("#&#"))
            {
                AppCommon.Logger.Error(baseLogMsg + ": Contains(#&#)");
                return blnReturn;
            }

            //データ型ごとの入力チェック
            switch (style.DataType)
            {
            case "StringText":
                //言語が7、6、1の場合は禁止文字チェックのみ
                if (strLanguage.Equals("7")
                 || strLanguage.Equals("6")
                 || strLanguage.Equals("1"))

                {
                    if (IsNotMaskLetters(tstrValue))
                    {
                        break;
                    }
                    else
                    {
                        return blnReturn;
                    }
                }
                //使用可能文字のチェック
                Regex objRegText = new Regex(@"^[a-zA-Z0-9(\x20)(\xC0-\xC2)(\xC4-\xCF)(\xD1-\xD4)(\xD6)(\xD8-\xDC)(\xE0-\xE2)(\xE4-\xEF)(\xF1-\xF4)(\xF6)(\xF8)(\xDF)(\xF9-\xFC)(\u0152-\u0153)(\u0276)(\u00C7)(\u00D6)(\u00DC)(\u00E7)(\u00F6)(\u00FC)(\u011E)(\u011F)(\u0130)(\u0131)(\u015E)(\u015F)(\t)(\n)(\r)(\f)""!$%&()./:;?@_+-]+$");
                if (!objRegText.IsMatch(tstrValue))
                {
                    return blnReturn;
                }
                break;

            case "StringTextFile":
                //言語が7、6、1の場合は禁止文字チェックのみ
                if (strLanguage.Equals("7")
                     || strLanguage.Equals("6")
                     || strLanguage.Equals("1"))

                {
                    if (IsNotMaskLettersFile(tstrValue))
                    {
                        break;
                    }
                    else
                    {
                        return blnReturn;
                    }
                }

                //ファイル用文字列で使用可能な記号は「！」「＃」「＄」「％」「＆」「（」「）」「．」「；」「？」「＠」「＿」「＋」「－」のみ
                Regex objRegFileText = new Regex(@"^[a-zA-Z0-9(\x20)(\xC0-\xC2)(\xC4-\xCF)(\xD1-\xD4)(\xD6)(\xD8-\xDC)(\xE0-\xE2)(\xE4-\xEF)(\xF1-\xF4)(\xF6)(\xF8)(\xDF)(\xF9-\xFC)(\u0152-\u0153)(\u0276)(\t)(\n)(\r)(\f)!#$%&().;?@_+-]+$");
                if (!objRegFileText.IsMatch(tstrValue))
                {
                    return blnReturn;
                }
                break;

            case "StringTextAll":
                //言語が7、6、1の場合は禁止文字チェックのみ
                if (strLanguage.Equals("7")
                     || strLanguage.Equals("6")
                     || strLanguage.Equals("1"))
                {
                    if (IsNotMaskLettersAll(tstrValue))
                    {
                        break;
                    }
                    else
                    {
                        return blnReturn;
                    }
                }

                Regex strFixed = new Regex(@"^[a-zA-Z0-9(\x20)(\xC0-\xC2)(\xC4-\xCF)(\xD1-\xD4)(\xD6)(\xD8-\xDC)(\xE0-\xE2)(\xE4-\xEF)(\xF1-\xF4)(\xF6)(\xF8)(\xDF)(\xF9-\xFC)(\u0152-\u0153)(\u0276)(\t)(\n)(\r)(\f)""!#$%&()*,./:;?@\[\]^_`{|}~+-<=>]+$");
                if (!strFixed.IsMatch(tstrValue))
                {
                    return blnReturn;
                }
                break;
            case "StringTextThing":
                //言語が7、6、1の場合は禁止文字チェック
                if (strLanguage.Equals("7")
                    || strLanguage.Equals("6")
                    || strLanguage.Equals("1"))
                {
                    if (Regex.IsMatch(tstrValue, @"[/\\:;*?""<>|]"))
                    {
                        return blnReturn;
                    }
                }
                break;
            // In this method the kana rule applies only to data types without a case of their own.
            // An unknown DataType throws from the DataTypeList indexer.
            default:
                //フリガナは言語ごとに判定する
                if (tstrKeyName.Equals("BI_DEVICE_PRONUNCIATION_NAME")
                    || tstrKeyName.Equals("SI_CALL_GROUP_INFO_KANA")
                    || tstrKeyName.Equals("SI_OTHER_PRODUCT_BOOK_KANA")
                    || tstrKeyName.Equals("SI_ADDRESS_BOOK_KANA"))
                {
                    //言語1
                    if (strLanguage.Equals("1"))
                    {
                        if (!Regex.IsMatch(tstrValue, style.DataTypeList[style.DataType]))
                        {
                            return blnReturn;
                        }
                    }
                    //言語7、6
                    else if (strLanguage.Equals("7") || strLanguage.Equals("6"))
                    {
                        if (!Regex.IsMatch(tstrValue, @"^[a-zA-Z0-9(\x20)(\xDC)(\xFC)(\t)(\n)(\r)(\f)""!$%&()./:;?@_+-]+$"))
                        {
                            return blnReturn;
                        }
                    }
                    //その他
                    else
                    {
                        blnReturn = true;
                    }
                }
                //入力規制にそった入力文字チェック
                else if (!Regex.IsMatch(tstrValue, style.DataTypeList[style.DataType]))
                {
                    return blnReturn;
                }
                break;
            }
            blnReturn = true;
            return blnReturn;
        }
        #endregion

        #region IPv6のアドレスチェック
        /// <summary>
        /// IPv6のアドレスチェック
        /// </summary>
        /// <param name="tstrValue">IPv6値</param>
        /// <param name="DataType">IPv6判定</param>
        /// <returns>true:正常、false:エラー</returns>
        public bool IsValueHostIPv6(string tstrValue, string DataType)
        {
            bool blnReturn = false;

            try
            {
                int[] hostIPv6 = null;
                if (DataType == "IPv6Server")
                {
                    // Only server address types parse with the second argument set to true. All
                    // other types, including the range bounds, parse with false.
                    hostIPv6 = SSCommon.TryParseHexaIPv6(tstrValue, true);
                }
                else
                {
                    hostIPv6 = SSCommon.TryParseHexaIPv6(tstrValue, false);
                }

                int[] hostStart = null;
                int[] hostEnd = null;
                //IPV6は場合によって分岐
                switch (DataType)
                {
                case "IPv6":
                case "HostIPv6Client":
                    //IPv6グローバルアドレス範囲
                    int[] SupportStart = SSCommon.TryParseHexaIPv6("2000::0", false);
                    int[] SupportEnd = SSCommon.TryParseHexaIPv6("4000::0", false);
                    // Global unicast is tried first, then unique local. An address in neither
                    // range is rejected before the shared range check runs.
                    if (SupportStart[0] <= hostIPv6[0] && SupportEnd[0] > hostIPv6[0])
                    {
                        hostStart = SupportStart;
                        hostEnd = SupportEnd;
                    }
                    else
                    {
                        //IPv6ユニークローカルアドレス範囲
                        int[] SupportStart2 = SSCommon.TryParseHexaIPv6("FD00::0", false);
                        int[] SupportEnd2 = SSCommon.TryParseHexaIPv6("FE00::0", false);
                        if (SupportStart2[0] <= hostIPv6[0] && SupportEnd2[0] > hostIPv6[0])
                        {
                            hostStart = SupportStart2;
                            hostEnd = SupportEnd2;
                        }
                        else
                        {
                            return blnReturn;
                        }
                    }
                    break;
                case "IPv6Server":
                case "HostIPv6Server":
                case "HostSymIPv6Server":
                case "SyslogHostIPv6":
                    // Server address types accept anything from "::FF:0" up to, but not including,
                    // the "FF00::" multicast block. The lower edge gets a closer look below.
                    hostStart = SSCommon.TryParseHexaIPv6("::FF:0", false);
                    hostEnd = SSCommon.TryParseHexaIPv6("FF00::0", false);
                    break;
                case "IPv6Multi":
                    hostStart = SSCommon.TryParseHexaIPv6("FF10::0", false);
                    hostEnd = SSCommon.TryParseHexaIPv6("FF20::0", false);
                    break;
                default:
                    return blnReturn;
                }

                //IPv6の範囲チェック
                if (hostStart[0] > hostIPv6[0] || hostEnd[0] <= hostIPv6[0])
                {
                    return blnReturn;
                }

                //サーバー設定系は下限値の詳細チェック
                if ("IPv6Server" == DataType || "HostIPv6Server" == DataType || "HostSymIPv6Server" == DataType || "SyslogHostIPv6" == DataType)
                {
                    if (hostStart[0] == hostIPv6[0])
                    {
                        // For server address types the lower bound is "::FF:0", so group 6 of the
                        // address decides acceptance first. A value at or above the bound's group
                        // 6 passes without checking the other groups.
                        if (hostIPv6[6] >= hostStart[6])
                        {
                            blnReturn = true;
                        }
                        else
                        {
                            // Server address types reach this loop only when the first group
                            // equals the lower bound's first group and group 6 is below the
                            // bound's group 6. Any earlier group that is larger accepts the
                            // address. The last group is compared but never accepts on its own.
                            for (int i = 1; i < hostIPv6.Length; i++)
                            {
                                if (i == hostIPv6.Length - 1)
                                {
                                    if (hostIPv6[i] < hostStart[i])
                                    {
                                        break;
                                    }
                                    else
                                    {
                                        continue;
                                    }
                                }

                                if (hostIPv6[i] > hostStart[i])
                                {
                                    blnReturn = true;
                                    break;
                                }
                            }
                        }
                        return blnReturn;
                    }
                }
                blnReturn = true;
            }
            catch (Exception)
            {
                throw;
            }
            return blnReturn;

        }
        #endregion

        #region 入力チェック(バイト数のみのチェック)
        /// <summary>
        /// 入力チェック(バイト数のみのチェック)
        /// </summary>
        /// <param name="tstrValue">比較文字列</param>
        /// <param name="intRes">指定文字数</param>
        /// <returns></returns>
        public bool IsRestriction(string tstrValue, int intRes)
        {
            bool blnReturn = false;
            // Passes when the weighted count is at most intRes. ByteCount's -1 on failure also
            // passes.
            blnReturn = ByteCount(tstrValue) > intRes ? false : true;
            return blnReturn;
        }
        #endregion

        #region レベル２入力チェック(テキストボックス)
        /// <summary>
        /// マスターデータ取込用 入力チェック
        /// </summary>
        /// <param name="baseText">チェックしたいテキストボックス</param>
        /// <param name="strName">セクション名</param>
        /// <param name="rMsg">エラーメッセージ</param>
        /// <returns>true:OK false:エラー</returns>
        public bool IsNotErrInputData(BaseTextBox baseText, string strName, ref string rMsg, bool blnIXFlg = false)
        {
            bool blnReturn = false;
            blnReturn = IsNotErrInputData(baseText.KeyName, baseText.Text, strName, ref rMsg, blnIXFlg);
            return blnReturn;
        }
        #endregion

        #region レベル２入力チェック(コンボボックス)
        public bool IsNotErrInputData(BaseComboBox baseCombo, string strName, ref string rMsg)
        {
            string strInput = string.Empty;
            try
            {
                strInput = baseCombo.Text;
                // A bound combo box is checked by its SelectedValue rather than its display text.
                if (baseCombo.DataSource != null)
                {
                    strInput = SSCommon.TryParseString(baseCombo.SelectedValue);
                }
            }
            catch (Exception)
            {
                throw;
            }
            // The combo-box overload does not forward blnIXFlg, so IsInputItem always runs with
            // blnMaskChgFlg false here.
            return IsNotErrInputData(baseCombo.KeyName, strInput, strName, ref   rMsg);
        }
        #endregion

    }
}
