using DravoDex.Net.Application;
using SupportTool.ConfigFiles;
using SupportTool.Controls;
using System;
using System.Reflection;
using System.Text.RegularExpressions;
using QuaviLin;
using System.Globalization;
using System.Text;
using SupportTool.Sql;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using C1.Win.C1FlexGrid;
using DravoDex.Net.System.Data.Common;
using QuaviLin.Commons;
using QuaviLin.Entities.Setting;
using SupportTool.Displays;
using SupportTool.Ixg.Models;
using System.Windows.Forms;
using SupportTool.Ixg.ConfigFiles;
using static SupportTool.Commons.SSCommon;
using DravoDex;
using DravoDex.Net.System.Net;
using System.Net;
using C1.Win.C1Input;
using DravoDex.Net;
using static QuaviLin.IxgConsts;
using NLog;
using System.Net.Mail;
using static DravoDex.Net.Application.AppCommon;
using static QuaviLin.Commons.Device;
using static SupportTool.Commons.InputCheckCommon;
using static SupportTool.Commons.MessageCommon;
using static SupportTool.Commons.SSConst;

namespace SupportTool.Commons
{
    /// <summary>
    /// エラーチェック共通クラス
    /// </summary>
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

        public bool IsPreesKeyFormat(string tstrKey, char tcKey, IxgConsts.ELanguage? language = null)
        {
            bool blnResult = false;

            try
            {
                // An explicit language is used as its enum number in text form. Otherwise the
                // stored language setting applies, which is compared with the same strings "1",
                // "6" and "7".
                string language2 = (((int?)language)?.ToString() ?? MainDataList.SupportData.Language);
                InputStyleList pttInpS = MainDataList.InputStyle[tstrKey];

                if (pttInpS.DataTypeList.ContainsKey(pttInpS.DataType))
                {
                    // Only these three pronunciation and reading fields depend on the language. In
                    // languages other than 1, 6 and 7 any character is accepted for them.
                    if (tstrKey.Equals("BI_DEVICE_PRONUNCIATION_NAME") || tstrKey.Equals("SI_CALL_GROUP_INFO_KANA") || tstrKey.Equals("SI_OTHER_PRODUCT_BOOK_KANA"))
                    {
                        switch (language2)
                        {
                            case "1":
                                blnResult = Regex.IsMatch(tcKey.ToString(), pttInpS.DataTypeList[pttInpS.DataType]);
                                break;
                            case "7":
                            case "6":
                                // Allows ASCII letters, digits, space, \xDC, \xFC, whitespace
                                // control characters and the listed punctuation. Characters inside
                                // the parentheses are literal class members, so "(" and ")" are
                                // allowed too.
                                blnResult = Regex.IsMatch(tcKey.ToString(), "^[a-zA-Z0-9(\\x20)(\\xDC)(\\xFC)(\\t)(\\n)(\\r)(\\f)\"!$%&()./:;?@_+-]+$");
                                break;
                            default:
                                blnResult = true;
                                break;
                        }
                    }
                    else
                    {
                        blnResult = Regex.IsMatch(tcKey.ToString(), pttInpS.DataTypeList[pttInpS.DataType]);
                    }
                }
                else
                {
                    SSCommon.WriteLog("Error::ErrChkCommon::" + MethodBase.GetCurrentMethod().Name + ":: tstrKey=[" + tstrKey + "] InputStyleList Nothing");
                    blnResult = true;
                }
            }
            catch (Exception)
            {
                throw;
            }

            return blnResult;
        }

        #region IsConsistency
        public static bool IsConsistency(TerminalBaseDataList tempBData)
        {
            //データベース
            System.Data.SQLite.SQLiteConnection conMain = null;

            TerminalBaseDataList tempBData2 = null;

            bool blnResult;

            //ノード
            string strNode;
            try
            {

                blnResult = true;

                strNode = SSCommon.TBDataListRead(tempBData, "BI_NODE_NO");

                if (string.IsNullOrEmpty(strNode))
                {
                    SSCommon.WriteLog("Error::ErrChkComon::" + MethodBase.GetCurrentMethod().Name + "::Term[SSConst.KEY_DATA_NODE_NO]=[" + strNode + "] is Null");
                    blnResult = false;
                }

                // A null or empty node still reaches this lookup, and a missing entry in
                // TerminalBaseList returns false with the database never opened. An empty node
                // matches only if such a key exists.
                if (MainDataList.TerminalBaseList.ContainsKey(strNode))
                {
                    conMain = SQLCommon.OpenDataBese(true);
                    tempBData2 = new TerminalBaseDataList();

                    // A failed read is logged but does not stop the check. The loop below still
                    // runs and may set the result back to false.
                    blnResult = SSCommon.IsDBBaseDataAllRead(conMain, strNode, ref tempBData2, false, (RelationTableDataList)null);

                    if (!blnResult)
                    {
                        SSCommon.WriteLog("Error::ErrChkComon::" + MethodBase.GetCurrentMethod().Name + "::IsDBBaseDataAllRead blnResult=[" + blnResult.ToString() + "]");
                    }

                    // CONS_NUMBER and LoadDirectory are copied from the in-memory list onto the
                    // record read from the database. BI_NODE_NO is then forced to the requested
                    // node, so the node comparison below compares against this value.
                    SSCommon.TBDataAdd(ref tempBData2, "CONS_NUMBER", MainDataList.TerminalBaseList[strNode].TerminalData["CONS_NUMBER"]);
                    SSCommon.TBDataAdd(ref tempBData2, "LoadDirectory", MainDataList.TerminalBaseList[strNode].TerminalData["LoadDirectory"]);
                    
                    tempBData2.TerminalData["BI_NODE_NO"] = strNode;
                }
                else
                {
                    blnResult = false;
                    SSCommon.WriteLog("Error::ErrChkComon::" + MethodBase.GetCurrentMethod().Name + "::TERM=[" + strNode + "] SSS Nothing");

                    return blnResult;
                }

                string deviceType = SSCommon.TBDataListRead(tempBData2, "BI_DEVICE_TYPE");
                // This throws if the database record's device type has no entry in DeviceTypes.
                // The exception goes to the caller after the connection is closed.
                string deviceKeyName = MainDataList.DeviceTypes[deviceType].KeyName;

                string strPro = string.Empty;
                string strDef = string.Empty;

                // IPバージョンの取り出し
                string ip_ver = SSCommon.TBDataListRead(tempBData2, "NE_IP_VERSION");

                for (int i = 0; i < SSConst.IS_CONSISTENCY.Length; i++)
                {
                    switch (SSConst.IS_CONSISTENCY[i])
                    {
                        case "BI_NODE_NO":
                        case "BI_DEVICE_TYPE":
                            strPro = SSCommon.TBDataListRead(tempBData, SSConst.IS_CONSISTENCY[i]);
                            strDef = SSCommon.TBDataListRead(tempBData2, SSConst.IS_CONSISTENCY[i]);

                            if (!strPro.Equals(strDef))
                            {
                                blnResult = false;
                            }
                            break;
                        case "NE_IPV4_SRC_ADDR":
                            strPro = SSCommon.TBDataListRead(tempBData, SSConst.IS_CONSISTENCY[i]);
                            strDef = SSCommon.TBDataListRead(tempBData2, SSConst.IS_CONSISTENCY[i]);
                            // For IX-SOFT the IPv4 address is only compared when the IP version is
                            // "1". Otherwise a mismatch is ignored, since that address does not
                            // apply.
                            if (("IX-SOFT".Equals(deviceKeyName) && !ip_ver.Equals("1")) ||
                                    strPro.Equals(strDef))
                            {
                            }
                            else
                            {
                                blnResult = false;
                            }
                            break;
                        case "NE_IPV6_SRC_ADDR":
                            strPro = SSCommon.TBDataListRead(tempBData, SSConst.IS_CONSISTENCY[i]).ToUpper();
                            strDef = SSCommon.TBDataListRead(tempBData2, SSConst.IS_CONSISTENCY[i]).ToUpper();
                            // For IX-SOFT the IPv6 address is only compared when the IP version is
                            // "2". Both sides are upper-cased first, so "fe80::a" and "FE80::A"
                            // count as equal.
                            if (("IX-SOFT".Equals(deviceKeyName) && !ip_ver.Equals("2")) ||
                                    strPro.Equals(strDef))
                            {
                            }
                            else
                            {
                                blnResult = false;
                            }
                            break;
                        default:
                            SSCommon.WriteLog("Error::ErrChkComon::" + MethodBase.GetCurrentMethod().Name + "::SSConst.IS_CONSISTENCY[" + i + "]=[" + SSConst.IS_CONSISTENCY[i] + "] Nothing");
                            break;
                    }

                    // The loop stops at the first mismatch, so only one field is logged. An
                    // unknown key in IS_CONSISTENCY is logged but does not fail the check.
                    if (!blnResult)
                    {
                        SSCommon.WriteLog("Error::ErrChkComon::" + MethodBase.GetCurrentMethod().Name + "::CONSISTENCY[" + i + "]=[" + SSConst.IS_CONSISTENCY[i] + "] TERM=[" + strPro + "] SSS=[" + strDef + "]");
                        break;
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                // This runs on every path, including the early return. conMain may still be null
                // here when the node was not found.
                SQLCommon.CloseDataBese(ref conMain);
            }

            return blnResult;
        }
        #endregion

        #region IsNotMaskLetters
        private bool IsNotMaskLetters(string strTarget)
        {
            bool blnResult = false;

            try
            {
                // This rejects the masked symbols, backslash and single quote, and also rejects
                // any 4-byte character. A regex failure is logged and treated as not allowed.
                blnResult = !Regex.IsMatch(strTarget, "[#*,\\[\\]^`{|}~<=>\\\\']") && HasNot4BytesLetter(strTarget);
            }
            catch (Exception errException)
            {
                SSCommon.WriteLog("Exception::ErrChkCommon::" + MethodBase.GetCurrentMethod().Name + "::" + errException);

                return blnResult;
            }

            return blnResult;
        }

        private bool IsNotMaskLettersFile(string strTarget)
        {
            bool blnResult = false;

            try
            {
                // This is the file-name variant. It adds " / : ? to the masked set, while # is
                // allowed here.
                blnResult = !Regex.IsMatch(strTarget, "[\"*,/:?\\[\\]^`{|}~<=>\\\\']") && HasNot4BytesLetter(strTarget);
            }
            catch (Exception errExceptoin)
            {
                SSCommon.WriteLog("Exception::ErrChkCommon::" + MethodBase.GetCurrentMethod().Name + "::" + errExceptoin);

                return blnResult;
            }

            return blnResult;
        }

        /// <summary>
        /// Only backslash and single quote are rejected here, and 4-byte characters pass.
        /// </summary>
        private bool IsNotMaskLettersAll(string strTarget)
        {
            bool blnResult = false;

            try
            {
                blnResult = !Regex.IsMatch(strTarget, "[\\\\']");
            }
            catch (Exception errException)
            {
                SSCommon.WriteLog("Exception::ErrChkCommon::" + MethodBase.GetCurrentMethod().Name + "::" + errException);

                return blnResult;
            }

            return blnResult;
        }

        private bool HasNot4BytesLetter(string strTarget)
        {
            try
            {
                StringInfo si = new StringInfo(strTarget);

                for (int cnt = 0; cnt < si.LengthInTextElements; cnt++)
                {
                    // Any text element of four or more UTF-8 bytes fails the check, so a surrogate
                    // pair such as an emoji is rejected. A combining sequence whose total bytes
                    // reach four is rejected too, even when each code point alone is shorter.
                    if (Encoding.GetEncoding("UTF-8").GetByteCount(si.SubstringByTextElements(cnt, 1)) >= 4)
                    {
                        return false;
                    }
                }

                return true;
            }
            catch (Exception errException)
            {
                // Any failure, for example a null string, counts as containing a 4-byte character,
                // so the input is rejected.
                AppCommon.Logger.Error(errException);
                return false;
            }
        }
        #endregion

        /// <summary>
        /// TerminalListチェック
        /// </summary>
        public bool IsSaveTerminalListCheck(SQLiteConnection SqlConn, ListSetting listForm, string strWriteNode, ref string rstrMsg
                                          , List<string> aryColList, ref List<int> arySaveRows, ref List<int> arySaveIpPhoneRows)
        {
            // Starts as false, so every early return reports failure. It is set to true only after
            // all checks pass.
            bool bRetValue = false;

            try {
                bool bErrStyle = false;
                // A second instance is used for the instance helpers IsNotDuplication_ID,
                // IsInputItem and IsDivideHundred.
                ErrChkCommon ErrChkCmnDll = new ErrChkCommon();
                CellRange rFocus = default;
                CellRange cellRange = default;
                string strData = string.Empty;
                string strFilePath = string.Empty;
                string strColKeyName = string.Empty;
                int intCol = 0;
                string strComboMsg = string.Empty;
                bool bMinMax = false;
                bool bErrIp4 = false;
                int iOptChk = 0;
                // This is the key of the device type whose newly added count is limited to 500
                // further below.
                string StrIXironConst = SSCommon.GetKeyNo("IXW-MA");
                SSCommon.WriteLog("Debug::ErrChkCommon::" + MethodBase.GetCurrentMethod().Name + "::START");

                // Every check depends on the "gdSysConf" grid. Without it, the method logs an
                // error and still returns true.
                if (listForm.Controls["gdSysConf"] != null) {
                    SystemConfigGrid gdSysConf = (SystemConfigGrid)listForm.Controls["gdSysConf"];

                    #region Setup

                    bool bErrTerm = false, bNoSearch = false, bErrOption = false;
                    List<string> ipUnregisteredIPAdress = new List<string>();
                    // Cleared per call so that only the cells of this run are restored to their
                    // base colour.
                    m_ChangeCellData.Clear();
                    string strIpv4Addr = string.Empty;
                    int selectLine = 0;
                    string strAdminId = string.Empty, strUserId = string.Empty;
                    ListHeaderStyle wkHeaderStyle = null;
                    string strTermNo = string.Empty;
                    string strReleaseType = string.Empty;
                    string strDeviceType = string.Empty;
                    string strItemFlag = string.Empty;
                    string strDeviceKeyName = string.Empty;
                    bool bConvStyle = false;
                    TerminalBaseDataList tbTermList = null;
                    TerminalDataList assetDtl = null;
                    string strAuthKey1 = string.Empty, strAuthKey2 = string.Empty, strAuthKey3 = string.Empty, strAuthKey4 = string.Empty;
                    string strAuthKeyNo = string.Empty;
                    Dictionary<string, List<string>> docAddressBook = null;
                    Dictionary<int, List<string>> docUserSound = null;
                    // All terminal master rows are read once per call. Later lookups by terminal
                    // number use First, which throws if a grid row refers to a number that is not
                    // in M_TERM.
                    List<M_TERM> listTerm = NorveviaDbEntityLight.SelectFetchToNewInstances<M_TERM>(SqlConn, null, null, null).ToList();
                    // These are the numbers of terminals with TERM_KBN IxgAsp. They are passed to the
                    // duplicate check on terminal numbers.
                    List<string> listHaveNewFormat = listTerm.Where(x => x.TERM_KBN == (int)EDeviceKbn.IxgAsp).Select(x => x.TERM_NO_CD).ToList();
                    string strIdErrMsg = string.Empty;
                    CellRange idErrCell = default;
                    List<string> moveTerminalNoList = null;
                    // 併設メニュー変更時に[移設端末]のIPアドレスチェック用
                    if (strWriteNode == "BI") {
                        moveTerminalNoList = new List<string>();
                        moveTerminalNoList.AddRange(MainDataList.IPTerminalList.Keys);
                    }
                    List<string> srcAddressIpv4 = null;
                    List<string> srcAddressIpv6 = null;
                    List<string> hostName = null;
                    // 送信元アドレス・ホスト名の重複チェック用
                    if (strWriteNode == "NE") {
                        srcAddressIpv4 = new List<string>();
                        srcAddressIpv6 = new List<string>();
                        hostName = new List<string>();
                        foreach (string strDataNo in MainDataList.TerminalBaseList.Keys) {
                            TerminalBaseDataList tbBaseList = MainDataList.TerminalBaseList[strDataNo];
                            strData = SSCommon.TBDataListRead(tbBaseList, "NE_IPV4_SRC_ADDR");
                            if (!string.IsNullOrEmpty(strData)) {
                                srcAddressIpv4.Add(strData);
                            }
                            strData = SSCommon.TBDataListRead(tbBaseList, "NE_IPV6_SRC_ADDR");
                            if (!string.IsNullOrEmpty(strData)) {
                                // IPv6 addresses are stored in lower case, so "FE80::1" and
                                // "fe80::1" count as the same address.
                                srcAddressIpv6.Add(strData.ToLower());
                            }
                            strData = SSCommon.TBDataListRead(tbBaseList, "NE_HOST_NAME");
                            if (!string.IsNullOrEmpty(strData)) {
                                hostName.Add(strData);
                            }
                        }
                    }

                    #endregion

                    #region 端末リストチェック

                    // The first pass only looks at visible rows marked EDIT_ROW. It fills
                    // arySaveRows and arySaveIpPhoneRows, and counts new terminals of the limited
                    // type.
                    for (selectLine = gdSysConf.Rows.Fixed; selectLine < gdSysConf.Rows.Count; selectLine++) {
                        if (gdSysConf.Rows[selectLine].Visible && SSCommon.TryParseBoolean(gdSysConf.GetData(selectLine, "EDIT_ROW"))) {
                            string oldTermNo = SSCommon.TryParseString(gdSysConf.GetData(selectLine, "BEFORE_EDIT_NODE"));
                            string strNodeNo = SSCommon.TryParseString(gdSysConf.GetData(selectLine, "BI_NODE_NO"));
                            // The terminal kind comes from the number the row had before editing.
                            // First throws if that number is not in M_TERM.
                            int termKbn = listTerm.Where(x => x.TERM_NO_CD == oldTermNo).First().TERM_KBN;

                            // Terminals without the new data format only get the number, name and
                            // pronunciation style checks and the duplicate number check. They are
                            // never added to arySaveRows, so the column checks below skip them.
                            // Kind 13 rows are also listed as IP phone rows.
                            if (!Device.IsHaveNewixFormatData(termKbn)) {
                                // 並設IP端末番号
                                GridInputStyleCheck_TerminalListCheckDesignated(gdSysConf, selectLine, "BI_NODE_NO", ref bErrStyle, ref rFocus, ref rstrMsg);
                                // 端末登録名
                                GridInputStyleCheck_TerminalListCheckDesignated(gdSysConf, selectLine, "BI_DEVICE_NAME", ref bErrStyle, ref rFocus, ref rstrMsg);
                                // 端末登録名同義語
                                GridInputStyleCheck_TerminalListCheckDesignated(gdSysConf, selectLine, "BI_DEVICE_PRONUNCIATION_NAME", ref bErrStyle, ref rFocus, ref rstrMsg);
                                // 重複チェック
                                TerminalNoDuplicateCheck(gdSysConf, listHaveNewFormat, selectLine, strNodeNo, oldTermNo, ref moveTerminalNoList, ref bErrStyle, ref rstrMsg, ref rFocus);
                                if (termKbn == 13) {
                                    arySaveIpPhoneRows.Add(selectLine);
                                }
                            }
                            else if (IsDeleteRow(selectLine, aryColList, gdSysConf)) {
                                if (strWriteNode == "BI") {
                                    // 新規端末登録による端末数のチェック
                                    string strRowStatus = SSCommon.TryParseString(gdSysConf.GetData(selectLine, "ROW_STATUS"));
                                    // Only rows with ROW_STATUS "Add" count toward the limit.
                                    // Existing terminals are already counted by GetNumberOfTerms.
                                    if ("Add" == strRowStatus) {
                                        strDeviceType = SSCommon.TryParseString(gdSysConf.GetData(selectLine, "BI_DEVICE_TYPE"));
                                        if (strDeviceType == StrIXironConst) {
                                            iOptChk++;
                                        }
                                    }
                                }
                                // The row's own stored addresses and host name are removed from
                                // the preloaded lists. Without this, a row that keeps its own
                                // unchanged value would match itself and be reported as a
                                // duplicate.
                                if (strWriteNode == "NE") {
                                    string strNode = SSCommon.TryParseString(gdSysConf.GetData(selectLine, "BI_NODE_NO"));
                                    if (MainDataList.TerminalBaseList.ContainsKey(strNode)) {
                                        TerminalBaseDataList tbBaseList = MainDataList.TerminalBaseList[strNode];
                                        strData = SSCommon.TBDataListRead(tbBaseList, "NE_IPV4_SRC_ADDR");
                                        if (!string.IsNullOrEmpty(strData) && srcAddressIpv4.Contains(strData)) {
                                            srcAddressIpv4.Remove(strData);
                                        }
                                        strData = SSCommon.TBDataListRead(tbBaseList, "NE_IPV6_SRC_ADDR");
                                        if (!string.IsNullOrEmpty(strData) && srcAddressIpv6.Contains(strData.ToLower())) {
                                            srcAddressIpv6.Remove(strData.ToLower());
                                        }
                                        strData = SSCommon.TBDataListRead(tbBaseList, "NE_HOST_NAME");
                                        if (!string.IsNullOrEmpty(strData) && hostName.Contains(strData)) {
                                            hostName.Remove(strData);
                                        }
                                    }
                                }

                                arySaveRows.Add(selectLine);
                            }
                        }
                    }

                    // Worked example: 498 registered plus 3 added gives 501, which is over 500, so
                    // the method returns false at once. No cells are coloured in that case and
                    // only the message is set.
                    if (0 < iOptChk) {
                        int iOptTerm = SSCommon.GetNumberOfTerms("IXW-MA");
                        if (500 < (iOptChk + iOptTerm)) {
                            rstrMsg = MessageCommon.MsgErrNewSysTermmaxCnt.Replace("[strReplace1]", MainDataList.DeviceTypes[StrIXironConst].TypeName);
                            rstrMsg = rstrMsg.Replace("[strReplace2]", SSCommon.TryParseString(500));
                            return bRetValue;
                        }
                    }

                    // The second pass checks every queued row column by column in the order of
                    // aryColList. Several checks rely on that order, because they look at colours
                    // or lists set by earlier columns.
                    for (int iLine = 0; iLine < arySaveRows.Count; iLine++) {
                        strIpv4Addr = string.Empty;
                        bErrIp4 = false;
                        selectLine = arySaveRows[iLine];
                        string rowStatus = SSCommon.TryParseString(gdSysConf.GetData(selectLine, "ROW_STATUS"));
                        // Newly added rows skip the terminal lookup. strTermNo, tbTermList,
                        // assetDtl and the release and device fields then still hold the values of
                        // the previous existing row, or their initial empty or null values.
                        if ("Add" != rowStatus) {
                            strTermNo = SSCommon.TryParseString(gdSysConf.GetData(selectLine, "BEFORE_EDIT_NODE"));
                            if (MainDataList.TerminalBaseList.ContainsKey(strTermNo)) {
                                // 端末固定情報リストから取得
                                tbTermList = MainDataList.TerminalBaseList[strTermNo];
                            }
                            else {
                                // A non-added row must have its pre-edit number in
                                // TerminalBaseList. If it does not, an exception is thrown, and
                                // the catch block below rethrows it.
                                SSCommon.WriteLog("Error::ErrChkCommon::" + MethodBase.GetCurrentMethod().Name + "::SSConst.KEY_DATA_NODE_NO=[" + strTermNo + "] Nothing  Program Error");
                                throw new ArgumentException("Program Error", "original");
                            }
                            strReleaseType = SSCommon.ChkReleaseType(tbTermList);
                            assetDtl = new TerminalDataList();
                            SSCommon.SettingDataInit(ref assetDtl);
                            // The address book and user sound data are read from the database for
                            // the terminal as stored, not from the grid. Transfer and combo checks
                            // use them.
                            docAddressBook = new Dictionary<string, List<string>>();
                            SSCommon.DBAddressBookDataRead(SqlConn, strTermNo, ref docAddressBook);
                            assetDtl.AddressBook = docAddressBook;
                            docUserSound = new Dictionary<int, List<string>>();
                            SSCommon.DBUserSoundDataRead(SqlConn, strTermNo, ref docUserSound);
                            assetDtl.UserSounds = docUserSound;

                            strReleaseType = SSCommon.ChkReleaseType(tbTermList);
                            // A release type of "IX" switches to the older column layout. Some
                            // VER3 column keys are then mapped to their base keys before lookup.
                            if ("IX" == strReleaseType) {
                                bConvStyle = true;
                            }
                            else {
                                bConvStyle = false;
                            }

                            strDeviceType = SSCommon.TBDataListRead(tbTermList, "BI_DEVICE_TYPE");
                            strItemFlag = MainDataList.DeviceTypes[strDeviceType].ItemFlag;
                            strDeviceKeyName = MainDataList.DeviceTypes[strDeviceType].KeyName;
                        }

                        for (int iKey = 0; iKey < aryColList.Count; iKey++) {
                            strColKeyName = aryColList[iKey];
                            strData = SSCommon.TryParseString(gdSysConf.GetData(selectLine, strColKeyName));
                            intCol = gdSysConf.Cols[strColKeyName].Index;

                            // Bool値は"1"or"2"に変換してチェック
                            if (gdSysConf.Cols[strColKeyName].DataType is Type dataType && dataType.Equals(typeof(bool))) {
                                if (gdSysConf.GetCellCheck(selectLine, gdSysConf.Cols[strColKeyName].Index).Equals(CheckEnum.Checked)) {
                                    strData = "1";
                                }
                                else if (gdSysConf.GetCellCheck(selectLine, gdSysConf.Cols[strColKeyName].Index).Equals(CheckEnum.Unchecked)) {
                                    strData = "2";
                                }
                            }

                            // Hidden columns and cells the grid does not mark for style checking
                            // are not validated at all.
                            if (!gdSysConf.Cols[strColKeyName].Visible || !gdSysConf.IsCheckInputStyle(selectLine, strColKeyName)) {
                                continue;
                            }

                            //Ipv4のチェック時に引っかかっていた場合は同一IPチェックを行わない
                            if (bErrIp4 && (strColKeyName == "NE_IPV4_SRC_ADDR_2" || strColKeyName == "NE_IPV4_SRC_ADDR_3" || strColKeyName == "NE_IPV4_SRC_ADDR_4")) {
                                continue;
                            }

                            cellRange = gdSysConf.GetCellRange(selectLine, intCol);

                            // Title, non-editable and button cells are never validated.
                            if (cellRange.StyleDisplay.BackColor == SSConst.m_TitleGridColor || cellRange.StyleDisplay.BackColor == SSConst.m_ColorUnEditable || gdSysConf.CellIsButtonColumn(selectLine, intCol)) {
                                // 項目見出し&入力不可&ボタン
                                continue;
                            }

                            // 並設IP端末番号の重複チェック
                            if (strWriteNode == "BI" && strColKeyName.Equals("BI_NODE_NO") && !string.IsNullOrEmpty(strData)) {
                                string strOldTermNo = SSCommon.TryParseString(gdSysConf.GetData(selectLine, "BEFORE_EDIT_NODE"));
                                if (!TerminalNoDuplicateCheck(gdSysConf, listHaveNewFormat, selectLine, strData, strOldTermNo, ref moveTerminalNoList, ref bErrStyle, ref rstrMsg, ref rFocus)) {
                                    bErrTerm = true;
                                }
                            }
                            if (strWriteNode == "NE") {
                                // [IPv4 送信元アドレス]の複数存在チェック
                                if (strColKeyName.Equals("NE_IPV4_SRC_ADDR_1") || strColKeyName.Equals("NE_IPV4_SRC_ADDR_2") || strColKeyName.Equals("NE_IPV4_SRC_ADDR_3") || strColKeyName.Equals("NE_IPV4_SRC_ADDR_4")) {
                                    if (string.IsNullOrEmpty(strIpv4Addr) && !string.IsNullOrEmpty(strData)) {
                                        strIpv4Addr = SSCommon.TryParseString(gdSysConf.GetData(selectLine, "NE_IPV4_SRC_ADDR_1"));
                                        strIpv4Addr += "." + SSCommon.TryParseString(gdSysConf.GetData(selectLine, "NE_IPV4_SRC_ADDR_2"));
                                        strIpv4Addr += "." + SSCommon.TryParseString(gdSysConf.GetData(selectLine, "NE_IPV4_SRC_ADDR_3"));
                                        strIpv4Addr += "." + SSCommon.TryParseString(gdSysConf.GetData(selectLine, "NE_IPV4_SRC_ADDR_4"));

                                        if (srcAddressIpv4.Contains(strIpv4Addr)) {
                                            cellRange = gdSysConf.GetCellRange(selectLine, gdSysConf.Cols["NE_IPV4_SRC_ADDR_1"].Index, selectLine, gdSysConf.Cols["NE_IPV4_SRC_ADDR_4"].Index);
                                            cellRange.StyleNew.BackColor = SSConst.m_ColorErr;
                                            bErrTerm = true;
                                            bErrIp4 = true;
                                            SSCommon.WriteLog("Error::ErrChkCommon::" + MethodBase.GetCurrentMethod().Name + "::IPv4=[" + strIpv4Addr + "] Duplicate");
                                            //エラー内容は最初のエラー後は表示しない
                                            if (!bErrStyle) {
                                                bErrStyle = true;
                                                rFocus = cellRange;
                                                rstrMsg = MessageCommon.MsgWarOverlapIpAddress;
                                            }
                                        }
                                        else {
                                            // Addresses listed in aryErrorIPv4 are rejected as
                                            // well. A value that passes is added to the list, so a
                                            // later row using the same address is caught as a
                                            // duplicate.
                                            if (SSConst.aryErrorIPv4.Contains(strIpv4Addr)) {
                                                cellRange = gdSysConf.GetCellRange(selectLine, gdSysConf.Cols["NE_IPV4_SRC_ADDR_1"].Index, selectLine, gdSysConf.Cols["NE_IPV4_SRC_ADDR_4"].Index);
                                                cellRange.StyleNew.BackColor = SSConst.m_ColorErr;
                                                bErrTerm = true;
                                                bErrIp4 = true;
                                                SSCommon.WriteLog("Error::ErrChkCommon::" + MethodBase.GetCurrentMethod().Name + "::ErrorIPv4=[" + strIpv4Addr + "] Duplicate");
                                                if (!bErrStyle) {
                                                    bErrStyle = true;
                                                    rstrMsg = MessageCommon.MsgWarListUpdate;
                                                    rFocus = cellRange;
                                                }
                                            }
                                            srcAddressIpv4.Add(strIpv4Addr);
                                        }
                                    }
                                }
                                if (strColKeyName.Equals("NE_IPV6_SRC_ADDR")) {
                                    // An empty value is still added to the IPv6 list through the
                                    // else branch. Empty values are never reported, because the
                                    // check requires a non-empty value.
                                    if (srcAddressIpv6.Contains(strData.ToLower()) && !string.IsNullOrEmpty(strData)) {
                                        bErrTerm = true;
                                        SSCommon.WriteLog("Error::ErrChkCommon::" + MethodBase.GetCurrentMethod().Name + "::IPv6=[" + strData + "] Duplicate");
                                        //エラー内容は最初のエラー後は表示しない
                                        if (!bErrStyle) {
                                            bErrStyle = true;
                                            rFocus = cellRange;
                                            rstrMsg = MessageCommon.MsgWarOverlapIpAddress;
                                        }
                                    }
                                    else {
                                        srcAddressIpv6.Add(strData.ToLower());
                                    }
                                }
                                if (strColKeyName.Equals("NE_HOST_NAME")) {
                                    // Host names are compared with exact case, unlike IPv6
                                    // addresses.
                                    if (hostName.Contains(strData) && !string.IsNullOrEmpty(strData)) {
                                        bErrTerm = true;
                                        SSCommon.WriteLog("Error::ErrChkCommon::" + MethodBase.GetCurrentMethod().Name + "::Hostname=[" + strData + "] Duplicate");
                                        //エラー内容は最初のエラー後は表示しない
                                        if (!bErrStyle) {
                                            bErrStyle = true;
                                            rstrMsg = MessageCommon.MsgWarListUpdate;
                                            rFocus = cellRange;
                                            // The host name duplicate message replaces the
                                            // list-update message set just before it.
                                            rstrMsg = MessageCommon.MsgWarOverlapName.Replace("[ReplaceString]", SSConstLanguage.LanguageData.NeLblHostName);
                                        }
                                    }
                                    else {
                                        hostName.Add(strData);
                                    }
                                }
                            }
                            if (strWriteNode == "BI") {
                                // 管理者ID/ユーザーIDチェック
                                if (strColKeyName.Equals("BI_USER_ID")) {
                                    //管理者ID/ユーザーIDのチェック
                                    strAdminId = SSCommon.TryParseString(gdSysConf.GetData(selectLine, "BI_ADMIN_ID"));
                                    strUserId = SSCommon.TryParseString(gdSysConf.GetData(selectLine, "BI_USER_ID"));
                                    if (!ErrChkCmnDll.IsNotDuplication_ID(strAdminId, strUserId)) {
                                        cellRange = gdSysConf.GetCellRange(selectLine, gdSysConf.Cols["BI_ADMIN_ID"].Index);
                                        cellRange.StyleNew.BackColor = SSConst.m_ColorErr;

                                        bErrTerm = true;
                                        SSCommon.WriteLog("Error::ErrChkCommon::" + MethodBase.GetCurrentMethod().Name + "::strAdminID:strUserID=[" + strAdminId + ":" + strUserId + "] Duplicate");
                                        if (!bErrStyle) {
                                            bErrStyle = true;
                                            strIdErrMsg = MessageCommon.MsgWarListUpdate;
                                            idErrCell = cellRange;
                                        }
                                        gdSysConf.GetCellRange(selectLine, gdSysConf.Cols["BI_USER_ID"].Index).StyleNew.BackColor = SSConst.m_ColorErr;
                                    }

                                    //Systemを禁止ユーザーIDに登録できないようにチェック
                                    if (SSConst.NOT_ALLOWED_SYSTEM_ID_ROOT.Equals(strUserId.ToLower())) {
                                        cellRange = gdSysConf.GetCellRange(selectLine, gdSysConf.Cols["BI_USER_ID"].Index);
                                        cellRange.StyleNew.BackColor = SSConst.m_ColorErr;
                                        bErrTerm = true;
                                        AppCommon.Logger.Error("KeyName[" + strColKeyName + "]: strUserID=[" + strUserId + "] Impossible");
                                        if (!bErrStyle) {
                                            strIdErrMsg = string.Format(SSConstLanguage.LanguageData.Get(MSG_COM_ERR_INPUT), SSConstLanguage.LanguageData.BiLblIdPassGeneralId);
                                            bErrStyle = true;
                                            idErrCell = cellRange;
                                        }
                                    }
                                }
                                if (strColKeyName.Equals("BI_ADMIN_PASS") && !CheckUserPass(SSCommon.TryParseString(gdSysConf.GetData(selectLine, "BI_ADMIN_PASS")))) {
                                    cellRange = gdSysConf.GetCellRange(selectLine, gdSysConf.Cols["BI_ADMIN_PASS"].Index);
                                    cellRange.StyleNew.BackColor = SSConst.m_ColorErr;
                                    bErrTerm = true;
                                    // The password is masked with _ValueToSecretValue before
                                    // logging, so the log never holds it in plain text.
                                    string strSecretPass = _ValueToSecretValue("BI_ADMIN_PASS", strData);
                                    SSCommon.WriteLog("Error::ErrChkCommon::" + MethodBase.GetCurrentMethod().Name + "::strAdminPass=[" + strSecretPass + "] Impossible");
                                    if (!bErrStyle) {
                                        strIdErrMsg = string.Format(SSConstLanguage.LanguageData.Get(MSG_COM_ERR_INPUT), SSConstLanguage.LanguageData.Get(SYS_SETTING_USER_PASS));
                                        bErrStyle = true;
                                        idErrCell = cellRange;
                                    }
                                }
                                if (strColKeyName.Equals("BI_ADMIN_ID")) {
                                    //管理者IDのチェック
                                    strAdminId = SSCommon.TryParseString(gdSysConf.GetData(selectLine, "BI_ADMIN_ID"));

                                    if (!CheckUserId(strAdminId)) {
                                        cellRange = gdSysConf.GetCellRange(selectLine, gdSysConf.Cols["BI_ADMIN_ID"].Index);
                                        cellRange.StyleNew.BackColor = SSConst.m_ColorErr;
                                        bErrTerm = true;
                                        SSCommon.WriteLog("Error::ErrChkCommon::" + MethodBase.GetCurrentMethod().Name + "::strAdminID=[" + strAdminId + "] Impossible");
                                        if (!bErrStyle) {
                                            strIdErrMsg = string.Format(SSConstLanguage.LanguageData.Get(MSG_COM_ERR_INPUT), SSConstLanguage.LanguageData.Get(SYS_SETTING_USER_ID));
                                            bErrStyle = true;
                                            idErrCell = cellRange;
                                        }
                                    }
                                }
                                // After each BI column, a pending ID or password message
                                // overwrites rstrMsg and the focus cell. ID errors therefore win
                                // over messages set by earlier checks.
                                if (!string.IsNullOrEmpty(strIdErrMsg)) {
                                    rstrMsg = strIdErrMsg;
                                    rFocus = idErrCell;
                                }
                            }
                            if (strWriteNode == "NE") {
                                //IPv4のチェック(xxx.xxx.xxx.xxx形式かつ値が0-255内か)
                                if (!gdSysConf.IsIPv4AllInputCheck(selectLine, strColKeyName)) {
                                    bErrTerm = true;
                                    SSCommon.WriteLog("Error::ErrChkCommon::" + MethodBase.GetCurrentMethod().Name + "::[i:strKeyName]=[" + selectLine + ":" + strColKeyName + "] NoInput");
                                    if (!bErrStyle) {
                                        bErrStyle = true;
                                        rstrMsg = MessageCommon.MsgWarListUpdate;
                                        rFocus = cellRange;
                                    }
                                }
                                // All four octets are checked again whenever any octet column is
                                // reached. The same bad octet can therefore be logged up to four
                                // times, while the message and focus are set only once.
                                if (strColKeyName == "NE_IPV4_SRC_ADDR_1" || strColKeyName == "NE_IPV4_SRC_ADDR_2" || strColKeyName == "NE_IPV4_SRC_ADDR_3" || strColKeyName == "NE_IPV4_SRC_ADDR_4") {
                                    string strIPv4Addr1 = SSCommon.TryParseString(gdSysConf.GetData(selectLine, "NE_IPV4_SRC_ADDR_1"));
                                    if (string.IsNullOrEmpty(strIPv4Addr1) || !SSCommon.CheckOctetData(strIPv4Addr1)) {
                                        bErrTerm = true;
                                        SSCommon.WriteLog("Error::ErrChkCommon::" + MethodBase.GetCurrentMethod().Name + "::strIPV4_ADDR1=[" + strIPv4Addr1 + "] NG");
                                        if (!bErrStyle) {
                                            bErrStyle = true;
                                            rstrMsg = MessageCommon.MsgWarListUpdate;
                                            rFocus = cellRange;
                                        }
                                    }

                                    string strIPv4Addr2 = SSCommon.TryParseString(gdSysConf.GetData(selectLine, "NE_IPV4_SRC_ADDR_2"));
                                    if (string.IsNullOrEmpty(strIPv4Addr2) || !SSCommon.CheckOctetData(strIPv4Addr2)) {
                                        bErrTerm = true;
                                        SSCommon.WriteLog("Error::ErrChkCommon::" + MethodBase.GetCurrentMethod().Name + "::strIPV4_ADDR2=[" + strIPv4Addr2 + "] NG");
                                        if (!bErrStyle) {
                                            bErrStyle = true;
                                            rstrMsg = MessageCommon.MsgWarListUpdate;
                                            rFocus = cellRange;
                                        }
                                    }

                                    string strIPv4Addr3 = SSCommon.TryParseString(gdSysConf.GetData(selectLine, "NE_IPV4_SRC_ADDR_3"));
                                    if (string.IsNullOrEmpty(strIPv4Addr3) || !SSCommon.CheckOctetData(strIPv4Addr3)) {
                                        bErrTerm = true;
                                        SSCommon.WriteLog("Error::ErrChkCommon::" + MethodBase.GetCurrentMethod().Name + "::strIPV4_ADDR3=[" + strIPv4Addr3 + "] NG");
                                        if (!bErrStyle) {
                                            bErrStyle = true;
                                            rstrMsg = MessageCommon.MsgWarListUpdate;
                                            rFocus = cellRange;
                                        }
                                    }

                                    string strIPv4Addr4 = SSCommon.TryParseString(gdSysConf.GetData(selectLine, "NE_IPV4_SRC_ADDR_4"));
                                    if (string.IsNullOrEmpty(strIPv4Addr4) || !SSCommon.CheckOctetData(strIPv4Addr4)) {
                                        bErrTerm = true;
                                        SSCommon.WriteLog("Error::ErrChkCommon::" + MethodBase.GetCurrentMethod().Name + "::strIPV4_ADDR4=[" + strIPv4Addr4 + "] NG");
                                        if (!bErrStyle) {
                                            bErrStyle = true;
                                            rstrMsg = MessageCommon.MsgWarListUpdate;
                                            rFocus = cellRange;
                                        }
                                    }
                                }
                                else if (strColKeyName == "NE_SUBNET_MASK_1" || strColKeyName == "NE_SUBNET_MASK_2" || strColKeyName == "NE_SUBNET_MASK_3" || strColKeyName == "NE_SUBNET_MASK_4") {
                                    string strSubnetMaskOct1 = SSCommon.TryParseString(gdSysConf.GetData(selectLine, "NE_SUBNET_MASK_1"));
                                    string strSubnetMaskOct2 = SSCommon.TryParseString(gdSysConf.GetData(selectLine, "NE_SUBNET_MASK_2"));
                                    string strSubnetMaskOct3 = SSCommon.TryParseString(gdSysConf.GetData(selectLine, "NE_SUBNET_MASK_3"));
                                    string strSubnetMaskOct4 = SSCommon.TryParseString(gdSysConf.GetData(selectLine, "NE_SUBNET_MASK_4"));
                                    string strSubMask = $"{strSubnetMaskOct1}.{strSubnetMaskOct2}.{strSubnetMaskOct3}.{strSubnetMaskOct4}";

                                    //サブネットオクテット 内容チェック
                                    if (!SSCommon.CheckArrayOctetData(new List<string> { strSubnetMaskOct1, strSubnetMaskOct2, strSubnetMaskOct3, strSubnetMaskOct4 })
                                        || !SSConst.arySubnetMask.Contains(strSubMask)) {
                                        bErrTerm = true;
                                        SSCommon.WriteLog("Error::ErrChkCommon::" + MethodBase.GetCurrentMethod().Name + "::strSubMask=[" + strSubMask + "] NG");
                                        if (!bErrStyle) {
                                            bErrStyle = true;
                                            rstrMsg = MessageCommon.MsgWarListUpdate;
                                            rFocus = cellRange;
                                        }
                                    }
                                    else {
                                        gdSysConf.SetData(selectLine, "NE_SUBNET_MASK_1", strSubnetMaskOct1);
                                        gdSysConf.SetData(selectLine, "NE_SUBNET_MASK_2", strSubnetMaskOct2);
                                        gdSysConf.SetData(selectLine, "NE_SUBNET_MASK_3", strSubnetMaskOct3);
                                        gdSysConf.SetData(selectLine, "NE_SUBNET_MASK_4", strSubnetMaskOct4);
                                    }
                                }
                            }

                            // For the "IX" layout, the first usage VER3 column is looked up under
                            // its base key. strColKeyName stays changed for the rest of this cell,
                            // including the error colouring.
                            if (bConvStyle && strColKeyName == "CU_CONTACT_INPUT_1_USAGE_VER3") {
                                strColKeyName = "CU_CONTACT_INPUT_1_USAGE";
                            }
                            // Only keys with an input style get the full checks. Other keys fall
                            // through to the else branch, where only one FU column is checked.
                            if (MainDataList.InputStyle.ContainsKey(strColKeyName)) {
                                if (strWriteNode == "CU" && strColKeyName == "CU_CONTACT_OUTPUT_1_OUTPUT_TIME") {
                                    // Seconds are converted to milliseconds before the range
                                    // check. Example: 5 becomes 5000, which is inside 3000 to
                                    // 300000, so 3 to 300 seconds are allowed when the time select
                                    // value is "2".
                                    long iValue = SSCommon.TryParseInt32(strData) * 1000;
                                    strData = SSCommon.TryParseString(iValue);

                                    if (SSCommon.TryParseString(gdSysConf.GetData(selectLine, "CU_CONTACT_OUTPUT_1_OUTPUT_TIME_SEL")).Equals("2")) {
                                        if (iValue < 3000 || iValue > 300000) {
                                            bErrTerm = true;
                                            SSCommon.WriteLog("Error::ErrChkCommon::" + MethodBase.GetCurrentMethod().Name + "::strKeyName:strValue=[" + strColKeyName + ":" + strData + "] NG");
                                        }
                                    }
                                }

                                if (strWriteNode == "PA") {
                                    strComboMsg = string.Empty;
                                    bMinMax = true;
                                    if (strColKeyName == "PA_CONTACT_INPUT1_DST_SOUND_NO"
                                        || strColKeyName == "PA_CONTACT_INPUT2_DST_SOUND_NO"
                                        || strColKeyName == "PA_CONTACT_INPUT3_DST_SOUND_NO"
                                        || strColKeyName == "PA_CONTACT_INPUT4_DST_SOUND_NO"
                                    ) {
                                        // For these PA columns, the combo text is turned into its
                                        // stored value before IsInputItem checks it.
                                        strData = SSCommon.GetComboValue(assetDtl.UserSounds, strColKeyName, strData, strReleaseType, strItemFlag, strDeviceKeyName, ref strComboMsg, ref bMinMax);
                                    }
                                }

                                // コンボボックスのチェック
                                if (strWriteNode == "FU") {
                                    strAuthKey1 = string.Empty;
                                    strAuthKey2 = string.Empty;
                                    strAuthKey3 = string.Empty;
                                    strAuthKey4 = string.Empty;
                                    strComboMsg = string.Empty;
                                    bMinMax = true;
                                    // Each location message key is checked against the other
                                    // three, so no two auth keys may be equal. A set auth key must
                                    // have a message number other than "0", and an empty auth key
                                    // must have message number "0". The message and focus cover
                                    // the auth cell through its number cell.
                                    switch (strColKeyName) {
                                        case "FU_PAGING_NOTICE_TONE_KIND_NO":
                                            strData = SSCommon.GetComboValue(assetDtl.UserSounds, strColKeyName, strData, strReleaseType, strItemFlag, strDeviceKeyName, ref strComboMsg, ref bMinMax);
                                            break;
                                        case "FU_LOCATION_MESSAGE_KEY_AUTH_1":
                                            strAuthKey2 = SSCommon.TryParseString(gdSysConf.GetData(selectLine, "FU_LOCATION_MESSAGE_KEY_AUTH_2"));
                                            strAuthKey3 = SSCommon.TryParseString(gdSysConf.GetData(selectLine, "FU_LOCATION_MESSAGE_KEY_AUTH_3"));
                                            strAuthKey4 = SSCommon.TryParseString(gdSysConf.GetData(selectLine, "FU_LOCATION_MESSAGE_KEY_AUTH_4"));
                                            strAuthKeyNo = SSCommon.TryParseString(gdSysConf.GetData(selectLine, "FU_LOCATION_MESSAGE_KEY_NO_1"));
                                            strAuthKeyNo = SSCommon.GetComboValue(assetDtl.UserSounds, "FU_LOCATION_MESSAGE_KEY_NO_1", strAuthKeyNo, strReleaseType, strItemFlag, strDeviceKeyName, ref strComboMsg, ref bMinMax);

                                            // 認証キー設定で設定している値が選択されていないかチェック
                                            if (!string.IsNullOrEmpty(strData)) {
                                                if (strData.Equals(strAuthKey2) || strData.Equals(strAuthKey3) || strData.Equals(strAuthKey4)) {
                                                    if (!bErrStyle) {
                                                        cellRange = gdSysConf.GetCellRange(selectLine, gdSysConf.Cols["FU_LOCATION_MESSAGE_KEY_AUTH_1"].Index, selectLine, gdSysConf.Cols["FU_LOCATION_MESSAGE_KEY_NO_1"].Index);
                                                        rFocus = cellRange;
                                                        rstrMsg = MessageCommon.MsgWarSettingDuplicate.Replace("[ReplaceString]", SSConstLanguage.LanguageData.FuLblLocMesAuthenticationKey);
                                                        bErrStyle = true;
                                                    }
                                                    bErrTerm = true;
                                                }
                                                if ("0" == strAuthKeyNo) {
                                                    if (!bErrStyle) {
                                                        cellRange = gdSysConf.GetCellRange(selectLine, gdSysConf.Cols["FU_LOCATION_MESSAGE_KEY_AUTH_1"].Index, selectLine, gdSysConf.Cols["FU_LOCATION_MESSAGE_KEY_NO_1"].Index);
                                                        rFocus = cellRange;
                                                        rstrMsg = MessageCommon.MsgComErrNotUpdate.Replace("[strReplace1]", SSConstLanguage.LanguageData.FuLblLocMesSelectMessage);
                                                        rstrMsg = rstrMsg.Replace("[strReplace2]", ComboBoxItems.DefaultSoundVer3["0"]);
                                                        bErrStyle = true;
                                                    }
                                                    bErrTerm = true;
                                                }
                                            }
                                            else {
                                                if ("0" != strAuthKeyNo) {
                                                    if (!bErrStyle) {
                                                        cellRange = gdSysConf.GetCellRange(selectLine, gdSysConf.Cols["FU_LOCATION_MESSAGE_KEY_AUTH_1"].Index, selectLine, gdSysConf.Cols["FU_LOCATION_MESSAGE_KEY_NO_1"].Index);
                                                        rFocus = cellRange;
                                                        rstrMsg = MessageCommon.MsgWarTermUpdate.Replace("[ReplaceString]", SSConstLanguage.LanguageData.FuLblLocMesAuthenticationKey);
                                                        bErrStyle = true;
                                                    }
                                                    bErrTerm = true;
                                                }
                                            }
                                            break;
                                        case "FU_LOCATION_MESSAGE_KEY_AUTH_2":
                                            strAuthKey1 = SSCommon.TryParseString(gdSysConf.GetData(selectLine, "FU_LOCATION_MESSAGE_KEY_AUTH_1"));
                                            strAuthKey3 = SSCommon.TryParseString(gdSysConf.GetData(selectLine, "FU_LOCATION_MESSAGE_KEY_AUTH_3"));
                                            strAuthKey4 = SSCommon.TryParseString(gdSysConf.GetData(selectLine, "FU_LOCATION_MESSAGE_KEY_AUTH_4"));
                                            strAuthKeyNo = SSCommon.TryParseString(gdSysConf.GetData(selectLine, "FU_LOCATION_MESSAGE_KEY_NO_2"));
                                            strAuthKeyNo = SSCommon.GetComboValue(assetDtl.UserSounds, "FU_LOCATION_MESSAGE_KEY_NO_2", strAuthKeyNo, strReleaseType, strItemFlag, strDeviceKeyName, ref strComboMsg, ref bMinMax);

                                            if (!string.IsNullOrEmpty(strData)) {
                                                //重複チェック
                                                if (strData.Equals(strAuthKey1) || strData.Equals(strAuthKey3) || strData.Equals(strAuthKey4)) {
                                                    if (!bErrStyle) {
                                                        cellRange = gdSysConf.GetCellRange(selectLine, gdSysConf.Cols["FU_LOCATION_MESSAGE_KEY_AUTH_2"].Index, selectLine, gdSysConf.Cols["FU_LOCATION_MESSAGE_KEY_NO_2"].Index);
                                                        rFocus = cellRange;
                                                        rstrMsg = MessageCommon.MsgWarSettingDuplicate.Replace("[ReplaceString]", SSConstLanguage.LanguageData.FuLblLocMesAuthenticationKey);
                                                        bErrStyle = true;
                                                    }
                                                    bErrTerm = true;
                                                }
                                                if ("0" == strAuthKeyNo) {
                                                    if (!bErrStyle) {
                                                        cellRange = gdSysConf.GetCellRange(selectLine, gdSysConf.Cols["FU_LOCATION_MESSAGE_KEY_AUTH_2"].Index, selectLine, gdSysConf.Cols["FU_LOCATION_MESSAGE_KEY_NO_2"].Index);
                                                        rFocus = cellRange;
                                                        rstrMsg = MessageCommon.MsgComErrNotUpdate.Replace("[strReplace1]", SSConstLanguage.LanguageData.FuLblLocMesSelectMessage);
                                                        rstrMsg = rstrMsg.Replace("[strReplace2]", ComboBoxItems.DefaultSoundVer3["0"]);
                                                        bErrStyle = true;
                                                    }
                                                    bErrTerm = true;
                                                }
                                            }
                                            else {
                                                if ("0" != strAuthKeyNo) {
                                                    if (!bErrStyle) {
                                                        cellRange = gdSysConf.GetCellRange(selectLine, gdSysConf.Cols["FU_LOCATION_MESSAGE_KEY_AUTH_2"].Index, selectLine, gdSysConf.Cols["FU_LOCATION_MESSAGE_KEY_NO_2"].Index);
                                                        rFocus = cellRange;
                                                        rstrMsg = MessageCommon.MsgWarTermUpdate.Replace("[ReplaceString]", SSConstLanguage.LanguageData.FuLblLocMesAuthenticationKey);
                                                        bErrStyle = true;
                                                    }
                                                    bErrTerm = true;
                                                }
                                            }
                                            break;
                                        case "FU_LOCATION_MESSAGE_KEY_AUTH_3":
                                            strAuthKey1 = SSCommon.TryParseString(gdSysConf.GetData(selectLine, "FU_LOCATION_MESSAGE_KEY_AUTH_1"));
                                            strAuthKey2 = SSCommon.TryParseString(gdSysConf.GetData(selectLine, "FU_LOCATION_MESSAGE_KEY_AUTH_2"));
                                            strAuthKey4 = SSCommon.TryParseString(gdSysConf.GetData(selectLine, "FU_LOCATION_MESSAGE_KEY_AUTH_4"));
                                            strAuthKeyNo = SSCommon.TryParseString(gdSysConf.GetData(selectLine, "FU_LOCATION_MESSAGE_KEY_NO_3"));
                                            strAuthKeyNo = SSCommon.GetComboValue(assetDtl.UserSounds, "FU_LOCATION_MESSAGE_KEY_NO_3", strAuthKeyNo, strReleaseType, strItemFlag, strDeviceKeyName, ref strComboMsg, ref bMinMax);

                                            if (!string.IsNullOrEmpty(strData)) {
                                                //重複チェック
                                                if (strData.Equals(strAuthKey1) || strData.Equals(strAuthKey2) || strData.Equals(strAuthKey4)) {
                                                    if (!bErrStyle) {
                                                        cellRange = gdSysConf.GetCellRange(selectLine, gdSysConf.Cols["FU_LOCATION_MESSAGE_KEY_AUTH_3"].Index, selectLine, gdSysConf.Cols["FU_LOCATION_MESSAGE_KEY_NO_3"].Index);
                                                        rFocus = cellRange;
                                                        rstrMsg = MessageCommon.MsgWarSettingDuplicate.Replace("[ReplaceString]", SSConstLanguage.LanguageData.FuLblLocMesAuthenticationKey);
                                                        bErrStyle = true;
                                                    }
                                                    bErrTerm = true;
                                                }
                                                if ("0" == strAuthKeyNo) {
                                                    if (!bErrStyle) {
                                                        cellRange = gdSysConf.GetCellRange(selectLine, gdSysConf.Cols["FU_LOCATION_MESSAGE_KEY_AUTH_3"].Index, selectLine, gdSysConf.Cols["FU_LOCATION_MESSAGE_KEY_NO_3"].Index);
                                                        rFocus = cellRange;
                                                        rstrMsg = MessageCommon.MsgComErrNotUpdate.Replace("[strReplace1]", SSConstLanguage.LanguageData.FuLblLocMesSelectMessage);
                                                        rstrMsg = rstrMsg.Replace("[strReplace2]", ComboBoxItems.DefaultSoundVer3["0"]);
                                                        bErrStyle = true;
                                                    }
                                                    bErrTerm = true;
                                                }
                                            }
                                            else {
                                                if ("0" != strAuthKeyNo) {
                                                    if (!bErrStyle) {
                                                        cellRange = gdSysConf.GetCellRange(selectLine, gdSysConf.Cols["FU_LOCATION_MESSAGE_KEY_AUTH_3"].Index, selectLine, gdSysConf.Cols["FU_LOCATION_MESSAGE_KEY_NO_3"].Index);
                                                        rFocus = cellRange;
                                                        rstrMsg = MessageCommon.MsgWarTermUpdate.Replace("[ReplaceString]", SSConstLanguage.LanguageData.FuLblLocMesAuthenticationKey);
                                                        bErrStyle = true;
                                                    }
                                                    bErrTerm = true;
                                                }
                                            }
                                            break;
                                        case "FU_LOCATION_MESSAGE_KEY_AUTH_4":
                                            strAuthKey1 = SSCommon.TryParseString(gdSysConf.GetData(selectLine, "FU_LOCATION_MESSAGE_KEY_AUTH_1"));
                                            strAuthKey2 = SSCommon.TryParseString(gdSysConf.GetData(selectLine, "FU_LOCATION_MESSAGE_KEY_AUTH_2"));
                                            strAuthKey3 = SSCommon.TryParseString(gdSysConf.GetData(selectLine, "FU_LOCATION_MESSAGE_KEY_AUTH_3"));
                                            strAuthKeyNo = SSCommon.TryParseString(gdSysConf.GetData(selectLine, "FU_LOCATION_MESSAGE_KEY_NO_4"));
                                            strAuthKeyNo = SSCommon.GetComboValue(assetDtl.UserSounds, "FU_LOCATION_MESSAGE_KEY_NO_4", strAuthKeyNo, strReleaseType, strItemFlag, strDeviceKeyName, ref strComboMsg, ref bMinMax);

                                            if (!string.IsNullOrEmpty(strData)) {
                                                //重複チェック
                                                if (strData.Equals(strAuthKey1) || strData.Equals(strAuthKey2) || strData.Equals(strAuthKey3)) {
                                                    if (!bErrStyle) {
                                                        cellRange = gdSysConf.GetCellRange(selectLine, gdSysConf.Cols["FU_LOCATION_MESSAGE_KEY_AUTH_4"].Index, selectLine, gdSysConf.Cols["FU_LOCATION_MESSAGE_KEY_NO_4"].Index);
                                                        rFocus = cellRange;
                                                        rstrMsg = MessageCommon.MsgWarSettingDuplicate.Replace("[ReplaceString]", SSConstLanguage.LanguageData.FuLblLocMesAuthenticationKey);
                                                        bErrStyle = true;
                                                    }
                                                    bErrTerm = true;
                                                }
                                                if ("0" == strAuthKeyNo) {
                                                    if (!bErrStyle) {
                                                        cellRange = gdSysConf.GetCellRange(selectLine, gdSysConf.Cols["FU_LOCATION_MESSAGE_KEY_AUTH_4"].Index, selectLine, gdSysConf.Cols["FU_LOCATION_MESSAGE_KEY_NO_4"].Index);
                                                        rFocus = cellRange;
                                                        rstrMsg = MessageCommon.MsgComErrNotUpdate.Replace("[strReplace1]", SSConstLanguage.LanguageData.FuLblLocMesSelectMessage);
                                                        rstrMsg = rstrMsg.Replace("[strReplace2]", ComboBoxItems.DefaultSoundVer3["0"]);
                                                        bErrStyle = true;
                                                    }
                                                    bErrTerm = true;
                                                }
                                            }
                                            else {
                                                if ("0" != strAuthKeyNo) {
                                                    if (!bErrStyle) {
                                                        cellRange = gdSysConf.GetCellRange(selectLine, gdSysConf.Cols["FU_LOCATION_MESSAGE_KEY_AUTH_4"].Index, selectLine, gdSysConf.Cols["FU_LOCATION_MESSAGE_KEY_NO_4"].Index);
                                                        rFocus = cellRange;
                                                        rstrMsg = MessageCommon.MsgWarTermUpdate.Replace("[ReplaceString]", SSConstLanguage.LanguageData.FuLblLocMesAuthenticationKey);
                                                        bErrStyle = true;
                                                    }
                                                    bErrTerm = true;
                                                }
                                            }
                                            break;
                                        case "FU_RECEIPT_GREETING_SPACE_TEXT":
                                            // 挨拶案内-スペース案内時の表示テキスト
                                            if (strData.Split(new[] { Environment.NewLine }, StringSplitOptions.None).Length > 10) {
                                                rstrMsg = MessageCommon.MsgComWarNewlineMax.Replace("[strReplace2]", SSCommon.TryParseString(10));
                                                rstrMsg = rstrMsg.Replace("[strReplace1]", SSConstLanguage.LanguageData.FuLblReceiptGreetingSpace);
                                                bErrTerm = true;
                                                break;
                                            }
                                            strData = SSCommon.DellNewlineCode(strData);
                                            break;
                                        case "FU_LOCATION_MESSAGE_TALK_NO":
                                            strData = SSCommon.GetComboValue(assetDtl.UserSounds, strColKeyName, strData, strReleaseType, strItemFlag, strDeviceKeyName, ref strComboMsg, ref bMinMax);
                                            break;
                                        case "FU_LOCATION_MESSAGE_KEY_NO_1":
                                            strData = SSCommon.GetComboValue(assetDtl.UserSounds, strColKeyName, strData, strReleaseType, strItemFlag, strDeviceKeyName, ref strComboMsg, ref bMinMax);
                                            // A key number column fails when its auth key cell was
                                            // coloured as an error earlier in this row. The auth
                                            // columns must therefore be checked first in
                                            // aryColList.
                                            if (gdSysConf.GetCellRange(selectLine, gdSysConf.Cols["FU_LOCATION_MESSAGE_KEY_AUTH_1"].Index).StyleNew.BackColor == SSConst.m_ColorErr) {
                                                bErrTerm = true;
                                            }
                                            break;
                                        case "FU_LOCATION_MESSAGE_KEY_NO_2":
                                            strData = SSCommon.GetComboValue(assetDtl.UserSounds, strColKeyName, strData, strReleaseType, strItemFlag, strDeviceKeyName, ref strComboMsg, ref bMinMax);
                                            if (gdSysConf.GetCellRange(selectLine, gdSysConf.Cols["FU_LOCATION_MESSAGE_KEY_AUTH_2"].Index).StyleNew.BackColor == SSConst.m_ColorErr) {
                                                bErrTerm = true;
                                            }
                                            break;
                                        case "FU_LOCATION_MESSAGE_KEY_NO_3":
                                            strData = SSCommon.GetComboValue(assetDtl.UserSounds, strColKeyName, strData, strReleaseType, strItemFlag, strDeviceKeyName, ref strComboMsg, ref bMinMax);
                                            if (gdSysConf.GetCellRange(selectLine, gdSysConf.Cols["FU_LOCATION_MESSAGE_KEY_AUTH_3"].Index).StyleNew.BackColor == SSConst.m_ColorErr) {
                                                bErrTerm = true;
                                            }
                                            break;
                                        case "FU_LOCATION_MESSAGE_KEY_NO_4":
                                            strData = SSCommon.GetComboValue(assetDtl.UserSounds, strColKeyName, strData, strReleaseType, strItemFlag, strDeviceKeyName, ref strComboMsg, ref bMinMax);
                                            if (gdSysConf.GetCellRange(selectLine, gdSysConf.Cols["FU_LOCATION_MESSAGE_KEY_AUTH_4"].Index).StyleNew.BackColor == SSConst.m_ColorErr) {
                                                bErrTerm = true;
                                            }
                                            break;
                                        case "FU_RECEIPT_GENERAL_GUIDE_GROUP":
                                            // 挨拶案内-一般案内キー呼出一般案内グループ
                                            if (string.IsNullOrEmpty(strData)) {
                                                // An empty general guide group is only required when
                                                // the screen mode is "2" and one of the four receipt
                                                // buttons has function "1". Otherwise `continue`
                                                // skips the remaining checks and also skips the flag
                                                // reset at the end of this cell.
                                                string strScreenMode = SSCommon.TryParseString(gdSysConf.GetData(selectLine, "FU_SCREEN_MODE"));
                                                // 基本-画面仕様 != 2
                                                if ("2" != strScreenMode) {
                                                    continue;
                                                }
                                                string strFunc1 = SSCommon.TryParseString(gdSysConf.GetData(selectLine, "FU_RECEIPT_BUTTON_FUNC1"));
                                                string strFunc2 = SSCommon.TryParseString(gdSysConf.GetData(selectLine, "FU_RECEIPT_BUTTON_FUNC2"));
                                                string strFunc3 = SSCommon.TryParseString(gdSysConf.GetData(selectLine, "FU_RECEIPT_BUTTON_FUNC3"));
                                                string strFunc4 = SSCommon.TryParseString(gdSysConf.GetData(selectLine, "FU_RECEIPT_BUTTON_FUNC4"));
                                                if ("1" != strFunc1
                                                    && "1" != strFunc2
                                                    && "1" != strFunc3
                                                    && "1" != strFunc4
                                                ) {
                                                    continue;
                                                }
                                            }
                                            break;
                                        default:
                                            break;
                                    }
                                }

                                if (strWriteNode == "DS") {
                                    strComboMsg = string.Empty;
                                    bMinMax = false;
                                    // For DS, the combo text is converted without min and max
                                    // handling, because bMinMax is false here.
                                    strData = SSCommon.GetComboValue(assetDtl.UserSounds, strColKeyName, strData, strReleaseType, strItemFlag, strDeviceKeyName, ref strComboMsg, ref bMinMax);
                                }

                                //一般チェック(IsInputItem)
                                if (!ErrChkCmnDll.IsInputItem(strColKeyName, strData, bConvStyle)) {
                                    bErrTerm = true;
                                    AppCommon.Logger.Error("IsInputItem: KeyName[" + strColKeyName + "]");
                                    if (!bErrStyle) {
                                        bErrStyle = true;
                                        rFocus = cellRange;
                                    }
                                }

                                // Without the extended mode, terminal numbers longer than 5
                                // characters are rejected. Example: "123456" fails and "12345"
                                // passes.
                                if ("BI_NODE_NO" == strColKeyName && !SSCommon.IsExistExtendMode() && strData.Length > 5) {
                                    bErrTerm = true;
                                    SSCommon.WriteLog("Error::ErrChkCommon::" + MethodBase.GetCurrentMethod().Name + "::strValue.Length=[" + strData.Length + " > " + 5 + "]");
                                    if (!bErrStyle) {
                                        bErrStyle = true;
                                        rFocus = cellRange;
                                    }
                                }

                                // IsErrMultiItem may write its own message into rstrMsg. The value
                                // is masked before it is logged.
                                if (IsErrMultiItem(selectLine, strColKeyName, ref gdSysConf, ref rstrMsg)) {
                                    rFocus = cellRange;
                                    bErrTerm = true;
                                    string strSecretValue = _ValueToSecretValue(strColKeyName, strData);
                                    SSCommon.WriteLog("Error::ErrChkCommon::" + MethodBase.GetCurrentMethod().Name + "::IsErrMultiItem strKeyName:strValue=[" + strColKeyName + ":" + strSecretValue + "]");
                                }
                                if (strWriteNode == "CU") {
                                    // 環境-コンタクト入力情報
                                    string strUsage = string.Empty;
                                    string strKeyUse = string.Empty;
                                    string strTarget = string.Empty;
                                    string strTou = string.Empty;
                                    M_TERM termEntity = null;
                                    switch (strColKeyName) {
                                        case "CU_CONTACT_INPUT_1_DECISION_TIME":
                                        case "CU_CONTACT_INPUT_2_DECISION_TIME":
                                        case "CU_CONTACT_INPUT_3_DECISION_TIME":
                                        case "CU_CONTACT_INPUT_4_DECISION_TIME":
                                        case "CU_CONTACT_INPUT_5_DECISION_TIME":
                                        case "CU_CONTACT_INPUT_6_DECISION_TIME":
                                        case "CU_CONTACT_INPUT_7_DECISION_TIME":
                                        case "CU_CONTACT_INPUT_8_DECISION_TIME":
                                            // When the unit is "2", the value is in seconds and
                                            // three zeros are appended: "3" becomes "3000", and
                                            // the range is 3000 to 600000. In the other unit, the
                                            // range is 200 to 2000 as entered.
                                            if (SSCommon.TryParseString(gdSysConf.GetData(selectLine, $"{strColKeyName}_UNIT")).Equals("2")) {
                                                strData += "000";
                                                if (SSCommon.TryParseInt32(strData) > 600000 || SSCommon.TryParseInt32(strData) < 3000) {
                                                    bErrTerm = true;
                                                    bErrStyle = true;
                                                    rFocus = cellRange;
                                                }
                                            }
                                            else if (SSCommon.TryParseInt32(strData) > 2000 || SSCommon.TryParseInt32(strData) < 200) {
                                                bErrTerm = true;
                                                bErrStyle = true;
                                                rFocus = cellRange;
                                            }

                                            //値チェック
                                            if (!bErrTerm && !ErrChkCmnDll.IsDivideHundred(strData)) {
                                                bErrTerm = true;
                                                SSCommon.WriteLog("Error::ErrChkCommon::" + MethodBase.GetCurrentMethod().Name + "::IsDivideHundred strValue=[" + strData + "] false");
                                                if (!bErrStyle) {
                                                    bErrStyle = true;
                                                    rFocus = cellRange;
                                                }
                                            }
                                            break;
                                        case "CU_CONTACT_INPUT_1_USAGE_VER3":
                                        case "CU_CONTACT_INPUT_2_USAGE_VER3":
                                        case "CU_CONTACT_INPUT_3_USAGE_VER3":
                                        case "CU_CONTACT_INPUT_4_USAGE_VER3":
                                        case "CU_CONTACT_INPUT_5_USAGE_VER3":
                                        case "CU_CONTACT_INPUT_6_USAGE_VER3":
                                        case "CU_CONTACT_INPUT_7_USAGE_VER3":
                                        case "CU_CONTACT_INPUT_8_USAGE_VER3":
                                            // 選択された用途を取得
                                            strUsage = SSCommon.TryParseString(gdSysConf.GetData(selectLine, strColKeyName));
                                            // Only usage "6" is limited. It may be used by only
                                            // one contact input, so the other inputs are read from
                                            // the database, not from the grid.
                                            if ("6" != strUsage) {
                                                break;
                                            }

                                            // 用途"6"の接点入力はこの１つのみとする
                                            for (int iOption = 0; iOption < SSConst.CONTACT_INPUT_MAX; iOption++) {
                                                strKeyUse = $"CU_CONTACT_INPUT_{iOption + 1}_USAGE_VER3";
                                                // 今回チェック対象の項目を対象外とする
                                                if (strKeyUse == strColKeyName) {
                                                    continue;
                                                }

                                                // ＤＢに保存されている現状値のみチェックする
                                                strUsage = SSCommon.DBDataRead(SqlConn, strTermNo, strKeyUse);

                                                if ("6" == strUsage) {
                                                    bErrTerm = true;
                                                    if (!bErrStyle) {
                                                        bErrStyle = true;
                                                        rFocus = cellRange;
                                                        rstrMsg = MessageCommon.MsgComWarOnlyOneContactSetting.Replace("[strReplace1]", ComboBoxItems.InputUseVer3["6"]);
                                                        rstrMsg = rstrMsg.Replace("[strReplace2]", MainDataList.HeaderCaptions[strKeyUse].Code3);
                                                    }
                                                    break;
                                                }
                                            }
                                            strTarget = string.Empty;
                                            strTou = string.Empty;
                                            // First throws if a row kept an empty or unknown
                                            // strTermNo, which happens for rows added without a
                                            // previous existing row.
                                            termEntity = listTerm.First(x => x.TERM_NO_CD == strTermNo);
                                            SSCommon.IsDBDataMinimumRead(SqlConn, strTermNo, ref assetDtl, "PA_CONTACT_INPUT1_DST_TARGET", false);
                                            switch (strColKeyName) {
                                                case "CU_CONTACT_INPUT_1_USAGE_VER3":
                                                    strTarget = SSCommon.TDataListRead(assetDtl, "PA_CONTACT_INPUT1_DST_TARGET");
                                                    strTou = SSCommon.TDataListRead(assetDtl, "PA_CONTACT_INPUT1_DST_TOU");
                                                    break;
                                                case "CU_CONTACT_INPUT_2_USAGE_VER3":
                                                    strTarget = SSCommon.TDataListRead(assetDtl, "PA_CONTACT_INPUT2_DST_TARGET");
                                                    strTou = SSCommon.TDataListRead(assetDtl, "PA_CONTACT_INPUT2_DST_TOU");
                                                    break;
                                                case "CU_CONTACT_INPUT_3_USAGE_VER3":
                                                    strTarget = SSCommon.TDataListRead(assetDtl, "PA_CONTACT_INPUT3_DST_TARGET");
                                                    strTou = SSCommon.TDataListRead(assetDtl, "PA_CONTACT_INPUT3_DST_TOU");
                                                    break;
                                                case "CU_CONTACT_INPUT_4_USAGE_VER3":
                                                    strTarget = SSCommon.TDataListRead(assetDtl, "PA_CONTACT_INPUT4_DST_TARGET");
                                                    strTou = SSCommon.TDataListRead(assetDtl, "PA_CONTACT_INPUT4_DST_TOU");
                                                    break;
                                            }
                                            // The paging destination stored for this input is
                                            // checked against the external input paging limit of
                                            // the terminal. Inputs 5 to 8 have no destination
                                            // mapping, so empty target and count values are
                                            // passed.
                                            if (PagingCommon.IsOverMaxExternalInputPagingCnt(SqlConn, termEntity, strTarget, strTou)) {
                                                bErrTerm = true;
                                                bErrStyle = true;
                                                rFocus = cellRange;
                                                rstrMsg = SSConstLanguage.LanguageData.Get("MSG_ERR_CANNOT_SETTING_EXTERNAL_INPUT_PAGING");
                                            }
                                            break;
                                    }
                                }
                                if (strWriteNode == "NE") {
                                    // [一次SNTPサーバアドレス]が未入力の場合
                                    if (strColKeyName.Equals("NE_NTP_PRIMARY_SERVER_IPV4_ADDR") && SSCommon.TryParseString(gdSysConf.GetData(selectLine, "NE_NTP_USE_FLAG")) == "1" && SSCommon.TBDataListRead(tbTermList, "NE_IP_VERSION") == "1") {
                                        if (strData == "") {
                                            bErrStyle = true;
                                            bErrTerm = true;
                                            rFocus = cellRange;
                                            rstrMsg = MessageCommon.MsgWarListUpdate;
                                        }
                                    }
                                    if (strColKeyName.Equals("NE_NTP_PRIMARY_SERVER_IPV6_ADDR") && SSCommon.TryParseString(gdSysConf.GetData(selectLine, "NE_NTP_USE_FLAG")) == "1" && SSCommon.TBDataListRead(tbTermList, "NE_IP_VERSION") == "2") {
                                        if (strData == "") {
                                            bErrStyle = true;
                                            bErrTerm = true;
                                            rFocus = cellRange;
                                            rstrMsg = MessageCommon.MsgWarListUpdate;
                                        }
                                    }
                                }

                                if (strWriteNode == "FU") {
                                    // SMTPサーバ名
                                    // 1.入力値が空でない
                                    // 2.SMTPサーバプロトコルがIPv6
                                    // 3.入力値にコロンが含まれている
                                    // 上記1～3を同時に満たすとエラー
                                    if ("FU_SMTP_SERVER_NAME" == strColKeyName) {
                                        string strSmtpServer = SSCommon.TryParseString(gdSysConf.GetData(selectLine, strColKeyName));
                                        // The SMTP server check applies only when the system
                                        // transmission mode is IPv6 and the terminal's release
                                        // type is "IX". A value containing ":" then fails.
                                        if (!string.IsNullOrEmpty(strSmtpServer) && "IPv6" == MainDataList.SystemData.Transmission) {
                                            string strSmtpNodeNo = SSCommon.TryParseString(gdSysConf.GetData(selectLine, "BI_NODE_NO"));
                                            if (MainDataList.TerminalBaseList.ContainsKey(strSmtpNodeNo) && "IX" == SSCommon.ChkReleaseType(MainDataList.TerminalBaseList[strSmtpNodeNo]) && strSmtpServer.Contains(":")) {
                                                bErrTerm = true;
                                                if (!bErrStyle) {
                                                    bErrStyle = true;
                                                    rFocus = cellRange;
                                                }
                                            }
                                        }
                                    }
                                    if (strColKeyName.Equals("FU_TOILET_NOTICE_1_NAME") ||
                                        strColKeyName.Equals("FU_TOILET_NOTICE_2_NAME") ||
                                        strColKeyName.Equals("FU_TOILET_NOTICE_3_NAME") ||
                                        strColKeyName.StartsWith("FU_TOILET_CONTACT_INPUT1_SET_NAME", StringComparison.InvariantCulture) ||
                                        strColKeyName.StartsWith("FU_TOILET_CONTACT_INPUT2_SET_NAME", StringComparison.InvariantCulture) ||
                                        strColKeyName.StartsWith("FU_TOILET_CONTACT_INPUT3_SET_NAME", StringComparison.InvariantCulture) ||
                                        strColKeyName.StartsWith("FU_TOILET_CONTACT_INPUT4_SET_NAME", StringComparison.InvariantCulture)
                                    ) {
                                        // A toilet field holds a terminal number. It must exist,
                                        // its device type must support the toilet feature, and it
                                        // must be registered in IsPreRegisteredIpAddress. A
                                        // contact input set name also must not appear twice among
                                        // its 10 slots, "_01" to "_10".
                                        strData = SSCommon.TryParseString(gdSysConf.GetData(selectLine, strColKeyName));
                                        if (!string.IsNullOrEmpty(strData)) {
                                            if (MainDataList.TerminalBaseList.ContainsKey(strData)) {
                                                TerminalBaseDataList tbDataList = MainDataList.TerminalBaseList[strData];
                                                if (!Device.CanUseToilet(MainDataList.DeviceTypes[tbDataList.TerminalData["BI_DEVICE_TYPE"]].KeyName)) {
                                                    bErrOption = true;
                                                    bErrTerm = true;
                                                    if (!bErrStyle) {
                                                        bErrStyle = true;
                                                        rFocus = cellRange;
                                                    }
                                                }
                                                else {
                                                    string strDataTemp = string.Empty;
                                                    int indexNo = 0;
                                                    if (strColKeyName.StartsWith("FU_TOILET_CONTACT_INPUT1_SET_NAME", StringComparison.InvariantCulture)) {
                                                        indexNo = 1;
                                                    }
                                                    else if (strColKeyName.StartsWith("FU_TOILET_CONTACT_INPUT2_SET_NAME", StringComparison.InvariantCulture)) {
                                                        indexNo = 2;
                                                    }
                                                    else if (strColKeyName.StartsWith("FU_TOILET_CONTACT_INPUT3_SET_NAME", StringComparison.InvariantCulture)) {
                                                        indexNo = 3;
                                                    }
                                                    else if (strColKeyName.StartsWith("FU_TOILET_CONTACT_INPUT4_SET_NAME", StringComparison.InvariantCulture)) {
                                                        indexNo = 4;
                                                    }
                                                    if (0 < indexNo) {
                                                        //重複チェック
                                                        for (int ij = 1; ij <= 10; ij++) {
                                                            string strSetName = $"FU_TOILET_CONTACT_INPUT{indexNo}_SET_NAME_{ij:00}";
                                                            if (strSetName != strColKeyName) {
                                                                strDataTemp = SSCommon.TryParseString(gdSysConf.GetData(selectLine, strSetName));
                                                                if (strData == strDataTemp) {
                                                                    bErrTerm = true;
                                                                    bErrStyle = true;
                                                                    rFocus = cellRange;
                                                                }
                                                            }
                                                        }
                                                    }
                                                    //本体ファイル全量の中に登録があるかチェック
                                                    if (!IsPreRegisteredIpAddress(strData)) {
                                                        if (!ipUnregisteredIPAdress.Contains(strData)) {
                                                            ipUnregisteredIPAdress.Add(strData);
                                                        }
                                                        bErrTerm = true;
                                                        bErrStyle = true;
                                                        rFocus = cellRange;
                                                    }
                                                }
                                            }
                                            else {
                                                //非存在の場合はNG
                                                bNoSearch = true;
                                                bErrTerm = true;
                                                bErrStyle = true;
                                                rFocus = cellRange;
                                            }
                                        }
                                    }

                                    if (strColKeyName.Equals("FU_RECEIPT_IMAGE1") || strColKeyName.Equals("FU_RECEIPT_IMAGE2") || strColKeyName.Equals("FU_RECEIPT_IMAGE_SPACE")) {
                                        strFilePath = SSCommon.TryParseString(gdSysConf.GetData(selectLine, strColKeyName));
                                        if (!string.IsNullOrEmpty(strFilePath)) {
                                            strData = Path.GetFileName(strFilePath);
                                            // A file name of 64 characters or more fails and
                                            // returns false at once. The remaining cells and rows
                                            // are then not checked.
                                            if (strData.Length >= 64) {
                                                rstrMsg = MessageCommon.MsgComWarFileLengthOver;
                                                rFocus = cellRange;
                                                // 定義済みのセルの背景色をエラーカラー
                                                cellRange.StyleNew.BackColor = SSConst.m_ColorErr;
                                                return bRetValue;
                                            }

                                            int iWidth = 0;
                                            int iHeight = 0;
                                            // The image must be a readable PNG with a width of 400
                                            // to 800 and a height of 80 to 480. Any failure
                                            // colours the cell and returns false at once.
                                            if (!SSCommon.ChkPNGFile(strFilePath, ref iWidth, ref iHeight) || iWidth < 400 || iWidth > 800 || iHeight < 80 || iHeight > 480) {
                                                switch (strColKeyName) {
                                                    case "FU_RECEIPT_IMAGE1":
                                                        rstrMsg = MessageCommon.MsgErrInvalidImage.Replace("[ReplaceString]", SSConstLanguage.LanguageData.FuLblReceiptImage1);
                                                        break;
                                                    case "FU_RECEIPT_IMAGE2":
                                                        rstrMsg = MessageCommon.MsgErrInvalidImage.Replace("[ReplaceString]", SSConstLanguage.LanguageData.FuLblReceiptImage2);
                                                        break;
                                                    case "FU_RECEIPT_IMAGE_SPACE":
                                                        rstrMsg = MessageCommon.MsgErrInvalidImage.Replace("[ReplaceString]", SSConstLanguage.LanguageData.FuLblReceiptImageSpace);
                                                        break;
                                                }
                                                rFocus = cellRange;
                                                // 定義済みのセルの背景色をエラーカラー
                                                cellRange.StyleNew.BackColor = SSConst.m_ColorErr;
                                                return bRetValue;
                                            }
                                        }
                                    }

                                    if (strColKeyName == "FU_RECEIPT_GENERAL_GUIDE_GROUP" && !string.IsNullOrEmpty(strData)) {
                                        string receiptMessage = string.Empty;
                                        string inputGroupValue = MainDataList.HeaderCaptions[strColKeyName].Code5;
                                        if (!SSCommon.CheckInputGroupData(SqlConn, strTermNo, strData, inputGroupValue, ref receiptMessage)) {
                                            bErrTerm = true;
                                            if (!bErrStyle) {
                                                bErrStyle = true;
                                                rFocus = cellRange;
                                                rstrMsg = receiptMessage;
                                            }
                                        }
                                    }
                                    if (strColKeyName.Equals("FU_TOILET_CONNECTED_TERM") ||
                                        strColKeyName.Equals("FU_TOILET_DISPLAY_SET1_TERM_01") ||
                                        strColKeyName.Equals("FU_TOILET_DISPLAY_SET1_TERM_02") ||
                                        strColKeyName.Equals("FU_TOILET_DISPLAY_SET1_TERM_03")
                                    ) {
                                        if (!string.IsNullOrEmpty(strData)) {
                                            if (MainDataList.TerminalBaseList.ContainsKey(strData)) {
                                                TerminalBaseDataList tbDataList = MainDataList.TerminalBaseList[strData];
                                                if (!Device.CanBathroomIndicator(MainDataList.DeviceTypes[tbDataList.TerminalData["BI_DEVICE_TYPE"]].KeyName)) {
                                                    bErrOption = true;
                                                    bErrTerm = true;
                                                    if (!bErrStyle) {
                                                        bErrStyle = true;
                                                        rFocus = cellRange;
                                                    }
                                                }
                                                else {
                                                    if (strColKeyName.Equals("FU_TOILET_DISPLAY_SET1_TERM_01") ||
                                                        strColKeyName.Equals("FU_TOILET_DISPLAY_SET1_TERM_02") ||
                                                        strColKeyName.Equals("FU_TOILET_DISPLAY_SET1_TERM_03")) {
                                                        // The column just left of each display terminal
                                                        // column holds its paired value. A pair that repeats
                                                        // one of the other two display sets counts as a
                                                        // duplicate.
                                                        string strDataTemp = SSCommon.TryParseString(gdSysConf.GetData(selectLine, gdSysConf.Cols[strColKeyName].Index - 1));
                                                        for (int ij = 1; ij <= 3; ij++) {
                                                            string strDisplayKey = $"FU_TOILET_DISPLAY_SET1_TERM_{ij:00}";
                                                            if (strDisplayKey != strColKeyName) {
                                                                string strRepTermNo = SSCommon.TryParseString(gdSysConf.GetData(selectLine, gdSysConf.Cols[strDisplayKey].Index - 1));
                                                                string strRepTermNo2 = SSCommon.TryParseString(gdSysConf.GetData(selectLine, gdSysConf.Cols[strDisplayKey].Index));
                                                                if (strDataTemp == strRepTermNo && strRepTermNo2 == strData) {
                                                                    bErrTerm = true;
                                                                    bErrStyle = true;
                                                                    rFocus = cellRange;
                                                                }
                                                            }
                                                        }
                                                    }
                                                    //本体ファイル全量の中に登録があるかチェック
                                                    if (!IsPreRegisteredIpAddress(strData)) {
                                                        if (!ipUnregisteredIPAdress.Contains(strData)) {
                                                            ipUnregisteredIPAdress.Add(strData);
                                                        }
                                                        bErrTerm = true;
                                                        bErrStyle = true;
                                                        rFocus = cellRange;
                                                    }
                                                }
                                            }
                                            else {
                                                //非存在の場合はNG
                                                bNoSearch = true;
                                                bErrTerm = true;
                                                if (!bErrStyle) {
                                                    bErrStyle = true;
                                                    rFocus = cellRange;
                                                }
                                            }
                                        }
                                    }
                                }

                                //不在転送-転送相手端末
                                //呼出転送-転送相手端末
                                if (strWriteNode == "TS") {
                                    string strKey = string.Empty;
                                    string colKey = string.Empty;
                                    string colKeyName = strColKeyName;
                                    int iRet = 0;
                                    bool bErrChk = false;
                                    int i = 0;
                                    string strTransferDevType = string.Empty;
                                    string strTransferKeyName = string.Empty;
                                    ListHeaderData adBookDataList = null;
                                    // For the "IX" layout, the first VER3 transfer column is
                                    // checked with the rules of the single-target column.
                                    if (bConvStyle) {
                                        switch (strColKeyName) {
                                            case "TS_ABSENCE_TRANSFER_DST_NODE_NO_VER3_01":
                                                colKeyName = "TS_ABSENCE_TRANSFER_DST_NODE_NO";
                                                break;
                                            case "TS_DELAY_TRANSFER_DST_NODE_NO_VER3_01":
                                                colKeyName = "TS_DELAY_TRANSFER_DST_NODE_NO";
                                                break;
                                        }
                                    }
                                    // Each transfer target is checked in this order: not the own
                                    // terminal, a device type that can take transfers, present in
                                    // the address book, registered, and, for room transfer
                                    // terminals, callable by room transfer. The VER3 cases stop at
                                    // the first failure.
                                    switch (colKeyName) {
                                        case "TS_ABSENCE_TRANSFER_DST_NODE_NO":
                                            strData = SSCommon.TryParseString(gdSysConf.GetData(selectLine, strColKeyName));
                                            // 空文字の場合はスルー
                                            if (string.IsNullOrEmpty(strData)) {
                                                break;
                                            }
                                            if (MainDataList.TerminalBaseList.ContainsKey(strData)) {
                                                strTransferDevType = SSCommon.TBDataListRead(MainDataList.TerminalBaseList[strData], "BI_DEVICE_TYPE");
                                                strTransferKeyName = MainDataList.DeviceTypes[strTransferDevType].KeyName;
                                                // 自端末だと設定不可
                                                if (strData.Equals(strTermNo)) {
                                                    bErrTerm = true;
                                                    if (!bErrStyle) {
                                                        bErrStyle = true;
                                                        rstrMsg = MessageCommon.MsgWarTermOwnTerm;
                                                        rFocus = cellRange;
                                                    }
                                                }
                                                else if (!Device.CanCallTransferTarget(strTransferKeyName)) {
                                                    bErrOption = true;
                                                    bErrTerm = true;
                                                    if (!bErrStyle) {
                                                        bErrStyle = true;
                                                        rFocus = cellRange;
                                                    }
                                                }
                                                else if (!assetDtl.AddressBook.ContainsKey(strData)) {
                                                    bErrTerm = true;
                                                    if (!bErrStyle) {
                                                        bErrStyle = true;
                                                        // 項目名の初期値を取得
                                                        adBookDataList = MainDataList.HeaderCaptions[strColKeyName];
                                                        rstrMsg = SSConstLanguage.LanguageData.CmnBracketsOpen + adBookDataList.Code3 + SSConstLanguage.LanguageData.CmnBracketsClose;
                                                        rstrMsg += SSConstLanguage.LanguageData.CmnBracketsHyphenOpen + adBookDataList.Code5 + SSConstLanguage.LanguageData.CmnBracketsClose;
                                                        rstrMsg = MessageCommon.MsgComNotRegistered.Replace("[strReplace1]", rstrMsg);
                                                        rstrMsg = rstrMsg.Replace("[strReplace2]", MainDataList.HeaderCaptions["SI_ADDRESS_BOOK"].Code2);
                                                        rFocus = cellRange;
                                                    }
                                                }
                                                else if (!IsRegisteredIpAddress(strData)) { //本体ファイル全量の中に登録がない
                                                    if (!ipUnregisteredIPAdress.Contains(strData)) {
                                                        ipUnregisteredIPAdress.Add(strData);
                                                    }
                                                    bErrTerm = true;
                                                    bErrStyle = true;
                                                    rFocus = cellRange;
                                                }
                                            }
                                            else {
                                                // A number that is not in TerminalBaseList but is in
                                                // IPTerminalList cannot be used as a single transfer
                                                // target.
                                                if (MainDataList.IPTerminalList.ContainsKey(strData)) {
                                                    bErrTerm = true;
                                                    if (!bErrStyle) {
                                                        bErrStyle = true;
                                                        rstrMsg = MessageCommon.MsgWarTermNotEntryIP;
                                                        rFocus = cellRange;
                                                    }
                                                }
                                                else {
                                                    //非存在の場合
                                                    bNoSearch = true;
                                                    bErrTerm = true;
                                                    rFocus = cellRange;
                                                }
                                            }
                                            break;
                                        case "TS_ABSENCE_TRANSFER_DST_NODE_NO_VER3_01":
                                        case "TS_ABSENCE_TRANSFER_DST_NODE_NO_VER3_02":
                                        case "TS_ABSENCE_TRANSFER_DST_NODE_NO_VER3_03":
                                        case "TS_ABSENCE_TRANSFER_DST_NODE_NO_VER3_04":
                                        case "TS_ABSENCE_TRANSFER_DST_NODE_NO_VER3_05":
                                        case "TS_ABSENCE_TRANSFER_DST_NODE_NO_VER3_06":
                                        case "TS_ABSENCE_TRANSFER_DST_NODE_NO_VER3_07":
                                        case "TS_ABSENCE_TRANSFER_DST_NODE_NO_VER3_08":
                                        case "TS_ABSENCE_TRANSFER_DST_NODE_NO_VER3_09":
                                        case "TS_ABSENCE_TRANSFER_DST_NODE_NO_VER3_10":
                                            // When a mobile target is set, at least one of the 10
                                            // VER3 slots must stay empty. All 10 filled counts as
                                            // too many targets.
                                            if (!string.IsNullOrEmpty(SSCommon.TryParseString(gdSysConf.GetData(selectLine, "TS_ABSENCE_TRANSFER_DST_MOBILE_TOU_NO_CD")))) {
                                                bErrChk = false;
                                                for (i = 0; i < 10; i++) {
                                                    colKey = $"TS_ABSENCE_TRANSFER_DST_NODE_NO_VER3_{SSCommon.ZeroFillFormat(i + 1, 2)}";
                                                    strKey = SSCommon.TryParseString(gdSysConf.GetData(selectLine, colKey));
                                                    if (string.IsNullOrEmpty(strKey)) {
                                                        bErrChk = true;
                                                    }
                                                }
                                                // 全て入力済みならエラー
                                                if (!bErrChk) {
                                                    bErrTerm = true;
                                                    bErrStyle = true;
                                                    rstrMsg = MessageCommon.MsgWarTransferNumOver;
                                                    rFocus = cellRange;
                                                }
                                            }

                                            // 空文字の場合はスルー
                                            strData = SSCommon.TryParseString(gdSysConf.GetData(selectLine, strColKeyName));
                                            if (string.IsNullOrEmpty(strData)) {
                                                break;
                                            }
                                            if (MainDataList.TerminalBaseList.ContainsKey(strData)) {
                                                strTransferDevType = SSCommon.TBDataListRead(MainDataList.TerminalBaseList[strData], "BI_DEVICE_TYPE");
                                                strTransferKeyName = MainDataList.DeviceTypes[strTransferDevType].KeyName;
                                                // 自端末だと設定不可
                                                if (strData.Equals(strTermNo)) {
                                                    bErrTerm = true;
                                                    if (!bErrStyle) {
                                                        bErrStyle = true;
                                                        rstrMsg = MessageCommon.MsgWarTermOwnTerm;
                                                        rFocus = cellRange;
                                                    }
                                                    break;
                                                }
                                                if (!Device.CanCallTransferTarget(strTransferKeyName)) {
                                                    bErrOption = true;
                                                    bErrTerm = true;
                                                    if (!bErrStyle) {
                                                        bErrStyle = true;
                                                        rFocus = cellRange;
                                                    }
                                                    break;
                                                }
                                                if (!assetDtl.AddressBook.ContainsKey(strData)) {
                                                    bErrTerm = true;
                                                    if (!bErrStyle) {
                                                        bErrStyle = true;
                                                        // 項目名の初期値を取得
                                                        adBookDataList = MainDataList.HeaderCaptions[strColKeyName];
                                                        rstrMsg = SSConstLanguage.LanguageData.CmnBracketsOpen + adBookDataList.Code3 + SSConstLanguage.LanguageData.CmnBracketsClose;
                                                        rstrMsg += SSConstLanguage.LanguageData.CmnBracketsHyphenOpen + adBookDataList.Code5 + SSConstLanguage.LanguageData.CmnBracketsClose;
                                                        rstrMsg = MessageCommon.MsgComNotRegistered.Replace("[strReplace1]", rstrMsg);
                                                        rstrMsg = rstrMsg.Replace("[strReplace2]", MainDataList.HeaderCaptions["SI_ADDRESS_BOOK"].Code2);
                                                        rFocus = cellRange;
                                                    }
                                                    break;
                                                }
                                                if (!IsRegisteredIpAddress(strData)) { //本体ファイル全量の中に登録がない
                                                    if (!ipUnregisteredIPAdress.Contains(strData)) {
                                                        ipUnregisteredIPAdress.Add(strData);
                                                    }
                                                    bErrTerm = true;
                                                    if (!bErrStyle) {
                                                        bErrStyle = true;
                                                        rFocus = cellRange;
                                                    }
                                                    break;
                                                }
                                                if (Device.CanSettingTransferRoom(strDeviceKeyName) && !Device.CanCalledByRoomTransfer(strTransferKeyName)) {
                                                    bErrTerm = true;
                                                    if (!bErrStyle) {
                                                        rstrMsg = MessageCommon.MsgWarTermNotSupportType;
                                                        bErrStyle = true;
                                                        rFocus = cellRange;
                                                    }
                                                    break;
                                                }

                                                // IP端末固定の重複チェック
                                                for (i = 0; i < 10; i++) {
                                                    colKey = $"TS_ABSENCE_TRANSFER_DST_NODE_NO_VER3_{SSCommon.ZeroFillFormat(i + 1, 2)}";
                                                    strKey = SSCommon.TryParseString(gdSysConf.GetData(selectLine, colKey));
                                                    // Among the 10 slots, at most one may be a fixed IP
                                                    // terminal, meaning an IP terminal or an address
                                                    // book entry whose second field is "1". iRet is not
                                                    // reset between columns of the same row and cell, so
                                                    // a count above 1 triggers the error.
                                                    if (assetDtl.AddressBook[strData][1] == "1") {
                                                        if (MainDataList.IPTerminalList.ContainsKey(strKey)) {
                                                            iRet++;
                                                        }
                                                        else if (assetDtl.AddressBook.ContainsKey(strKey) && assetDtl.AddressBook[strKey][1] == "1") {
                                                            iRet++;
                                                        }
                                                        if (iRet > 1) {
                                                            rstrMsg = MessageCommon.MsgWarSelectTerNotIpMultiple;
                                                            bErrTerm = true;
                                                            rFocus = cellRange;
                                                        }
                                                    }
                                                    // The same target may not appear in two slots of the
                                                    // same list.
                                                    if (!colKey.Equals(strColKeyName) && strKey.Equals(strData)) {
                                                        bErrTerm = true;
                                                        if (!bErrStyle) {
                                                            bErrStyle = true;
                                                            rstrMsg = MessageCommon.MsgWarSettingDuplicate.Replace("[ReplaceString]", strData);
                                                            rFocus = cellRange;
                                                        }
                                                    }
                                                }
                                            }
                                            else if (MainDataList.IPTerminalList.ContainsKey(strData)) {
                                                if (!assetDtl.AddressBook.ContainsKey(strData)) {
                                                    bErrTerm = true;
                                                    if (!bErrStyle) {
                                                        bErrStyle = true;
                                                        // 項目名の初期値を取得
                                                        adBookDataList = MainDataList.HeaderCaptions[strColKeyName];
                                                        rstrMsg = SSConstLanguage.LanguageData.CmnBracketsOpen + adBookDataList.Code3 + SSConstLanguage.LanguageData.CmnBracketsClose;
                                                        rstrMsg += SSConstLanguage.LanguageData.CmnBracketsHyphenOpen + adBookDataList.Code5 + SSConstLanguage.LanguageData.CmnBracketsClose;
                                                        rstrMsg = MessageCommon.MsgComNotRegistered.Replace("[strReplace1]", rstrMsg);
                                                        rstrMsg = rstrMsg.Replace("[strReplace2]", MainDataList.HeaderCaptions["SI_ADDRESS_BOOK"].Code2);
                                                        rFocus = cellRange;
                                                    }
                                                    break;
                                                }

                                                // IP端末固定の重複チェック
                                                for (i = 0; i < 10; i++) {
                                                    colKey = $"TS_ABSENCE_TRANSFER_DST_NODE_NO_VER3_{SSCommon.ZeroFillFormat(i + 1, 2)}";
                                                    strKey = SSCommon.TryParseString(gdSysConf.GetData(selectLine, colKey));
                                                    if (MainDataList.IPTerminalList.ContainsKey(strKey)) {
                                                        iRet++;
                                                    }
                                                    else if (assetDtl.AddressBook.ContainsKey(strKey) && assetDtl.AddressBook[strKey][1] == "1") {
                                                        iRet++;
                                                    }
                                                }
                                                if (iRet > 1) {
                                                    bErrTerm = true;
                                                    if (!bErrStyle) {
                                                        bErrStyle = true;
                                                        rstrMsg = MessageCommon.MsgWarSelectTerNotIpMultiple;
                                                        rFocus = cellRange;
                                                    }
                                                }
                                            }
                                            else {
                                                //非存在の場合
                                                bNoSearch = true;
                                                bErrTerm = true;
                                                rFocus = cellRange;
                                            }
                                            break;
                                        case "TS_DELAY_TRANSFER_DST_NODE_NO":
                                            strData = SSCommon.TryParseString(gdSysConf.GetData(selectLine, strColKeyName));
                                            // 空文字の場合はスルー
                                            if (string.IsNullOrEmpty(strData)) {
                                                break;
                                            }
                                            if (MainDataList.TerminalBaseList.ContainsKey(strData)) {
                                                strTransferDevType = SSCommon.TBDataListRead(MainDataList.TerminalBaseList[strData], "BI_DEVICE_TYPE");
                                                strTransferKeyName = MainDataList.DeviceTypes[strTransferDevType].KeyName;
                                                // 自端末だと設定不可
                                                if (strData.Equals(strTermNo)) {
                                                    bErrTerm = true;
                                                    if (!bErrStyle) {
                                                        bErrStyle = true;
                                                        rstrMsg = MessageCommon.MsgWarTermOwnTerm;
                                                        rFocus = cellRange;
                                                    }
                                                }
                                                else if (!Device.CanCallTransferTarget(strTransferKeyName)) {
                                                    bErrOption = true;
                                                    bErrTerm = true;
                                                    if (!bErrStyle) {
                                                        bErrStyle = true;
                                                        rFocus = cellRange;
                                                    }
                                                }
                                                else if (!assetDtl.AddressBook.ContainsKey(strData)) {
                                                    bErrTerm = true;
                                                    if (!bErrStyle) {
                                                        bErrStyle = true;
                                                        // 項目名の初期値を取得
                                                        adBookDataList = MainDataList.HeaderCaptions[strColKeyName];
                                                        rstrMsg = SSConstLanguage.LanguageData.CmnBracketsOpen + adBookDataList.Code3 + SSConstLanguage.LanguageData.CmnBracketsClose;
                                                        rstrMsg += SSConstLanguage.LanguageData.CmnBracketsHyphenOpen + adBookDataList.Code5 + SSConstLanguage.LanguageData.CmnBracketsClose;
                                                        rstrMsg = MessageCommon.MsgComNotRegistered.Replace("[strReplace1]", rstrMsg);
                                                        rstrMsg = rstrMsg.Replace("[strReplace2]", MainDataList.HeaderCaptions["SI_ADDRESS_BOOK"].Code2);
                                                        rFocus = cellRange;
                                                    }
                                                }
                                                else if (!IsRegisteredIpAddress(strData)) { //本体ファイル全量の中に登録がない
                                                    if (!ipUnregisteredIPAdress.Contains(strData)) {
                                                        ipUnregisteredIPAdress.Add(strData);
                                                    }
                                                    bErrTerm = true;
                                                    if (!bErrStyle) {
                                                        bErrStyle = true;
                                                        rFocus = cellRange;
                                                    }
                                                }
                                            }
                                            else {
                                                if (MainDataList.IPTerminalList.ContainsKey(strData)) {
                                                    bErrTerm = true;
                                                    if (!bErrStyle) {
                                                        bErrStyle = true;
                                                        rstrMsg = MessageCommon.MsgWarTermNotEntryIP;
                                                        rFocus = cellRange;
                                                    }
                                                }
                                                else {
                                                    //非存在の場合
                                                    bNoSearch = true;
                                                    bErrTerm = true;
                                                    rFocus = cellRange;
                                                }
                                            }
                                            break;
                                        case "TS_DELAY_TRANSFER_DST_NODE_NO_VER3_01":
                                        case "TS_DELAY_TRANSFER_DST_NODE_NO_VER3_02":
                                        case "TS_DELAY_TRANSFER_DST_NODE_NO_VER3_03":
                                        case "TS_DELAY_TRANSFER_DST_NODE_NO_VER3_04":
                                        case "TS_DELAY_TRANSFER_DST_NODE_NO_VER3_05":
                                        case "TS_DELAY_TRANSFER_DST_NODE_NO_VER3_06":
                                        case "TS_DELAY_TRANSFER_DST_NODE_NO_VER3_07":
                                        case "TS_DELAY_TRANSFER_DST_NODE_NO_VER3_08":
                                        case "TS_DELAY_TRANSFER_DST_NODE_NO_VER3_09":
                                        case "TS_DELAY_TRANSFER_DST_NODE_NO_VER3_10":
                                            if (!string.IsNullOrEmpty(SSCommon.TryParseString(gdSysConf.GetData(selectLine, "TS_DELAY_TRANSFER_DST_MOBILE_TOU_NO_CD")))) {
                                                bErrChk = false;
                                                for (i = 0; i < 10; i++) {
                                                    colKey = $"TS_DELAY_TRANSFER_DST_NODE_NO_VER3_{SSCommon.ZeroFillFormat(i + 1, 2)}";
                                                    strKey = SSCommon.TryParseString(gdSysConf.GetData(selectLine, colKey));
                                                    if (string.IsNullOrEmpty(strKey)) {
                                                        bErrChk = true;
                                                    }
                                                }
                                                // 全て入力済みならエラー
                                                if (!bErrChk) {
                                                    bErrTerm = true;
                                                    bErrStyle = true;
                                                    rstrMsg = MessageCommon.MsgWarTransferNumOver;
                                                    rFocus = cellRange;
                                                }
                                            }

                                            // 空文字の場合はスルー
                                            strData = SSCommon.TryParseString(gdSysConf.GetData(selectLine, strColKeyName));
                                            if (string.IsNullOrEmpty(strData)) {
                                                break;
                                            }
                                            if (MainDataList.TerminalBaseList.ContainsKey(strData)) {
                                                strTransferDevType = SSCommon.TBDataListRead(MainDataList.TerminalBaseList[strData], "BI_DEVICE_TYPE");
                                                strTransferKeyName = MainDataList.DeviceTypes[strTransferDevType].KeyName;
                                                // 自端末だと設定不可
                                                if (strData.Equals(strTermNo)) {
                                                    bErrTerm = true;
                                                    if (!bErrStyle) {
                                                        bErrStyle = true;
                                                        rstrMsg = MessageCommon.MsgWarTermOwnTerm;
                                                        rFocus = cellRange;
                                                    }
                                                    break;
                                                }
                                                if (!Device.CanCallTransferTarget(strTransferKeyName)) {
                                                    bErrOption = true;
                                                    bErrTerm = true;
                                                    if (!bErrStyle) {
                                                        bErrStyle = true;
                                                        rFocus = cellRange;
                                                    }
                                                    break;
                                                }
                                                if (!assetDtl.AddressBook.ContainsKey(strData)) {
                                                    bErrTerm = true;
                                                    if (!bErrStyle) {
                                                        bErrStyle = true;
                                                        // 項目名の初期値を取得
                                                        adBookDataList = MainDataList.HeaderCaptions[strColKeyName];
                                                        rstrMsg = SSConstLanguage.LanguageData.CmnBracketsOpen + adBookDataList.Code3 + SSConstLanguage.LanguageData.CmnBracketsClose;
                                                        rstrMsg += SSConstLanguage.LanguageData.CmnBracketsHyphenOpen + adBookDataList.Code5 + SSConstLanguage.LanguageData.CmnBracketsClose;
                                                        rstrMsg = MessageCommon.MsgComNotRegistered.Replace("[strReplace1]", rstrMsg);
                                                        rstrMsg = rstrMsg.Replace("[strReplace2]", MainDataList.HeaderCaptions["SI_ADDRESS_BOOK"].Code2);
                                                        rFocus = cellRange;
                                                    }
                                                    break;
                                                }
                                                if (!IsRegisteredIpAddress(strData)) { //本体ファイル全量の中に登録がない
                                                    if (!ipUnregisteredIPAdress.Contains(strData)) {
                                                        ipUnregisteredIPAdress.Add(strData);
                                                    }
                                                    bErrTerm = true;
                                                    if (!bErrStyle) {
                                                        bErrStyle = true;
                                                        rFocus = cellRange;
                                                    }
                                                    break;
                                                }
                                                if (Device.CanSettingTransferRoom(strDeviceKeyName) && !Device.CanCalledByRoomTransfer(strTransferKeyName)) {
                                                    bErrTerm = true;
                                                    if (!bErrStyle) {
                                                        rstrMsg = MessageCommon.MsgWarTermNotSupportType;
                                                        bErrStyle = true;
                                                        rFocus = cellRange;
                                                    }
                                                    break;
                                                }

                                                // IP端末固定の重複チェック
                                                for (i = 0; i < 10; i++) {
                                                    colKey = $"TS_DELAY_TRANSFER_DST_NODE_NO_VER3_{SSCommon.ZeroFillFormat(i + 1, 2)}";
                                                    strKey = SSCommon.TryParseString(gdSysConf.GetData(selectLine, colKey));
                                                    if (assetDtl.AddressBook[strData][1] == "1") {
                                                        if (MainDataList.IPTerminalList.ContainsKey(strKey)) {
                                                            iRet++;
                                                        }
                                                        else if (assetDtl.AddressBook.ContainsKey(strKey) && assetDtl.AddressBook[strKey][1] == "1") {
                                                            iRet++;
                                                        }
                                                        if (iRet > 1) {
                                                            rstrMsg = MessageCommon.MsgWarSelectTerNotIpMultiple;
                                                            bErrTerm = true;
                                                            rFocus = cellRange;
                                                        }
                                                    }
                                                    if (!colKey.Equals(strColKeyName) && strKey.Equals(strData)) {
                                                        bErrTerm = true;
                                                        if (!bErrStyle) {
                                                            bErrStyle = true;
                                                            rstrMsg = MessageCommon.MsgWarSettingDuplicate.Replace("[ReplaceString]", strData);
                                                            rFocus = cellRange;
                                                        }
                                                    }
                                                }
                                            }
                                            else if (MainDataList.IPTerminalList.ContainsKey(strData)) {
                                                if (!assetDtl.AddressBook.ContainsKey(strData)) {
                                                    bErrTerm = true;
                                                    if (!bErrStyle) {
                                                        bErrStyle = true;
                                                        // 項目名の初期値を取得
                                                        adBookDataList = MainDataList.HeaderCaptions[strColKeyName];
                                                        rstrMsg = SSConstLanguage.LanguageData.CmnBracketsOpen + adBookDataList.Code3 + SSConstLanguage.LanguageData.CmnBracketsClose;
                                                        rstrMsg += SSConstLanguage.LanguageData.CmnBracketsHyphenOpen + adBookDataList.Code5 + SSConstLanguage.LanguageData.CmnBracketsClose;
                                                        rstrMsg = MessageCommon.MsgComNotRegistered.Replace("[strReplace1]", rstrMsg);
                                                        rstrMsg = rstrMsg.Replace("[strReplace2]", MainDataList.HeaderCaptions["SI_ADDRESS_BOOK"].Code2);
                                                        rFocus = cellRange;
                                                    }
                                                }
                                                // IP端末固定の重複チェック
                                                for (i = 0; i < 10; i++) {
                                                    colKey = $"TS_DELAY_TRANSFER_DST_NODE_NO_VER3_{SSCommon.ZeroFillFormat(i + 1, 2)}";
                                                    strKey = SSCommon.TryParseString(gdSysConf.GetData(selectLine, colKey));
                                                    if (MainDataList.IPTerminalList.ContainsKey(strKey)) {
                                                        iRet++;
                                                    }
                                                    else if (assetDtl.AddressBook.ContainsKey(strKey) && assetDtl.AddressBook[strKey][1] == "1") {
                                                        iRet++;
                                                    }
                                                }
                                                if (iRet > 1) {
                                                    rstrMsg = MessageCommon.MsgWarSelectTerNotIpMultiple;
                                                    bErrTerm = true;
                                                    rFocus = cellRange;
                                                }
                                            }
                                            else {
                                                //非存在の場合
                                                bNoSearch = true;
                                                bErrTerm = true;
                                                rFocus = cellRange;
                                            }
                                            break;
                                        case "TS_ABSENCE_TRANSFER_RE_TRANSFER":
                                            // A re-transfer target is not allowed when a
                                            // re-transfer mobile target is set.
                                            if (!string.IsNullOrEmpty(SSCommon.TryParseString(gdSysConf.GetData(selectLine, "TS_ABSENCE_TRANSFER_RE_TOU_NO_CD")))) {
                                                strData = SSCommon.TryParseString(gdSysConf.GetData(selectLine, strColKeyName));
                                                if (!string.IsNullOrEmpty(strData)) {
                                                    bErrTerm = true;
                                                    bErrStyle = true;
                                                    rstrMsg = MessageCommon.MsgWarTransferReNumOver;
                                                    rFocus = cellRange;
                                                }
                                            }

                                            // 空文字の場合はスルー
                                            strData = SSCommon.TryParseString(gdSysConf.GetData(selectLine, strColKeyName));
                                            if (string.IsNullOrEmpty(strData)) {
                                                break;
                                            }
                                            // IP phones are accepted as re-transfer targets and
                                            // are checked under the device key "IP-PHONE".
                                            if (MainDataList.TerminalBaseList.ContainsKey(strData) || IpPhoneManager.IsIpPhone(strData)) {
                                                strTransferKeyName = string.Empty;
                                                if (MainDataList.TerminalBaseList.ContainsKey(strData)) {
                                                    strTransferDevType = SSCommon.TBDataListRead(MainDataList.TerminalBaseList[strData], "BI_DEVICE_TYPE");
                                                    strTransferKeyName = MainDataList.DeviceTypes[strTransferDevType].KeyName;
                                                }
                                                else if (IpPhoneManager.IsIpPhone(strData)) {
                                                    strTransferKeyName = "IP-PHONE";
                                                }

                                                // 自端末だと設定不可
                                                if (strData.Equals(strTermNo)) {
                                                    bErrTerm = true;
                                                    if (!bErrStyle) {
                                                        bErrStyle = true;
                                                        rstrMsg = MessageCommon.MsgWarTermOwnTerm;
                                                        rFocus = cellRange;
                                                    }
                                                }
                                                else if (!Device.CanCallTransferTarget(strTransferKeyName)) {
                                                    bErrOption = true;
                                                    bErrTerm = true;
                                                    if (!bErrStyle) {
                                                        bErrStyle = true;
                                                        rFocus = cellRange;
                                                    }
                                                }
                                                else if (!assetDtl.AddressBook.ContainsKey(strData)) {
                                                    bErrTerm = true;
                                                    if (!bErrStyle) {
                                                        bErrStyle = true;
                                                        // 項目名の初期値を取得
                                                        adBookDataList = MainDataList.HeaderCaptions[strColKeyName];
                                                        rstrMsg = SSConstLanguage.LanguageData.CmnBracketsOpen + adBookDataList.Code3 + SSConstLanguage.LanguageData.CmnBracketsClose;
                                                        rstrMsg = MessageCommon.MsgComNotRegistered.Replace("[strReplace1]", rstrMsg);
                                                        rstrMsg = rstrMsg.Replace("[strReplace2]", MainDataList.HeaderCaptions["SI_ADDRESS_BOOK"].Code2);
                                                        rFocus = cellRange;
                                                    }
                                                }
                                                else if (!IsRegisteredIpAddress(strData)) { //本体ファイル全量の中に登録がない
                                                    if (!ipUnregisteredIPAdress.Contains(strData)) {
                                                        ipUnregisteredIPAdress.Add(strData);
                                                    }
                                                    bErrTerm = true;
                                                    if (!bErrStyle) {
                                                        bErrStyle = true;
                                                        rFocus = cellRange;
                                                    }
                                                }
                                                else if (Device.CanSettingTransferRoom(strDeviceKeyName) && !Device.CanCalledByRoomTransfer(strTransferKeyName)) {
                                                    bErrTerm = true;
                                                    if (!bErrStyle) {
                                                        rstrMsg = MessageCommon.MsgWarTermNotSupportType;
                                                        bErrStyle = true;
                                                        rFocus = cellRange;
                                                    }
                                                }
                                            }
                                            else {
                                                //非存在の場合
                                                bNoSearch = true;
                                                bErrTerm = true;
                                                rFocus = cellRange;
                                            }
                                            break;
                                        case "TS_DELAY_TRANSFER_RE_TRANSFER":
                                            if (!string.IsNullOrEmpty(SSCommon.TryParseString(gdSysConf.GetData(selectLine, "TS_DELAY_TRANSFER_RE_TOU_NO_CD")))) {
                                                strData = SSCommon.TryParseString(gdSysConf.GetData(selectLine, strColKeyName));
                                                if (!string.IsNullOrEmpty(strData)) {
                                                    bErrTerm = true;
                                                    bErrStyle = true;
                                                    rstrMsg = MessageCommon.MsgWarTransferReNumOver;
                                                    rFocus = cellRange;
                                                }
                                            }

                                            // 空文字の場合はスルー
                                            strData = SSCommon.TryParseString(gdSysConf.GetData(selectLine, strColKeyName));
                                            if (string.IsNullOrEmpty(strData)) {
                                                break;
                                            }

                                            if (MainDataList.TerminalBaseList.ContainsKey(strData) || IpPhoneManager.IsIpPhone(strData)) {
                                                strTransferKeyName = string.Empty;
                                                if (MainDataList.TerminalBaseList.ContainsKey(strData)) {
                                                    strTransferDevType = SSCommon.TBDataListRead(MainDataList.TerminalBaseList[strData], "BI_DEVICE_TYPE");
                                                    strTransferKeyName = MainDataList.DeviceTypes[strTransferDevType].KeyName;
                                                }
                                                else if (IpPhoneManager.IsIpPhone(strData)) {
                                                    strTransferKeyName = "IP-PHONE";
                                                }
                                                // 自端末だと設定不可
                                                if (strData.Equals(strTermNo)) {
                                                    bErrTerm = true;
                                                    if (!bErrStyle) {
                                                        bErrStyle = true;
                                                        rstrMsg = MessageCommon.MsgWarTermOwnTerm;
                                                        rFocus = cellRange;
                                                    }
                                                }
                                                else if (!Device.CanCallTransferTarget(strTransferKeyName)) {
                                                    bErrOption = true;
                                                    bErrTerm = true;
                                                    if (!bErrStyle) {
                                                        bErrStyle = true;
                                                        rFocus = cellRange;
                                                    }
                                                }
                                                else if (!assetDtl.AddressBook.ContainsKey(strData)) {
                                                    bErrTerm = true;
                                                    if (!bErrStyle) {
                                                        bErrStyle = true;
                                                        // 項目名の初期値を取得
                                                        adBookDataList = MainDataList.HeaderCaptions[strColKeyName];
                                                        rstrMsg = SSConstLanguage.LanguageData.CmnBracketsOpen + adBookDataList.Code3 + SSConstLanguage.LanguageData.CmnBracketsClose;
                                                        rstrMsg = MessageCommon.MsgComNotRegistered.Replace("[strReplace1]", rstrMsg);
                                                        rstrMsg = rstrMsg.Replace("[strReplace2]", MainDataList.HeaderCaptions["SI_ADDRESS_BOOK"].Code2);
                                                        rFocus = cellRange;
                                                    }
                                                }
                                                else if (!IsRegisteredIpAddress(strData)) { //本体ファイル全量の中に登録がない
                                                    if (!ipUnregisteredIPAdress.Contains(strData)) {
                                                        ipUnregisteredIPAdress.Add(strData);
                                                    }
                                                    bErrTerm = true;
                                                    bErrStyle = true;
                                                    rFocus = cellRange;
                                                }
                                                else if (Device.CanSettingTransferRoom(strDeviceKeyName) && !Device.CanCalledByRoomTransfer(strTransferKeyName)) {
                                                    bErrTerm = true;
                                                    if (!bErrStyle) {
                                                        rstrMsg = MessageCommon.MsgWarTermNotSupportType;
                                                        bErrStyle = true;
                                                        rFocus = cellRange;
                                                    }
                                                }
                                            }
                                            else {
                                                //非存在の場合
                                                bNoSearch = true;
                                                bErrTerm = true;
                                                rFocus = cellRange;
                                            }
                                            break;
                                    }
                                }
                                if (strWriteNode == "PA") {
                                    M_TERM termEntity = null;
                                    string strTarget;
                                    string strTou;
                                    string strUsage;
                                    switch (strColKeyName) {
                                        // 放送外線GNO指定の対象確認
                                        case "PA_CONTACT_INPUT1_DST_GNO":
                                        case "PA_CONTACT_INPUT2_DST_GNO":
                                        case "PA_CONTACT_INPUT3_DST_GNO":
                                        case "PA_CONTACT_INPUT4_DST_GNO":
                                            if (string.IsNullOrEmpty(strData)) {
                                                break;
                                            }
                                            string inputGroupValue = MainDataList.HeaderCaptions[strColKeyName].Code5;

                                            // 設定GNOのチェック
                                            if (!SSCommon.CheckInputGroupData(SqlConn, strTermNo, strData, inputGroupValue, ref rstrMsg)) {
                                                bErrTerm = true;
                                                bErrStyle = true;
                                                rFocus = cellRange;
                                            }
                                            break;
                                        case "PA_CONTACT_INPUT1_DST_TARGET":
                                        case "PA_CONTACT_INPUT2_DST_TARGET":
                                        case "PA_CONTACT_INPUT3_DST_TARGET":
                                        case "PA_CONTACT_INPUT4_DST_TARGET":
                                            termEntity = listTerm.First(x => x.TERM_NO_CD == strTermNo);
                                            strTarget = SSCommon.TryParseString(gdSysConf.GetData(selectLine, gdSysConf.Cols[strColKeyName].Index));
                                            strTou = string.Empty;
                                            strUsage = string.Empty;

                                            // The stored contact input usage is read from the
                                            // database. The paging limit is checked only when that
                                            // input uses usage "6".
                                            SSCommon.IsDBDataMinimumRead(SqlConn, strTermNo, ref assetDtl, "CU_CONTACT_INPUT_1_NAME", false);
                                            switch (strColKeyName) {
                                                case "PA_CONTACT_INPUT1_DST_TARGET":
                                                    strTou = SSCommon.TryParseString(gdSysConf.GetData(selectLine, gdSysConf.Cols["PA_CONTACT_INPUT1_DST_TOU"].Index));
                                                    strUsage = SSCommon.TDataListRead(assetDtl, "CU_CONTACT_INPUT_1_USAGE_VER3");
                                                    break;
                                                case "PA_CONTACT_INPUT2_DST_TARGET":
                                                    strTou = SSCommon.TryParseString(gdSysConf.GetData(selectLine, gdSysConf.Cols["PA_CONTACT_INPUT2_DST_TOU"].Index));
                                                    strUsage = SSCommon.TDataListRead(assetDtl, "CU_CONTACT_INPUT_2_USAGE_VER3");
                                                    break;
                                                case "PA_CONTACT_INPUT3_DST_TARGET":
                                                    strTou = SSCommon.TryParseString(gdSysConf.GetData(selectLine, gdSysConf.Cols["PA_CONTACT_INPUT3_DST_TOU"].Index));
                                                    strUsage = SSCommon.TDataListRead(assetDtl, "CU_CONTACT_INPUT_3_USAGE_VER3");
                                                    break;
                                                case "PA_CONTACT_INPUT4_DST_TARGET":
                                                    strTou = SSCommon.TryParseString(gdSysConf.GetData(selectLine, gdSysConf.Cols["PA_CONTACT_INPUT4_DST_TOU"].Index));
                                                    strUsage = SSCommon.TDataListRead(assetDtl, "CU_CONTACT_INPUT_4_USAGE_VER3");
                                                    break;
                                            }
                                            if (strUsage.Equals("6") && PagingCommon.IsOverMaxExternalInputPagingCnt(SqlConn, termEntity, strTarget, strTou)) {
                                                bErrTerm = true;
                                                bErrStyle = true;
                                                rFocus = cellRange;
                                                rstrMsg = SSConstLanguage.LanguageData.Get("MSG_ERR_CANNOT_SETTING_PAGING_DESTINATION_OVER");
                                            }
                                            break;
                                    }
                                }
                            }
                            else {
                                // Keys without an input style are checked only for this FU output
                                // time. Example: 3 seconds becomes 3000, and 3 to 300 seconds are
                                // allowed when the select value is "2".
                                if (strWriteNode == "FU") {
                                    if (strColKeyName == "FU_CONTACT_OUTPUT_1_TIME_RE" && SSCommon.TryParseString(gdSysConf.GetData(selectLine, "FU_CONTACT_OUTPUT_1_TIME_SEL_RE")).Equals("2")) {
                                        int iValue = SSCommon.TryParseInt32(strData) * 1000;
                                        if (iValue < 3000 || iValue > 300000) {
                                            bErrTerm = true;
                                            if (!bErrStyle) {
                                                bErrStyle = true;
                                                rFocus = cellRange;
                                            }
                                        }
                                    }
                                }
                                else {
                                    SSCommon.WriteLog("Error::ErrChkCommon::" + MethodBase.GetCurrentMethod().Name + ":: strKeyName=[" + strColKeyName
                                                    + "] InputStyleList Nothing");
                                }
                            }

                            // This block runs once per cell, after every node-specific check has
                            // had its say, so it is the one place that paints the error colour and
                            // picks the fallback message. The three flags bErrTerm, bErrOption and
                            // bNoSearch are cleared at the end of each cell, so they describe only
                            // the current cell. bErrStyle is never cleared inside the loops and
                            // records whether any error has been seen in the whole run.
                            if (bErrTerm) {
                                switch (strColKeyName) {
                                    // 1-4組合せでセルごと背景色を変更する場合
                                    case "DS_SPEEDDIAL_BTN_1_MODE":
                                        // A speed dial error colours the mode, GNO, TNO and
                                        // priority cells together. cellRange then becomes the
                                        // range that ChangeSpeedDialColor returns.
                                        cellRange = ChangeSpeedDialColor(gdSysConf, selectLine, "DS_SPEEDDIAL_BTN_1_MODE"
                                                                    , "DS_SPEEDDIAL_BTN_1_GNO", "DS_SPEEDDIAL_BTN_1_TNO", "DS_SPEEDDIAL_BTN_1_PRI");
                                        break;
                                    case "DS_SPEEDDIAL_BTN_2_MODE":
                                        cellRange = ChangeSpeedDialColor(gdSysConf, selectLine, "DS_SPEEDDIAL_BTN_2_MODE"
                                                                    , "DS_SPEEDDIAL_BTN_2_GNO", "DS_SPEEDDIAL_BTN_2_TNO", "DS_SPEEDDIAL_BTN_2_PRI");
                                        break;
                                    case "DS_SPEEDDIAL_BTN_3_MODE":
                                        cellRange = ChangeSpeedDialColor(gdSysConf, selectLine, "DS_SPEEDDIAL_BTN_3_MODE"
                                                                    , "DS_SPEEDDIAL_BTN_3_GNO", "DS_SPEEDDIAL_BTN_3_TNO", "DS_SPEEDDIAL_BTN_3_PRI");
                                        break;
                                    case "DS_SPEEDDIAL_BTN_4_MODE":
                                        cellRange = ChangeSpeedDialColor(gdSysConf, selectLine, "DS_SPEEDDIAL_BTN_4_MODE"
                                                                    , "DS_SPEEDDIAL_BTN_4_GNO", "DS_SPEEDDIAL_BTN_4_TNO", "DS_SPEEDDIAL_BTN_4_PRI");
                                        break;
                                    case "DS_SPEEDDIAL_BTN_5_MODE":
                                        cellRange = ChangeSpeedDialColor(gdSysConf, selectLine, "DS_SPEEDDIAL_BTN_5_MODE"
                                                                    , "DS_SPEEDDIAL_BTN_5_GNO", "DS_SPEEDDIAL_BTN_5_TNO", "DS_SPEEDDIAL_BTN_5_PRI");
                                        break;
                                    case "DS_SPEEDDIAL_BTN_6_MODE":
                                        cellRange = ChangeSpeedDialColor(gdSysConf, selectLine, "DS_SPEEDDIAL_BTN_6_MODE"
                                                                    , "DS_SPEEDDIAL_BTN_6_GNO", "DS_SPEEDDIAL_BTN_6_TNO", "DS_SPEEDDIAL_BTN_6_PRI");
                                        break;
                                    default:
                                        cellRange = gdSysConf.GetCellRange(selectLine, intCol);
                                        cellRange.StyleNew.BackColor = SSConst.m_ColorErr;
                                        break;
                                }

                                // The message chosen here replaces whatever an earlier check wrote
                                // into rstrMsg. A cell whose target has an unsupported device type
                                // always reports "not supported type". A cell whose target cannot
                                // be found always reports "terminal not found", even if a more
                                // specific message was set above.
                                if (bErrOption) {
                                    rstrMsg = MessageCommon.MsgWarTermNotSupportType;
                                }
                                else if (bNoSearch) {
                                    rstrMsg = MessageCommon.MsgComWarTermNotFound;
                                }
                                else {
                                    // The general list-update warning is used only when no check
                                    // has set a message. A specific message from an earlier cell
                                    // or row is therefore kept.
                                    if (string.IsNullOrEmpty(rstrMsg)) {
                                        rstrMsg = MessageCommon.MsgWarListUpdate;
                                    }
                                }
                                // エラー内容は最初のエラー後は表示しない
                                if (!bErrStyle) {
                                    bErrStyle = true;
                                    rFocus = cellRange;
                                }
                            }
                            else {
                                // A cell that passes keeps its editing colour and is queued in
                                // m_ChangeCellData. The colour-restore region uses that queue, and
                                // only runs when no error was found anywhere. A cell still painted
                                // with the error colour from an earlier run goes back to the
                                // editing colour, so a fixed cell stops showing red while other
                                // cells may still fail.
                                if (cellRange.StyleNew.BackColor == SSConst.m_ColorEditing) {
                                    // 色を元に戻すために背景色変更したセルを保持する
                                    ChangeCellData changeData = new ChangeCellData();
                                    changeData.Row = selectLine;
                                    changeData.KeyName = strColKeyName;
                                    changeData.CellData = cellRange;
                                    m_ChangeCellData.Add(changeData);
                                }
                                else if (cellRange.StyleNew.BackColor == SSConst.m_ColorErr) {
                                    cellRange.StyleNew.BackColor = SSConst.m_ColorEditing;
                                }
                            }
                            bErrTerm = false;
                            bErrOption = false;
                            bNoSearch = false;
                        }
                    }
                    // Unregistered addresses are collected across all rows and columns, with
                    // duplicates skipped. They are joined with commas, for example "A,B,C". The
                    // resulting message overwrites any other message, so it wins whenever at least
                    // one unregistered address was found.
                    if (ipUnregisteredIPAdress.Count > 0) {
                        string ipAddress = ipUnregisteredIPAdress[0];
                        for (int i = 1; i < ipUnregisteredIPAdress.Count; i++) {
                            ipAddress = ipAddress + "," + ipUnregisteredIPAdress[i];
                        }
                        rstrMsg = MessageCommon.MsgComWarIpAddressUnregist.Replace("[ReplaceString]", ipAddress);
                    }
                    // Any error selects the focus cell and returns false. The colour-restore
                    // region below is skipped, so editing colours stay visible until every error
                    // is cleared.
                    if (bErrStyle) {
                        gdSysConf.Select(rFocus, true); // アクティブシート、行、列を設定
                        // rstrMsg can only be null here if the caller passed null in and no check
                        // set a message. The method still returns false in that case, and only
                        // logs the missing message.
                        if (rstrMsg == null) {
                            SSCommon.WriteLog("Error::ErrChkCommon::" + MethodBase.GetCurrentMethod().Name + ":: No Set Msg");
                        }
                        return bRetValue;
                    }

                    #endregion

                    #region ベース色復帰

                    // The colour restore is reached only when no cell failed. Each passed cell
                    // gets back its header style colour, except cells shown as title or
                    // non-editable colour, which keep their look.
                    for (int iChange = 0; iChange < m_ChangeCellData.Count; iChange++) {
                        wkHeaderStyle = MainDataList.HeaderStyles[m_ChangeCellData[iChange].KeyName];

                        if (m_ChangeCellData[iChange].CellData.StyleDisplay.BackColor != SSConst.m_TitleGridColor && m_ChangeCellData[iChange].CellData.StyleDisplay.BackColor != SSConst.m_ColorUnEditable) {
                            // The device type cell of a newly added row stays editable, so it
                            // takes the header colour. On an existing row it is shown as
                            // non-editable. A row with no status at all is shown in the title
                            // colour.
                            if (m_ChangeCellData[iChange].KeyName.Equals("BI_DEVICE_TYPE")) {
                                string strRowStatus = SSCommon.TryParseString(gdSysConf.GetData(m_ChangeCellData[iChange].Row, "ROW_STATUS"));
                                if (!string.IsNullOrEmpty(strRowStatus)) {
                                    if (strRowStatus.Equals("Add")) {
                                        m_ChangeCellData[iChange].CellData.StyleNew.BackColor = wkHeaderStyle.BackColor;
                                    }
                                    else {
                                        m_ChangeCellData[iChange].CellData.StyleNew.BackColor = SSConst.m_ColorUnEditable;
                                    }
                                }
                                else {
                                    m_ChangeCellData[iChange].CellData.StyleNew.BackColor = SSConst.m_TitleGridColor;
                                }
                            }
                            else {
                                // The HTTPS certificate cells are left as they are. Their colour
                                // is not reset from the header style here.
                                switch (m_ChangeCellData[iChange].KeyName) {
                                    case "FU_HTTPS_SERVER_CERTIFICATE_NAME":
                                    case "FU_HTTPS_SERVER_CERTIFICATE_FILE":
                                    case "FU_HTTPS_SERVER_CERTIFICATE_BTN":
                                    case "FU_HTTPS_CA_CERTIFICATE_NAME":
                                    case "FU_HTTPS_CA_CERTIFICATE_FILE":
                                    case "FU_HTTPS_CA_CERTIFICATE_BTN":
                                        break;
                                    default:
                                        m_ChangeCellData[iChange].CellData.StyleNew.BackColor = wkHeaderStyle.BackColor;
                                        break;
                                }
                            }
                        }
                    }

                    #endregion

                    // Clear
                    strIpv4Addr = string.Empty;
                    strAdminId = string.Empty;
                    strUserId = string.Empty;
                }
                else {
                    SSCommon.WriteLog("Error::ErrChkCommon::" + MethodBase.GetCurrentMethod().Name + "::strWriteNode=[" + strWriteNode + "] rlistForm.Controls SystemConfigGrid Nothing");
                }
                if (ErrChkCmnDll != null) {
                    //初期化処理
                    ErrChkCmnDll = null;
                }
                strData = string.Empty;
                strColKeyName = string.Empty;
                // Reaching this line means either no cell failed, or the grid control was absent.
                // Both cases return true, so a form without "gdSysConf" is treated as passing.
                bRetValue = true;
                SSCommon.WriteLog("Debug::ErrChkCommon::" + MethodBase.GetCurrentMethod().Name + "::END");
            }
            catch (Exception ex) {
                SSCommon.WriteLog("Exception::ErrChkCommon::" + MethodBase.GetCurrentMethod().Name + "::" + ex);
                // Exceptions are logged with their full text and then rethrown. This includes the
                // deliberate ArgumentException for a row whose terminal number is missing from the
                // base list, so callers must handle them.
                throw;
            }
            return bRetValue;
        }

        /// <summary>
        /// グリッド編集データのチェック
        /// </summary>
        /// <param name="SqlConn">DBConnection</param>
        /// <param name="form">ChildForm</param>
        /// <param name="rstrMsg">WarningMessage</param>
        /// <param name="aryColList">List:Columns</param>
        /// <param name="arySaveRows">List:Rows</param>
        /// <returns>チェック結果「true:正常」「false:エラーあり」</returns>
        public bool IsSaveTerminalListCheckBase(SQLiteConnection SqlConn, Form form, ref string rstrMsg
                                                , ref List<string> aryColList, ref List<int> arySaveRows)
        {
            // Stays false unless the method runs to the end. The only false return is the early
            // exit when an error cell exists. A form without gdBase also ends with true.
            bool functionReturnValue = false;

            try
            {
                bool blnError = false;
                ErrChkCommon objErrChkCommon = new ErrChkCommon();
                CellRange crSelectData = new CellRange();
                CellRange crData;
                string strData = string.Empty;
                string strTerminalNo = string.Empty;
                string strKeyName = string.Empty;
                string strKeyNametmp = string.Empty;
                string strKeyNoTag = string.Empty;
                string strValue = string.Empty;
                int intColIndex = 0;
                bool blnErrColor = false;
                List<string> aryNodeNo = new List<string>();

                WriteLog("Debug::ErrChkCommon::" + MethodBase.GetCurrentMethod().Name + "::START");
                // 端末リスト
                if (form.Controls["gdBase"] != null)
                {
                    // -----------------------------------
                    // 引数の設定
                    // -----------------------------------
                    BaseGrid rgdData = (BaseGrid)form.Controls["gdBase"];

                    // 列の数
                    int intRow = 0;
                    int intCol = 0;
                    int intSaveRow = 0;

                    // 非固定または凍結の先頭列から全て取得
                    // ※ 固定列数は1行目にて行う
                    for (intRow = rgdData.Cols.Fixed + rgdData.Cols.Frozen; intRow < rgdData.Cols.Count - 1; intRow++)
                    {
                        //白黒モードチェックの場合非表示列もチェック対象
                        if (rgdData.Cols[intRow].Visible || IsNotVisibleCheckForm(form))
                        {
                            aryColList.Add(rgdData.Cols[intRow].Name);
                        }
                    }
                    // 項目取得
                    for (intRow = rgdData.Rows.Fixed; intRow < rgdData.Rows.Count; intRow++)
                    {
                        // 編集済み行の取得
                        if (rgdData.Rows[intRow].Visible && TryParseBoolean(rgdData.GetData(intRow, "EDIT_ROW")))
                        {
                            arySaveRows.Add(intRow);
                        }
                    }
                    string strTerminaldatarownode = string.Empty;
                    TerminalDataList TerminalDataListTermlist = null;
                    TerminalBaseDataList TerminalBaseDataListTermlist = null;
                    string strReleaseType = string.Empty;
                    string strDeviceType = string.Empty;
                    string strFlag = string.Empty;
                    string strKeyCd = string.Empty;
                    //復元用の一時保存配列初期化
                    m_ChangeCellData.Clear();
                    Dictionary<int, List<string>> cameraResolutions = new Dictionary<int, List<string>>();
                    IsReadRegistedCamera(ref cameraResolutions, true);
                    Dictionary<string, List<string>> addressBook = null;
                    Dictionary<int, List<string>> nwAddressBook = null;
                    for (intSaveRow = 0; intSaveRow < arySaveRows.Count; intSaveRow++)
                    {
                        intRow = arySaveRows[intSaveRow];
                        strTerminaldatarownode = TryParseString(rgdData.GetData(intRow, "BI_NODE_NO"));
                        TerminalDataListTermlist = new TerminalDataList();
                        SettingDataInit(ref TerminalDataListTermlist);
                        // Terminal data is rebuilt for each saved row. One row's address book,
                        // camera list or sounds therefore never leaks into the next row.
                        IsDBDataMinimumRead(SqlConn, strTerminaldatarownode, ref TerminalDataListTermlist, g_NextSelectName);

                        //アドレス帳データ取得
                        addressBook = new Dictionary<string, List<string>>();
                        DBAddressBookDataRead(SqlConn, strTerminaldatarownode, ref addressBook);
                        TerminalDataListTermlist.AddressBook = addressBook;

                        //ネット内蔵カメラアドレス帳データ取得
                        nwAddressBook = new Dictionary<int, List<string>>();
                        DBNwCameraAddressBookDataRead(SqlConn, strTerminaldatarownode, ref nwAddressBook);
                        TerminalDataListTermlist.NwCameraAddressBook = nwAddressBook;

                        // User sounds are loaded only when the terminal has no SI_USR_SOUND_SET
                        // key. Otherwise UserSounds keeps whatever SettingDataInit or the minimum
                        // read left in it.
                        if (!TerminalDataListTermlist.TerminalData.ContainsKey("SI_USR_SOUND_SET"))
                        {
                            //ユーザ音データ取得
                            Dictionary<int, List<string>> userSounds = new Dictionary<int, List<string>>();
                            DBUserSoundDataRead(SqlConn, strTerminaldatarownode, ref userSounds);
                            TerminalDataListTermlist.UserSounds = userSounds;
                        }

                        // These dictionary indexers throw KeyNotFoundException if the row's node
                        // number or its device type is missing. The exception reaches the caller
                        // through the rethrow below.
                        TerminalBaseDataListTermlist = MainDataList.TerminalBaseList[strTerminaldatarownode];
                        //リリース種別獲得
                        strReleaseType = ChkReleaseType(TerminalBaseDataListTermlist);
                        strDeviceType = TBDataListRead(TerminalBaseDataListTermlist, "BI_DEVICE_TYPE");
                        strFlag = MainDataList.DeviceTypes[strDeviceType].ItemFlag;
                        strKeyCd = MainDataList.DeviceTypes[strDeviceType].KeyName;

                        for (intCol = 0; intCol < aryColList.Count; intCol++)
                        {
                            strKeyName = aryColList[intCol];
                            strData = string.Empty;
                            // Bool columns are read from the check state: Checked gives "1" and
                            // Unchecked gives "2". Any other check state leaves strData empty, and
                            // the raw cell data is read instead.
                            if (rgdData.Cols[strKeyName].DataType != null)
                            {
                                if (rgdData.Cols[strKeyName].DataType.Equals(typeof(bool)))
                                {
                                    if (rgdData.GetCellCheck(intRow, rgdData.Cols[strKeyName].Index).Equals(CheckEnum.Checked))
                                    {
                                        strData = "1";
                                    }
                                    else if (rgdData.GetCellCheck(intRow, rgdData.Cols[strKeyName].Index).Equals(CheckEnum.Unchecked))
                                    {
                                        strData = "2";
                                    }
                                }
                            }

                            if (string.IsNullOrEmpty(strData))
                            {
                                strData = TryParseString(rgdData.GetData(intRow, strKeyName));
                            }
                            intColIndex = rgdData.Cols[strKeyName].Index;

                            //非表示対象列であるか確認
                            //白黒モードチェックの場合非表示列もチェック対象
                            if (rgdData.Cols[strKeyName].Visible || IsNotVisibleCheckForm(form))
                            {
                                // セルの取得(XG3600対応で非表示行のチェック追加)
                                crData = rgdData.GetCellRange(intRow, intColIndex);

                                //内線名称入力欄,背景色が固定とボタン対象外であるか
                                if (crData.StyleDisplay.BackColor != SSConst.m_TitleGridColor && crData.StyleDisplay.BackColor != SSConst.m_ColorUnEditable && !rgdData.CellIsButtonColumn(intRow, intColIndex))
                                {
                                    // IXは個別対応
                                    if ("IX" == strReleaseType)
                                    {
                                        // IX terminals store some settings under other keys, so
                                        // the column name is remapped before lookup. The
                                        // unlock-key column is remapped only for IX-MV; for any
                                        // other model the break keeps the original name.
                                        switch (strKeyName)
                                        {
                                            //コンタクト出力1動作内容(種別合わせ)はVER3を除く(IXはコンタクト出力1動作内容と同じ)
                                            case "CU_CONTACT_OUTPUT_1_USAGE_VER3":
                                                strKeyName = "CU_CONTACT_OUTPUT_1_USAGE";
                                                break;
                                            //コンタクト出力1動作内容(種別合わせ)はVER3を除く(解除キーはIX-MVのみ対象)
                                            case "CU_CONTACT_OUTPUT_1_UNLOCK_KEY":
                                                if (strKeyCd != "IX-MV")
                                                {
                                                    break;
                                                }
                                                strKeyName = "FU_UNLOCK_KEY";
                                                break;
                                            //通報優先順位(種別合わせ)
                                            case "CA_CALL_GROUP_PRI":
                                                strKeyName = "CA_DP_CALL_PRIORITY";
                                                break;
                                        }
                                    }

                                    // The shared column name is swapped for the terminal-specific
                                    // key only when the terminal lacks the column's own key and
                                    // does list the mapped key. Otherwise the name is kept. The
                                    // IXG-DM7 resolution remap applies only when this first rule
                                    // did not fire.
                                    if (!TerminalDataListTermlist.AllSettingList.Contains(strKeyName)
                                        &&SSConst.dicColsDiffKey.ContainsKey(strKeyName)
                                        && TerminalDataListTermlist.AllSettingList.Contains(SSConst.dicColsDiffKey[strKeyName]))
                                    {
                                        strKeyName = SSConst.dicColsDiffKey[strKeyName];
                                    }
                                    else if ("NE_VIDEO_1_RESOLUTION" == strKeyName && (("IXG-DM7" == strKeyCd)))
                                    {
                                        strKeyName = "NE_VIDEO_1_RESOLUTION_VER5";
                                    }
                                    //InputStyleの対象可否
                                    if (MainDataList.InputStyle.ContainsKey(strKeyName))
                                    {
                                        strValue = string.Empty;
                                        bool deleteUserSoundFlag = false;
                                        // The cell holds a display value. GetComboValue turns it
                                        // into the stored value, so IsInputItem checks the stored
                                        // form rather than the text shown.
                                        strData = GetComboValue(TerminalDataListTermlist.UserSounds, strKeyName, strData
                                                                , strReleaseType, strFlag, strKeyCd, ref strValue, ref deleteUserSoundFlag);
                                        if (!objErrChkCommon.IsInputItem(strKeyName, strData))
                                        {
                                            blnErrColor = true;
                                            DravoDex.Net.Application.AppCommon.Logger.Error("IsInputItem: KeyName[" + strKeyName + "]");
                                            // Only the first error cell is kept for selection.
                                            // Later errors still get coloured.
                                            if (!blnError)
                                            {
                                                blnError = true;
                                                crSelectData = crData;
                                            }
                                        }

                                        // RTPポートをチェック
                                        if (!CheckRTPPort(rgdData, intRow, aryColList[intCol], strData, ref rstrMsg)) {
                                            blnErrColor = true;
                                            if (!blnError) {
                                                blnError = true;
                                                crSelectData = crData;
                                            }
                                        }

                                        // コンタクト出力のチェック
                                        if (!CheckContactOutput(rgdData, intRow, strKeyName, strData, strReleaseType, ref rstrMsg))
                                        {
                                            blnErrColor = true;
                                            if (!blnError) {
                                                blnError = true;
                                                crSelectData = crData;
                                            }
                                        }
                                        //移報先最大音声通話時間空白チェック
                                        if (strKeyName.Equals("DS_MAX_MONITOR_TIME") && string.IsNullOrEmpty(strData))
                                        {
                                            // strTerminalNo is reused here to hold the select
                                            // value. An empty time is allowed only when the select
                                            // column is "-1".
                                            strTerminalNo = TryParseString(rgdData.GetData(intRow, "DS_MAX_MONITOR_TIME_SELECT"));
                                            if (strTerminalNo != "-1")
                                            {
                                                blnErrColor = true;
                                                if (!blnError)
                                                {
                                                    blnError = true;
                                                    crSelectData = crData;
                                                }
                                            }
                                        }

                                        // 切替モニタリング接続条件・コンタクト出力入力チェック
                                        if (strKeyName.Equals("DS_SCAN_MONITORING_CHG_SINK"))
                                        {
                                            if (!CheckScanMonitoring(rgdData, intRow, strData))
                                            {
                                                // Unlike most checks, this assignment overwrites any
                                                // message already set.
                                                rstrMsg = MessageCommon.MsgWarListUpdate_Relation;
                                                blnErrColor = true;
                                                if (!blnError)
                                                {
                                                    blnError = true;
                                                    crSelectData = crData;
                                                }
                                            }
                                        }

                                        // 回転灯・マルチポイント発信(親機)：設定値チェック
                                        if (!CheckRevolvingLight(TerminalDataListTermlist, strKeyName, strData))
                                        {
                                            // This assignment also overwrites any earlier message.
                                            rstrMsg = MessageCommon.MsgWarRevolLightMaxCnt;
                                            blnErrColor = true;
                                            if (!blnError)
                                            {
                                                blnError = true;
                                                crSelectData = crData;
                                            }
                                        }

                                        // 短縮ダイヤル：コンタクト出力時間チェック
                                        if (!CheckSpeedDialOutputTime(rgdData, intRow, strKeyName, strData))
                                        {
                                            blnErrColor = true;
                                            if (!blnError)
                                            {
                                                blnError = true;
                                                crSelectData = crData;
                                            }
                                        }

                                        // モード移行端末番号桁数チェック
                                        if (!CheckMVTermNoDigit(TerminalBaseDataListTermlist, strKeyName, strData))
                                        {
                                            blnErrColor = true;
                                            if (!blnError)
                                            {
                                                blnError = true;
                                                crSelectData = crData;
                                            }
                                        }

                                        // 認証キー重複チェック
                                        if (!CheckDuplicationAuthenticationKeys(rgdData, TerminalBaseDataListTermlist, TerminalDataListTermlist, intRow, strKeyName, strData))
                                        {
                                            blnErrColor = true;
                                            if (!blnError)
                                            {
                                                blnError = true;
                                                crSelectData = crData;
                                            }
                                            // The message is set only when none exists yet, so the
                                            // first duplicate found names the column. The
                                            // HeaderCaptions indexer throws if strKeyName has no
                                            // caption.
                                            if (string.IsNullOrEmpty(rstrMsg))
                                            {
                                                rstrMsg = MessageCommon.MsgWarSettingDuplicate.Replace("[ReplaceString]", MainDataList.HeaderCaptions[strKeyName].Code5);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        strKeyNametmp = string.Empty;
                                        strKeyNoTag = string.Empty;
                                        // ExtractionSameKey returns the shared base key and puts
                                        // the numbered suffix into strKeyNoTag. An empty base key
                                        // means the column has no input rule, and nothing below
                                        // runs for it.
                                        strKeyNametmp = ExtractionSameKey(strKeyName, ref strKeyNoTag);

                                        strValue = string.Empty;
                                        bool deleteUserSoundFlag = false;
                                        strData = GetComboValue(TerminalDataListTermlist.UserSounds, strKeyNametmp, strData
                                                                , strReleaseType, strFlag, strKeyCd, ref strValue, ref deleteUserSoundFlag);
                                        if (!string.IsNullOrEmpty(strKeyNametmp))
                                        {
                                            if (!objErrChkCommon.IsInputItem(strKeyNametmp, strData))
                                            {
                                                blnErrColor = true;
                                                DravoDex.Net.Application.AppCommon.Logger.Error("IsInputItem: KeyName[" + strKeyNametmp + "]");
                                                if (!blnError)
                                                {
                                                    blnError = true;
                                                    crSelectData = crData;
                                                }
                                            }


                                            switch (strKeyNametmp)
                                            {
                                                //スキャンモニタリング対象通話種別のNoを保持
                                                //※TagNameよりKeyName取得
                                                case "DS_SCAN_MONITORING_TYPE":
                                                    //スキャンモニタリング通話種別空白チェック
                                                    strData = TryParseString(rgdData.GetData(intRow, "DS_SCAN_MONITORING_TYPE" + strKeyNoTag));
                                                    // Call type "0" is treated the same as empty. A
                                                    // blank type is an error only when the matching
                                                    // extension or camera cell of the same numbered set
                                                    // is filled.
                                                    if ("0" == strData)
                                                    {
                                                        strData = string.Empty;
                                                    }
                                                    if (string.IsNullOrEmpty(strData) &&
                                                        (!string.IsNullOrEmpty(TryParseString(rgdData.GetData(intRow, "DS_SCAN_MONITORING_TNO" + strKeyNoTag))) ||
                                                        !string.IsNullOrEmpty(TryParseString(rgdData.GetData(intRow, "DS_SCAN_MONITORING_CAMERA" + strKeyNoTag)))))
                                                    {
                                                        blnErrColor = true;
                                                        if (!blnError)
                                                        {
                                                            blnError = true;
                                                            crSelectData = crData;
                                                        }
                                                    }
                                                    break;
                                                //スキャンモニタリング通話種別:内線の場合
                                                case "DS_SCAN_MONITORING_TNO":
                                                    //スキャンモニタリング対象端末IPアドレス未登録・未対応端末チェック
                                                    strData = TryParseString(rgdData.GetData(intRow, "DS_SCAN_MONITORING_TNO" + strKeyNoTag));
                                                    strTerminalNo = TryParseString(rgdData.GetData(intRow, "DS_SCAN_MONITORING_TYPE" + strKeyNoTag));
                                                    if ("0" == strTerminalNo)
                                                    {
                                                        strTerminalNo = string.Empty;
                                                    }
                                                    if (!string.IsNullOrEmpty(strData))
                                                    {
                                                        // Only call type "1" (extension) needs a registered
                                                        // terminal. With any other type, a filled extension
                                                        // cell is not checked.
                                                        if (!strTerminalNo.Equals("1")) break;
                                                        //対象内線端末未登録の場合
                                                        if (!MainDataList.TerminalBaseList.ContainsKey(strData))
                                                        {
                                                            blnErrColor = true;
                                                            if (!blnError)
                                                            {
                                                                blnError = true;
                                                                crSelectData = crData;
                                                            }

                                                            // The first message found is kept. The text depends
                                                            // on whether the number exists as an IP terminal
                                                            // that is not yet registered.
                                                            if (!string.IsNullOrEmpty(rstrMsg)) break;
                                                            if (MainDataList.IPTerminalList.ContainsKey(strData))
                                                            {
                                                                rstrMsg = MessageCommon.MsgWarTermNotEntryIP;
                                                            }
                                                            else
                                                            {
                                                                rstrMsg = MessageCommon.MsgComWarTermNotFound;
                                                            }
                                                            break;
                                                        }

                                                        //モニタリング可対象端末種別含まれない場合
                                                        strDeviceType = TBDataListRead(MainDataList.TerminalBaseList[strData], "BI_DEVICE_TYPE");
                                                        if (!QuaviLin.Commons.Device.CanScanMonitoringTarget(MainDataList.DeviceTypes[strDeviceType].KeyName))
                                                        {
                                                            blnErrColor = true;
                                                            if (!blnError)
                                                            {
                                                                blnError = true;
                                                                crSelectData = crData;
                                                            }

                                                            if (string.IsNullOrEmpty(rstrMsg))
                                                            {
                                                                rstrMsg = MessageCommon.MsgWarTermNotSupportType;
                                                            }
                                                        }

                                                        //アドレス帳に登録済内線端末か未確認の場合
                                                        if (!IsRegisteredIpAddress(strData))
                                                        {
                                                            if (!aryNodeNo.Contains(strData))
                                                            {
                                                                aryNodeNo.Add(strData);
                                                            }
                                                            blnErrColor = true;
                                                            blnError = true;
                                                            crSelectData = crData;
                                                            break;
                                                        }
                                                        //アドレス帳に対象内線端末未登録の場合
                                                        else if (!TerminalDataListTermlist.AddressBook.ContainsKey(strData))
                                                        {
                                                            blnErrColor = true;
                                                            if (!blnError)
                                                            {
                                                                blnError = true;
                                                                crSelectData = crData;
                                                            }
                                                            if (!string.IsNullOrEmpty(rstrMsg)) break;
                                                            // Builds the bracketed caption and code of the
                                                            // column, then fills both placeholders of the
                                                            // not-registered message. The second placeholder
                                                            // receives the address-book caption.
                                                            rstrMsg = SSConstLanguage.LanguageData.CmnBracketsOpen + MainDataList.HeaderCaptions[strKeyNametmp].Code3 + SSConstLanguage.LanguageData.CmnBracketsClose;
                                                            rstrMsg = rstrMsg + SSConstLanguage.LanguageData.CmnBracketsHyphenOpen + MainDataList.HeaderCaptions[strKeyNametmp].Code5 + SSConstLanguage.LanguageData.CmnBracketsClose;
                                                            rstrMsg = MessageCommon.MsgComNotRegistered.Replace("[strReplace1]", rstrMsg);
                                                            rstrMsg = rstrMsg.Replace("[strReplace2]", MainDataList.HeaderCaptions["SI_ADDRESS_BOOK"].Code2);
                                                            break;
                                                        }
                                                        //DeleteFlag ON
                                                        else if (TerminalDataListTermlist.AddressBook[strData][1] == "1")
                                                        {
                                                            blnErrColor = true;
                                                            if (!blnError)
                                                            {
                                                                blnError = true;
                                                                crSelectData = crData;
                                                            }
                                                            if (!string.IsNullOrEmpty(rstrMsg)) break;
                                                            rstrMsg = MessageCommon.MsgWarTermNotEntryIP;
                                                            break;
                                                        }
                                                        break;
                                                    }
                                                    else
                                                    {
                                                        // An empty extension cell is an error only when the
                                                        // call type is "1".
                                                        if (!strTerminalNo.Equals("1")) break;
                                                        blnErrColor = true;
                                                        if (!blnError)
                                                        {
                                                            blnError = true;
                                                            crSelectData = crData;
                                                        }
                                                        break;
                                                    }
                                                //スキャンモニタリング通話種別:監視カメラの場合
                                                case "DS_SCAN_MONITORING_CAMERA":
                                                    strData = TryParseString(rgdData.GetData(intRow, "DS_SCAN_MONITORING_CAMERA" + strKeyNoTag));
                                                    strTerminalNo = TryParseString(rgdData.GetData(intRow, "DS_SCAN_MONITORING_TYPE" + strKeyNoTag));
                                                    if ("0" == strTerminalNo)
                                                    {
                                                        strTerminalNo = string.Empty;
                                                    }
                                                    if (!string.IsNullOrEmpty(strData))
                                                    {
                                                        //スキャンモニタリング対象未登録カメラチェック
                                                        if (strTerminalNo.Equals("2"))
                                                        {
                                                            bool blnFound = false;
                                                            // Linear search over the terminal's network camera
                                                            // address book. It stops at the first entry whose
                                                            // element 0 matches the camera number.
                                                            foreach (int intKey in TerminalDataListTermlist.NwCameraAddressBook.Keys)
                                                            {
                                                                // Camera numbers are compared as integers, so "01"
                                                                // in the grid matches 1 in the camera address book.
                                                                if (TryParseInt32(GetArrayItem(TerminalDataListTermlist.NwCameraAddressBook[intKey], 0)) == TryParseInt32(strData))
                                                                {
                                                                    blnFound = true;
                                                                    break;
                                                                }
                                                            }

                                                            if (!blnFound)
                                                            {
                                                                blnErrColor = true;
                                                                if (!blnError)
                                                                {
                                                                    blnError = true;
                                                                    crSelectData = crData;
                                                                }

                                                                if (string.IsNullOrEmpty(rstrMsg))
                                                                {
                                                                    rstrMsg = MessageCommon.MsgComWarCameraNotFound;
                                                                }
                                                            }
                                                        }
                                                    }
                                                    else if (strTerminalNo.Equals("2"))
                                                    {
                                                        blnErrColor = true;
                                                        if (!blnError)
                                                        {
                                                            blnError = true;
                                                            crSelectData = crData;
                                                        }
                                                    }
                                                    break;
                                            }
                                        }
                                    }

                                    // The error colour is written to StyleNew. A cell-level reason
                                    // is logged, and the generic warning is used only when no
                                    // check supplied a message.
                                    if (blnErrColor)
                                    {
                                        WriteLog("Error::ErrChkCommon::" + MethodBase.GetCurrentMethod().Name + "::blnErrColor=[" + blnErrColor.ToString() + "] strKeyName=[" + strKeyName + "] rstrMsg=[" + rstrMsg + "]");
                                        crData.StyleNew.BackColor = SSConst.m_ColorErr;
                                        if (string.IsNullOrEmpty(rstrMsg))
                                        {
                                            rstrMsg = MessageCommon.MsgWarListUpdate;
                                        }
                                        if (!blnError)
                                        {
                                            blnError = true;
                                            crSelectData = crData;
                                        }
                                    }
                                    else if (crData.StyleNew.BackColor == SSConst.m_ColorEditing)
                                    {
                                        ChangeCellData tmpCCD = new ChangeCellData();
                                        tmpCCD.Row = intRow;
                                        tmpCCD.KeyName = strKeyName;
                                        tmpCCD.CellData = crData;
                                        m_ChangeCellData.Add(tmpCCD);
                                    }
                                    // Reset for each cell, so one cell's error never colours the
                                    // next.
                                    blnErrColor = false;
                                }
                            }
                        }
                    }

                    // アドレス帳に登録されていないIPアドレスのチェック結果について
                    if (aryNodeNo.Count > 0)
                    {
                        // Joins every collected number with commas, e.g. "101" and "205" give
                        // "101,205". This message replaces whatever rstrMsg held, so the
                        // unregistered-address warning always wins over earlier messages.
                        string strNodeText = aryNodeNo[0];
                        for (int i = 1; i < aryNodeNo.Count; ++i)
                        {
                            strNodeText += "," + aryNodeNo[i];
                        }

                        rstrMsg = MessageCommon.MsgComWarIpAddressUnregist.Replace("[ReplaceString]", strNodeText);
                    }


                    // -----------------------------------
                    // 処理の実施
                    // -----------------------------------
                    //エラーセルがある場合,処理終了(先の処理は全て入力漏れ確認だった為ここで判定)
                    if (blnError)
                    {
                        // Selects and scrolls to the first error cell before returning false. Cell
                        // colours and rstrMsg stay as set for the caller to show.
                        rgdData.Select(crSelectData, true);
                        if (string.IsNullOrEmpty(rstrMsg))
                        {
                            WriteLog("Error::ErrChkCommon::" + MethodBase.GetCurrentMethod().Name + ":: No Set Msg");
                        }
                        return functionReturnValue;
                    }

                    //エラー確認に色を変更したものを,正しいBACKCOLORに戻す。
                    ListHeaderStyle ctHd;
                    // Runs only when no error was found. Recorded cells get their header style
                    // colour back, unless the displayed colour is the title, uneditable or editing
                    // colour.
                    for (intColIndex = 0; intColIndex < m_ChangeCellData.Count; intColIndex++)
                    {
                        if (MainDataList.HeaderStyles.ContainsKey(m_ChangeCellData[intColIndex].KeyName))
                        {
                            ctHd = MainDataList.HeaderStyles[m_ChangeCellData[intColIndex].KeyName];
                            if (m_ChangeCellData[intColIndex].CellData.StyleDisplay.BackColor != SSConst.m_TitleGridColor)
                            {
                                if (m_ChangeCellData[intColIndex].CellData.StyleDisplay.BackColor != SSConst.m_ColorUnEditable)
                                {
                                    if (m_ChangeCellData[intColIndex].CellData.StyleDisplay.BackColor != SSConst.m_ColorEditing)
                                    {
                                        m_ChangeCellData[intColIndex].CellData.StyleNew.BackColor = ctHd.BackColor;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Columns without a header style fall back to the default background.
                            m_ChangeCellData[intColIndex].CellData.StyleNew.BackColor = SSConst.DEFAULT_BACKCOLOR;
                        }
                    }
                }
                else
                {
                    //エラー処理
                    WriteLog("Error::ErrChkCommon::" + MethodBase.GetCurrentMethod().Name + "::[" + form.GetType() + "] rlistForm.Controls BaseGrid Nothing");
                }

                if (objErrChkCommon != null)
                {
                    objErrChkCommon = null;
                }
                strData = string.Empty;
                strKeyName = string.Empty;
                functionReturnValue = true;
                WriteLog("Debug::ErrChkCommon::" + MethodBase.GetCurrentMethod().Name + "::END");
            }
            catch (Exception)
            {
                // Rethrows with the original stack trace. No cleanup is done on failure.
                throw;
            }

            return functionReturnValue;
        }

        /// <summary>
        /// グリッド編集データの端末設定内容重複チェック
        /// </summary>
        /// <param name="grid">チェック用グリッドオブジェクト</param>
        /// <param name="rowIndex">チェック対象行</param>
        /// <param name="newTermNo">新端末番号</param>
        /// <param name="oldTermNo">旧端末番号</param>
        /// <param name="aryNodeNo">端末番号追加先配列</param>
        /// <param name="blnError">エラー</param>
        /// <param name="rstrMsg">エラーメッセージ</param>
        /// <param name="crSelect">チェックセルオブジェクト</param>
        /// <returns>チェック結果「true:正常」「false:エラーあり」</returns>
        private bool TerminalNoDuplicateCheck(SystemConfigGrid grid, List<string> mobileList, int rowIndex, string newTermNo, string oldTermNo, ref List<string> aryNodeNo, ref bool blnError, ref string rstrMsg, ref CellRange crSelect)
        {
            bool blnRet = true;

            // 端末番号が編集されるかどうか
            if (newTermNo != oldTermNo)
            {
                // 「部屋多機能」機能の部屋番号のリストを取得する。
                var roomNoCds = SystemDataList.RoomList.Select(x => SystemDataList.TouList.FirstOrDefault(y => y.TOU_ID == x.TOU_ID).TOU_NO_CD + x.ROOM_NO_CD);

                // 新端末番号が内線端末リストに登録されている場合
                // 新端末番号がIP端末リストに登録される場合
                // モバイル端末番号が登録される場合
                // 新端末番号が部屋リストに登録されている場合
                // 新端末番号が予約詰の端末番号で登録される場合
                // 新端末番号が呼出グループ機能の部屋番号で登録される場合
                if (SupportTool.ConfigFiles.MainDataList.TerminalBaseList.ContainsKey(newTermNo) ||
                    SupportTool.ConfigFiles.MainDataList.IPTerminalList.ContainsKey(newTermNo) ||
                    mobileList.Contains(newTermNo) ||
                    SystemDataList.RoomList.Select(x => x.ROOM_NO_CD).Contains(newTermNo) ||
                    aryNodeNo.Contains(newTermNo) ||
                    roomNoCds.Contains(newTermNo))
                {
                    // 変更しようとしている端末番号が、IP端末の場合
                    if (SupportTool.ConfigFiles.MainDataList.IPTerminalList.ContainsKey(newTermNo))
                    {
                        // メッセージ取得
                        rstrMsg = MessageCommon.MsgWarTerminalNumberReplace.Replace("[strReplace1]", SSConstLanguage.LanguageData.DlgTitleIPTermAddress);
                        rstrMsg = rstrMsg.Replace("[strReplace2]", newTermNo);
                    }
                    else if (roomNoCds.Contains(newTermNo)) //変更しようとしている端末番号が、呼出グループ機能の部屋番号の場合
                    {
                        // メッセージ取得
                        rstrMsg = SSConstLanguage.LanguageData.Get(MSG_ERR_TERM_NO_NO_GOOD);
                    }
                    else
                    {
                        // メッセージ取得
                        rstrMsg = MessageCommon.MsgWarTerminalNumberReplace.Replace("[strReplace1]", SupportTool.ConfigFiles.MainDataList.TreeMenuNodes["BI_NODE_NO"].NodeText);
                        rstrMsg = rstrMsg.Replace("[strReplace2]", newTermNo);
                    }

                    // ログ
                    SSCommon.WriteLog("Error::ErrChkCommon::" + MethodBase.GetCurrentMethod().Name + "::TermNo=[" + newTermNo + "] Duplicate rstrMsg=[" + rstrMsg + "]");
                    // エラーセルのあるTOPPOSITIONまでスクロールさせる。
                    grid.TopRow = rowIndex;
                    CellRange crData = grid.GetCellRange(rowIndex, grid.Cols["BI_NODE_NO"].Index);
                    //内線名称入力欄,背景色が固定でのみ
                    if (crData.StyleDisplay.BackColor != SSConst.m_TitleGridColor && crData.StyleDisplay.BackColor != SSConst.m_ColorUnEditable)
                    {
                        crData.StyleNew.BackColor = SSConst.m_ColorErr;
                    }
                    if (!blnError)
                    {
                        blnError = true;
                        crSelect = grid.GetCellRange(rowIndex, grid.Cols["BI_NODE_NO"].Index);
                    }
                    blnRet = false;
                }
                else
                {
                    // 追加
                    aryNodeNo.Add(newTermNo);
                }
            }

            return blnRet;
        }

        /// <summary>
        /// 端末一覧設定画面(端末毎設定)グリッド編集データの共通の入力データチェック
        /// </summary>
        /// <param name="grid">チェック用グリッドオブジェクト</param>
        /// <param name="rowIndex">チェック対象行</param>
        /// <param name="colName">チェック対象列キー名</param>
        /// <param name="blnError">エラー</param>
        /// <param name="crSelect">チェックセルオブジェクト</param>
        /// <param name="rstrMsg">エラーメッセージ</param>
        /// <returns>チェック結果「true:正常」「false:エラーあり」</returns>
        private bool GridInputStyleCheck_TerminalListCheckDesignated(SystemConfigGrid grid, int rowIndex, string colName, ref bool blnError, ref CellRange crSelect, ref string rstrMsg)
        {
            bool blnRet = true;

            // 内容取得
            var value = TryParseString(grid.GetData(rowIndex, colName));

            // 確認するグリッドを指定してセル情報取得
            CellRange crData = grid.GetCellRange(rowIndex, grid.Cols[colName].Index);

            // 入力チェック
            if (MainDataList.InputStyle.ContainsKey(colName))
            {
                if (!IsInputItem(colName, value))
                {
                    crData.StyleNew.BackColor = SSConst.m_ColorErr;
                    rstrMsg = MessageCommon.MsgWarListUpdate;
                    SSCommon.WriteLog("Error::ErrChkCommon::" + MethodBase.GetCurrentMethod().Name + "::IsInputItem strKeyName:strValue=[" + colName + ":" + value + "]");
                    if (!blnError)
                    {
                        blnError = true;
                        crSelect = crData;
                    }
                    blnRet = false;
                }
                else if (crData.StyleNew.BackColor == SSConst.m_ColorEditing)
                {
                    ChangeCellData tmpCCD = new ChangeCellData();
                    tmpCCD.Row = rowIndex;
                    tmpCCD.KeyName = colName;
                    tmpCCD.CellData = crData;
                    m_ChangeCellData.Add(tmpCCD);
                }
                else if (crData.StyleNew.BackColor == SSConst.m_ColorErr)
                {
                    crData.StyleNew.BackColor = SSConst.m_ColorEditing;
                }
            }

            return blnRet;
        }

        #region 設定変更履歴 エラーチェック

        #region SpeedDial設定

        /// <summary>
        /// SpeedDial設定情報の色を戻す
        /// </summary>
        /// <param name="grid">SpeedDial情報</param>
        /// <param name="iRow">行数</param>
        /// <param name="strMode">種別</param>
        /// <param name="strGNum">グループ番号</param>
        /// <param name="strTNum">ターゲット番号</param>
        /// <param name="strPri">優先順位</param>
        /// <returns>変更セル</returns>
        private CellRange ChangeSpeedDialColor(SystemConfigGrid grid, int iRow, string strMode, string strGNum, string strTNum, string strPri)
        {
            // A default CellRange is not valid; it stays that way and is returned as such when no
            // cell in the row is faulty, so callers can test IsValid.
            CellRange crErrorRange = new CellRange();

            try
            {
                // 値
                var strType = SSCommon.TryParseString(grid.GetData(iRow, strMode));
                var strGNumVal = SSCommon.TryParseString(grid.GetData(iRow, strGNum));
                var strTNumVal = SSCommon.TryParseString(grid.GetData(iRow, strTNum));
                var strPriVal = SSCommon.TryParseString(grid.GetData(iRow, strPri));

                // セル背景を編集可能色に
                grid.GetCellRange(iRow, grid.Cols[strMode].Index).StyleNew.BackColor = SSConst.m_ColorEditable;
                grid.GetCellRange(iRow, grid.Cols[strGNum].Index).StyleNew.BackColor = SSConst.m_ColorEditable;
                grid.GetCellRange(iRow, grid.Cols[strTNum].Index).StyleNew.BackColor = SSConst.m_ColorEditable;
                grid.GetCellRange(iRow, grid.Cols[strPri].Index).StyleNew.BackColor = SSConst.m_ColorEditable;

                switch (strType)
                {
                    // Rules by dial type: "1" and "3" need a group number and forbid a target
                    // number; "2" needs a target number and forbids a group number; "4" forbids
                    // both. Priority may not be empty or "0" for any type, and "3" and "4" also
                    // reject "2".
                    case "1":
                        #region 必須項目・・・[グループ番号]

                        //グループ番号
                        if (string.IsNullOrEmpty(strGNumVal))
                        {
                            // The group number is checked first, so it can assign the return value
                            // without testing IsValid.
                            crErrorRange = grid.GetCellRange(iRow, grid.Cols[strGNum].Index);
                            crErrorRange.StyleNew.BackColor = SSConst.m_ColorErr;
                        }
                        //ターゲット番号（入力不可）
                        if (!string.IsNullOrEmpty(strTNumVal))
                        {
                            // Only the first faulty cell becomes the return value; later faults in
                            // the same row are coloured but not returned. The order of checks
                            // (group or mode cell, then target, then priority) therefore decides
                            // which cell the caller receives.
                            if (!crErrorRange.IsValid)
                            {
                                crErrorRange = grid.GetCellRange(iRow, grid.Cols[strTNum].Index);
                                crErrorRange.StyleNew.BackColor = SSConst.m_ColorErr;
                            }
                            else
                            {
                                grid.GetCellRange(iRow, grid.Cols[strTNum].Index).StyleNew.BackColor = SSConst.m_ColorErr;
                            }
                        }

                        #endregion

                        #region 任意項目・・・[優先順位]

                        //未入力、もしくは、"0"
                        if (string.IsNullOrEmpty(strPriVal) || strPriVal.Equals("0"))
                        {
                            if (!crErrorRange.IsValid)
                            {
                                crErrorRange = grid.GetCellRange(iRow, grid.Cols[strPri].Index);
                                crErrorRange.StyleNew.BackColor = SSConst.m_ColorErr;
                            }
                            else
                            {
                                grid.GetCellRange(iRow, grid.Cols[strPri].Index).StyleNew.BackColor = SSConst.m_ColorErr;
                            }
                        }

                        #endregion

                        break;

                    case "3":
                        #region 必須項目・・・[グループ番号]

                        //グループ番号
                        if (string.IsNullOrEmpty(strGNumVal))
                        {
                            crErrorRange = grid.GetCellRange(iRow, grid.Cols[strGNum].Index);
                            crErrorRange.StyleNew.BackColor = SSConst.m_ColorErr;
                        }
                        //ターゲット番号（入力不可）
                        if (!string.IsNullOrEmpty(strTNumVal))
                        {
                            if (!crErrorRange.IsValid)
                            {
                                crErrorRange = grid.GetCellRange(iRow, grid.Cols[strTNum].Index);
                                crErrorRange.StyleNew.BackColor = SSConst.m_ColorErr;
                            }
                            else
                            {
                                grid.GetCellRange(iRow, grid.Cols[strTNum].Index).StyleNew.BackColor = SSConst.m_ColorErr;
                            }
                        }

                        #endregion

                        #region 任意項目・・・[優先順位]

                        //未入力、もしくは、"0","2"
                        if (string.IsNullOrEmpty(strPriVal) || strPriVal.Equals("0") || strPriVal.Equals("2"))
                        {
                            if (!crErrorRange.IsValid)
                            {
                                crErrorRange = grid.GetCellRange(iRow, grid.Cols[strPri].Index);
                                crErrorRange.StyleNew.BackColor = SSConst.m_ColorErr;
                            }
                            else
                            {
                                grid.GetCellRange(iRow, grid.Cols[strPri].Index).StyleNew.BackColor = SSConst.m_ColorErr;
                            }
                        }

                        #endregion

                        break;

                    case "2":
                        #region 必須項目・・・[ターゲット番号]

                        //グループ番号
                        if (!string.IsNullOrEmpty(strGNumVal))
                        {
                            // As in type "1", the group number check runs first and may take the
                            // return value directly; here a filled group number is the fault.
                            crErrorRange = grid.GetCellRange(iRow, grid.Cols[strGNum].Index);
                            crErrorRange.StyleNew.BackColor = SSConst.m_ColorErr;
                        }
                        //ターゲット番号
                        if (string.IsNullOrEmpty(strTNumVal))
                        {
                            if (!crErrorRange.IsValid)
                            {
                                crErrorRange = grid.GetCellRange(iRow, grid.Cols[strTNum].Index);
                                crErrorRange.StyleNew.BackColor = SSConst.m_ColorErr;
                            }
                            else
                            {
                                grid.GetCellRange(iRow, grid.Cols[strTNum].Index).StyleNew.BackColor = SSConst.m_ColorErr;
                            }
                        }

                        #endregion

                        #region 任意項目・・・[優先順位]

                        //未入力、もしくは、"0"
                        if (string.IsNullOrEmpty(strPriVal) || strPriVal.Equals("0"))
                        {
                            if (!crErrorRange.IsValid)
                            {
                                crErrorRange = grid.GetCellRange(iRow, grid.Cols[strPri].Index);
                                crErrorRange.StyleNew.BackColor = SSConst.m_ColorErr;
                            }
                            else
                            {
                                grid.GetCellRange(iRow, grid.Cols[strPri].Index).StyleNew.BackColor = SSConst.m_ColorErr;
                            }
                        }

                        #endregion
                        break;

                    case "4":
                        #region 入力不可項目・・・[グループ番号], [ターゲット番号]

                        //グループ番号
                        if (!string.IsNullOrEmpty(strGNumVal))
                        {
                            crErrorRange = grid.GetCellRange(iRow, grid.Cols[strGNum].Index);
                            crErrorRange.StyleNew.BackColor = SSConst.m_ColorErr;
                        }
                        //ターゲット番号
                        if (!string.IsNullOrEmpty(strTNumVal))
                        {
                            if (!crErrorRange.IsValid)
                            {
                                crErrorRange = grid.GetCellRange(iRow, grid.Cols[strTNum].Index);
                                crErrorRange.StyleNew.BackColor = SSConst.m_ColorErr;
                            }
                            else
                            {
                                grid.GetCellRange(iRow, grid.Cols[strTNum].Index).StyleNew.BackColor = SSConst.m_ColorErr;
                            }
                        }

                        #endregion

                        #region 任意項目・・・[優先順位]

                        //未入力、もしくは、"0","2"
                        if (string.IsNullOrEmpty(strPriVal) || strPriVal.Equals("0") || strPriVal.Equals("2"))
                        {
                            if (!crErrorRange.IsValid)
                            {
                                crErrorRange = grid.GetCellRange(iRow, grid.Cols[strPri].Index);
                                crErrorRange.StyleNew.BackColor = SSConst.m_ColorErr;
                            }
                            else
                            {
                                grid.GetCellRange(iRow, grid.Cols[strPri].Index).StyleNew.BackColor = SSConst.m_ColorErr;
                            }
                        }

                        #endregion
                        break;
                    default:
                        // Rows with an unlisted type (including an empty one) may not carry a
                        // group number, a target number or a nonzero priority; a priority of "0"
                        // or an empty one is allowed. The mode cell, not the filled cell, is
                        // marked, since the type is what needs changing.
                        if (!string.IsNullOrEmpty(strGNumVal) || !string.IsNullOrEmpty(strTNumVal)  || (!string.IsNullOrEmpty(strPriVal) && !strPriVal.Equals("0"))) 
                        {
                            crErrorRange = grid.GetCellRange(iRow, grid.Cols[strMode].Index);
                            crErrorRange.StyleNew.BackColor = SSConst.m_ColorErr;
                        }
                        break;
                }
            }
            catch (Exception)
            {
                // Exceptions are rethrown unchanged, for example when a column name is not in
                // grid.Cols, leaving the cells already recoloured in place.
                throw;
            }

            // The range covers one cell only: the group number, target number, priority or mode
            // cell that failed first.
            return crErrorRange;
        }

        #endregion

        #endregion

		#region private メソッド

		/// <summary>
		/// 制限付き複数項目エラーチェック関数
		/// </summary>
		/// <param name="iRow">行番号</param>
		/// <param name="strKeyName">項目名</param>
		/// <param name="rGrid">システム設定グリッド</param>
		/// <param name="strMsg">エラーメッセージ</param>
		/// <returns></returns>
		private bool IsErrMultiItem(int iRow, string strKeyName, ref SystemConfigGrid rGrid, ref string strMsg)
		{
			// エラーフラグ
			bool bRetErr = false;

			// 複雑な判定用
			string strData1 = string.Empty;
			string strData2 = string.Empty;
			string strData3 = string.Empty;
			string strData4 = string.Empty;
			string strData5 = string.Empty;
			string strData6 = string.Empty;
			string strData7 = string.Empty;

			// This holds the value of the edited cell itself. The speed-dial cases pass it on as
			// the button mode, while the transfer cases overwrite it with the transfer on/off
			// flag.
			string strTelControl = SSCommon.TryParseString(rGrid.GetData(iRow, strKeyName));

			#region セルデータ
			string strFdName1 = string.Empty;
			string strFdName2 = string.Empty;
			string strFdName3 = string.Empty;
			string strFdName4 = string.Empty;
			string strFdName5 = string.Empty;
			string strFdName6 = string.Empty;

			string strData = string.Empty;

			bool bErrD2 = false;

			List<string> lstData = new List<string>();
			#endregion
			// 2019.12.27 (介護・経過備考)制限付き複数項目変更対応
			switch (strKeyName)
			{
				case "BI_USER_ID":
				case "BI_USER_PASS":
					#region ユーザーID、ユーザーパスワード
					strData1 = SSCommon.TryParseString(rGrid.GetData(iRow, "BI_USER_ID"));
					strData2 = SSCommon.TryParseString(rGrid.GetData(iRow, "BI_USER_PASS"));
					// The ID and password must both be set or both be empty. The message names
					// whichever of the two is empty.
					if (string.IsNullOrEmpty(strData1) != string.IsNullOrEmpty(strData2))
					{
						if (string.IsNullOrEmpty(strData1))
						{
							strMsg = SSConstLanguage.LanguageData.Get("MSG_ERR_FIELD_EMPTY").Replace("[ReplaceString]", SSConstLanguage.LanguageData.BiLblIdPassGeneralId);
						}
						else
						{
							strMsg = SSConstLanguage.LanguageData.Get("MSG_ERR_FIELD_EMPTY").Replace("[ReplaceString]", SSConstLanguage.LanguageData.BiLblIdPassGeneralPass);
						}
						bRetErr = true;
					}
					#endregion
					break;
				case "BI_ONVIF_ID":
				case "BI_ONVIF_PASS":
					#region ONVIF ID、ONVIF パスワード
					strData1 = SSCommon.TryParseString(rGrid.GetData(iRow, "BI_ONVIF_ID"));
					strData2 = SSCommon.TryParseString(rGrid.GetData(iRow, "BI_ONVIF_PASS"));
					// The ONVIF ID and password follow the same all-or-nothing rule as the user ID
					// pair.
					if (string.IsNullOrEmpty(strData1) != string.IsNullOrEmpty(strData2))
					{
						if (string.IsNullOrEmpty(strData1))
						{
							strMsg = SSConstLanguage.LanguageData.Get("MSG_ERR_FIELD_EMPTY").Replace("[ReplaceString]", SSConstLanguage.LanguageData.BiLblIdPassOnvifId);
						}
						else
						{
							strMsg = SSConstLanguage.LanguageData.Get("MSG_ERR_FIELD_EMPTY").Replace("[ReplaceString]", SSConstLanguage.LanguageData.BiLblIdPassOnvifPass);
						}
						bRetErr = true;
					}
					#endregion
					break;
				case "BI_RTSP_ID":
				case "BI_RTSP_PASS":
					#region RTSP ID、RTSP パスワード
					// The ONVIF pair is read here because a filled ONVIF ID or password makes both
					// RTSP fields mandatory.
					strData3 = SSCommon.TryParseString(rGrid.GetData(iRow, "BI_ONVIF_ID"));
					strData4 = SSCommon.TryParseString(rGrid.GetData(iRow, "BI_ONVIF_PASS"));
					strData1 = SSCommon.TryParseString(rGrid.GetData(iRow, "BI_RTSP_ID"));
					strData2 = SSCommon.TryParseString(rGrid.GetData(iRow, "BI_RTSP_PASS"));
					//備考欄連動設定にONVIFを入力している場合はRTSPの入力が必須
					if (string.IsNullOrEmpty(strData3) == false || string.IsNullOrEmpty(strData4) == false)
					{
						if (string.IsNullOrEmpty(strData1))
						{
							strMsg = SSConstLanguage.LanguageData.Get("MSG_ERR_FIELD_EMPTY").Replace("[ReplaceString]", SSConstLanguage.LanguageData.BiLblIdPassRtspId);
							bRetErr = true;
							// The break leaves the switch at the first missing RTSP field, so the
							// ID message wins over the password message.
							break;
						}
						else if (string.IsNullOrEmpty(strData2))
						{
							strMsg = SSConstLanguage.LanguageData.Get("MSG_ERR_FIELD_EMPTY").Replace("[ReplaceString]", SSConstLanguage.LanguageData.BiLblIdPassRtspPass);
							bRetErr = true;
							break;
						}
					}
					//ONVIFへの入力がなくてもRTSPはID、PASSの片方がなければエラー
					if (string.IsNullOrEmpty(strData1) != string.IsNullOrEmpty(strData2))
					{
						if (string.IsNullOrEmpty(strData1))
						{
							strMsg = SSConstLanguage.LanguageData.Get("MSG_ERR_FIELD_EMPTY").Replace("[ReplaceString]", SSConstLanguage.LanguageData.BiLblIdPassRtspId);
						}
						else
						{
							strMsg = SSConstLanguage.LanguageData.Get("MSG_ERR_FIELD_EMPTY").Replace("[ReplaceString]", SSConstLanguage.LanguageData.BiLblIdPassRtspPass);
						}
						bRetErr = true;
					}
					#endregion
					break;
				case "NE_IPV4_SRC_ADDR_1":
				case "NE_IPV4_SRC_ADDR_2":
				case "NE_IPV4_SRC_ADDR_3":
				case "NE_IPV4_SRC_ADDR_4":
				case "NE_IPV4_DEFAULT_GATEWAY_1":
				case "NE_IPV4_DEFAULT_GATEWAY_2":
				case "NE_IPV4_DEFAULT_GATEWAY_3":
				case "NE_IPV4_DEFAULT_GATEWAY_4":
					#region IP v4アドレス、デフォルトゲートウエイ
					strFdName1 = "NE_IPV4_SRC_ADDR_1";
					strFdName2 = "NE_IPV4_SRC_ADDR_2";
					strFdName3 = "NE_IPV4_SRC_ADDR_3";
					strFdName4 = "NE_IPV4_SRC_ADDR_4";

					strFdName5 = "NE_SUBNET_MASK_1";
					strFdName6 = "NE_SUBNET_MASK_4";

					strData1 = SSCommon.TryParseString(rGrid.GetData(iRow, strFdName1));
					strData2 = SSCommon.TryParseString(rGrid.GetData(iRow, strFdName2));
					strData3 = SSCommon.TryParseString(rGrid.GetData(iRow, strFdName3));
					strData4 = SSCommon.TryParseString(rGrid.GetData(iRow, strFdName4));

					// The address is joined before the empty check, so an incomplete address still
					// yields a string with blank parts. It is only parsed after all four octets
					// are known to be present.
					strData5 = string.Format("{0}.{1}.{2}.{3}", strData1, strData2, strData3, strData4);

					// 1項目でも入力がなければチェックしない
					if (string.IsNullOrEmpty(strData1)
						|| string.IsNullOrEmpty(strData2)
						|| string.IsNullOrEmpty(strData3)
						|| string.IsNullOrEmpty(strData4))
					{
						break;
					}

					// strData1 to strData4 are reused for the subnet mask octets. strData5 already
					// keeps the joined address, so the address octets are no longer needed.
					strData1 = SSCommon.TryParseString(rGrid.GetData(iRow, strFdName5));
					strData2 = SSCommon.TryParseString(rGrid.GetData(iRow, "NE_SUBNET_MASK_2"));
					strData3 = SSCommon.TryParseString(rGrid.GetData(iRow, "NE_SUBNET_MASK_3"));
					strData4 = SSCommon.TryParseString(rGrid.GetData(iRow, strFdName6));

					strData6 = string.Format("{0}.{1}.{2}.{3}", strData1, strData2, strData3, strData4);

					// 1項目でも入力がなければチェックしない
					if (string.IsNullOrEmpty(strData1)
						|| string.IsNullOrEmpty(strData2)
						|| string.IsNullOrEmpty(strData3)
						|| string.IsNullOrEmpty(strData4))
					{
						break;
					}

					// The octet variables are reused a third time for the gateway. The joined mask
					// is kept in strData6 and the joined gateway goes into strData7.
					strData1 = SSCommon.TryParseString(rGrid.GetData(iRow, "NE_IPV4_DEFAULT_GATEWAY_1"));
					strData2 = SSCommon.TryParseString(rGrid.GetData(iRow, "NE_IPV4_DEFAULT_GATEWAY_2"));
					strData3 = SSCommon.TryParseString(rGrid.GetData(iRow, "NE_IPV4_DEFAULT_GATEWAY_3"));
					strData4 = SSCommon.TryParseString(rGrid.GetData(iRow, "NE_IPV4_DEFAULT_GATEWAY_4"));

					strData7 = string.Format("{0}.{1}.{2}.{3}", strData1, strData2, strData3, strData4);

					// 1項目でも入力がなければチェックしない
					if (string.IsNullOrEmpty(strData1)
						|| string.IsNullOrEmpty(strData2)
						|| string.IsNullOrEmpty(strData3)
						|| string.IsNullOrEmpty(strData4))
					{
						break;
					}

					if (IPAddressExtensions.IsInSameSubnet(IPAddress.Parse(strData5), IPAddress.Parse(strData7), IPAddress.Parse(strData6)) == false)
					{
						strMsg = MessageCommon.MsgWarListUpdate;
						bRetErr = true;
					}

					#endregion
					break;
				case "NE_IPV4_PRIMARY_SIP_ADDR":
				case "NE_IPV6_PRIMARY_SIP_ADDR":
					#region SIPプライマリアドレス
					strData = SSCommon.TryParseString(rGrid.GetData(iRow, "NE_IPV4_PRIMARY_SIP_ADDR"));
					strData2 = SSCommon.TryParseString(rGrid.GetData(iRow, "NE_IPV6_PRIMARY_SIP_ADDR"));

					strData3 = SSCommon.TryParseString(rGrid.GetData(iRow, "NE_IPV4_SECONDARY_SIP_ADDR"));
					strData4 = SSCommon.TryParseString(rGrid.GetData(iRow, "NE_IPV6_SECONDARY_SIP_ADDR"));

					// A secondary SIP address in either IPv4 or IPv6 needs a primary address in at
					// least one of the two families. If both secondaries are empty, an empty
					// primary is allowed.
					if (string.IsNullOrEmpty(strData) && string.IsNullOrEmpty(strData2) && !(string.IsNullOrEmpty(strData3) && string.IsNullOrEmpty(strData4)))
					{
						strMsg = MessageCommon.MsgComErrSipPrimaryAddressUnregist;
						bRetErr = true;
					}

					#endregion
					break;
				case "NE_IPV4_SECONDARY_SIP_ADDR":
				case "NE_IPV6_SECONDARY_SIP_ADDR":
					#region SIPセカンダリアドレス
					strData = SSCommon.TryParseString(rGrid.GetData(iRow, "NE_IPV4_SECONDARY_SIP_ADDR"));
					strData2 = SSCommon.TryParseString(rGrid.GetData(iRow, "NE_IPV6_SECONDARY_SIP_ADDR"));

					strData3 = SSCommon.TryParseString(rGrid.GetData(iRow, "NE_IPV4_TERTIARY_SIP_ADDR"));
					strData4 = SSCommon.TryParseString(rGrid.GetData(iRow, "NE_IPV6_TERTIARY_SIP_ADDR"));

					// In the same way, a tertiary address needs a secondary address in either
					// family. Together with the primary check, this keeps the server order free of
					// gaps.
					if (string.IsNullOrEmpty(strData) && string.IsNullOrEmpty(strData2) && !(string.IsNullOrEmpty(strData3) && string.IsNullOrEmpty(strData4)))
					{
						strMsg = MessageCommon.MsgComErrSipSecondaryAddressUnregist;
						bRetErr = true;
					}
					#endregion
					break;
				case "PA_CONTACT_INPUT1_DST_GNO":
				case "PA_CONTACT_INPUT2_DST_GNO":
				case "PA_CONTACT_INPUT3_DST_GNO":
				case "PA_CONTACT_INPUT4_DST_GNO":
					#region 来客押しボタン1～4　送信先放送グルー
					strData = SSCommon.TryParseString(rGrid.GetData(iRow, strKeyName));
					if (string.IsNullOrEmpty(strData) == false)
					{
						break;
					}

					// The controlling value is read from the column two places to the left of the
					// edited destination column, so this depends on the grid's column order. Only
					// a controlling value of "2" makes an empty destination group an error.
					strData2 = SSCommon.TryParseString(rGrid.GetData(iRow, rGrid.Cols[strKeyName].Index - 2));
					if (strData2 != "2")
					{
						break;
					}
					strMsg = MessageCommon.MsgWarListUpdate_Relation;
					bRetErr = true;
					#endregion
					break;
				case "TS_ABSENCE_TRANSFER_DST_NODE_NO":
					#region 不在転送　送信先ノード番号
					strTelControl = SSCommon.TryParseString(rGrid.GetData(iRow, "TS_ABSENCE_TRANSFER"));
					// The destination node is required only while absence transfer is set to "1".
					// With any other value, including empty, the check is skipped.
					if (strTelControl.Equals("1") == false)
					{
						break;
					}

					strData = SSCommon.TryParseString(rGrid.GetData(iRow, strKeyName));
					if (string.IsNullOrEmpty(strData) == false)
					{
						break;
					}
					strMsg = MessageCommon.MsgWarListUpdate_Relation;
					bRetErr = true;
					#endregion
					break;
				case "TS_ABSENCE_TRANSFER_DST_NODE_NO_VER3_01":
				case "TS_ABSENCE_TRANSFER_DST_NODE_NO_VER3_02":
				case "TS_ABSENCE_TRANSFER_DST_NODE_NO_VER3_03":
				case "TS_ABSENCE_TRANSFER_DST_NODE_NO_VER3_04":
				case "TS_ABSENCE_TRANSFER_DST_NODE_NO_VER3_05":
				case "TS_ABSENCE_TRANSFER_DST_NODE_NO_VER3_06":
				case "TS_ABSENCE_TRANSFER_DST_NODE_NO_VER3_07":
				case "TS_ABSENCE_TRANSFER_DST_NODE_NO_VER3_08":
				case "TS_ABSENCE_TRANSFER_DST_NODE_NO_VER3_09":
				case "TS_ABSENCE_TRANSFER_DST_NODE_NO_VER3_10":
				case "TS_ABSENCE_TRANSFER_RE_TRANSFER":
					#region 不在転送　送信先ノード番号ver3.0～10,呼戻し
					strData = SSCommon.TryParseString(rGrid.GetData(iRow, "TS_ABSENCE_TRANSFER_DST_MOBILE_TOU_NO_CD"));
					strData2 = SSCommon.TryParseString(rGrid.GetData(iRow, "TS_ABSENCE_TRANSFER_RE_TOU_NO_CD"));
					strData3 = SSCommon.TryParseString(rGrid.GetData(iRow, strKeyName));
					strTelControl = SSCommon.TryParseString(rGrid.GetData(iRow, "TS_ABSENCE_TRANSFER"));
					if (strTelControl.Equals("1") == false)
					{
						break;
					}

					// The ten destination columns are named with a two-digit zero-filled suffix,
					// from _VER3_01 to _VER3_10. If any one of them is filled in, the transfer has
					// a destination and no error is raised.
					for (int i = 0; i < 10; i++)
					{
						strFdName1 = string.Format("TS_ABSENCE_TRANSFER_DST_NODE_NO_VER3_{0}", SSCommon.ZeroFillFormat(i + 1, 2));
						strData4 = SSCommon.TryParseString(rGrid.GetData(iRow, strFdName1));
						if (string.IsNullOrEmpty(strData4) == false)
						{
							lstData.Add(strData4);
							bErrD2 = true;
						}
					}
					if (bErrD2 == true)
					{
						break;
					}

					// When all ten destinations are empty, a re-transfer value, a mobile number or
					// a re-transfer number also counts as a destination. The check fails only when
					// every one of them is empty.
					strData4 = SSCommon.TryParseString(rGrid.GetData(iRow, "TS_ABSENCE_TRANSFER_RE_TRANSFER"));
					if (string.IsNullOrEmpty(strData4) == false
						|| string.IsNullOrEmpty(strData) == false
						|| string.IsNullOrEmpty(strData2) == false)
					{
						break;
					}
					strMsg = MessageCommon.MsgWarListUpdate_Relation;
					bRetErr = true;
					#endregion
					break;
				case "TS_DELAY_TRANSFER_DST_NODE_NO":
					#region 遅延転送　送信先ノード番号
					strTelControl = SSCommon.TryParseString(rGrid.GetData(iRow, "TS_DELAY_TRANSFER"));
					// The destination node is required only while delay transfer is set to "1".
					if (strTelControl.Equals("1") == false)
					{
						break;
					}

					strData = SSCommon.TryParseString(rGrid.GetData(iRow, strKeyName));
					if (string.IsNullOrEmpty(strData) == false)
					{
						break;
					}
					strMsg = MessageCommon.MsgWarListUpdate_Relation;
					bRetErr = true;
					#endregion
					break;
				case "TS_DELAY_TRANSFER_DST_NODE_NO_VER3_01":
				case "TS_DELAY_TRANSFER_DST_NODE_NO_VER3_02":
				case "TS_DELAY_TRANSFER_DST_NODE_NO_VER3_03":
				case "TS_DELAY_TRANSFER_DST_NODE_NO_VER3_04":
				case "TS_DELAY_TRANSFER_DST_NODE_NO_VER3_05":
				case "TS_DELAY_TRANSFER_DST_NODE_NO_VER3_06":
				case "TS_DELAY_TRANSFER_DST_NODE_NO_VER3_07":
				case "TS_DELAY_TRANSFER_DST_NODE_NO_VER3_08":
				case "TS_DELAY_TRANSFER_DST_NODE_NO_VER3_09":
				case "TS_DELAY_TRANSFER_DST_NODE_NO_VER3_10":
				case "TS_DELAY_TRANSFER_RE_TRANSFER":
					#region 遅延転送　送信先ノード番号ver3.0～10,呼戻し
					strData = SSCommon.TryParseString(rGrid.GetData(iRow, "TS_DELAY_TRANSFER_DST_MOBILE_TOU_NO_CD"));
					strData2 = SSCommon.TryParseString(rGrid.GetData(iRow, "TS_DELAY_TRANSFER_RE_TOU_NO_CD"));
					strData3 = SSCommon.TryParseString(rGrid.GetData(iRow, strKeyName));
					strTelControl = SSCommon.TryParseString(rGrid.GetData(iRow, "TS_DELAY_TRANSFER"));
					if (strTelControl.Equals("1") == false)
					{
						break;
					}

					// This applies the same ten-column rule as absence transfer, but to the delay
					// transfer columns.
					for (int i = 0; i < 10; i++)
					{
						strFdName1 = string.Format("TS_DELAY_TRANSFER_DST_NODE_NO_VER3_{0}", SSCommon.ZeroFillFormat(i + 1, 2));
						strData4 = SSCommon.TryParseString(rGrid.GetData(iRow, strFdName1));
						if (string.IsNullOrEmpty(strData4) == false)
						{
							lstData.Add(strData4);
							bErrD2 = true;
						}
					}
					if (bErrD2 == true)
					{
						break;
					}

					// As with absence transfer, the re-transfer value or either of the two number
					// fields also counts as a destination.
					strData4 = SSCommon.TryParseString(rGrid.GetData(iRow, "TS_DELAY_TRANSFER_RE_TRANSFER"));
					if (string.IsNullOrEmpty(strData4) == false
						|| string.IsNullOrEmpty(strData) == false
						|| string.IsNullOrEmpty(strData2) == false)
					{
						break;
					}
					strMsg = MessageCommon.MsgWarListUpdate_Relation;
					bRetErr = true;
					#endregion
					break;
				case "FU_RECEIPT_GENERAL_GUIDE_GROUP":
					#region devBizstationF.4.0.0_フロントシステム追加要件　一般自室用テレビ接続の“→　グループ”
					strData = SSCommon.TryParseString(rGrid.GetData(iRow, strKeyName));
					// && binds tighter than ||, so this skips when the group is filled in, or when
					// none of the four receipt button functions is "1". The relation error is
					// raised only for an empty group while at least one button function is "1".
					if (!string.IsNullOrEmpty(strData)
						|| (SSCommon.TryParseString(rGrid.GetData(iRow, "FU_RECEIPT_BUTTON_FUNC1")) != "1")
						&& (SSCommon.TryParseString(rGrid.GetData(iRow, "FU_RECEIPT_BUTTON_FUNC2")) != "1")
						&& (SSCommon.TryParseString(rGrid.GetData(iRow, "FU_RECEIPT_BUTTON_FUNC3")) != "1")
						&& (SSCommon.TryParseString(rGrid.GetData(iRow, "FU_RECEIPT_BUTTON_FUNC4")) != "1")
					)
					{
						break;
					}
					strMsg = MessageCommon.MsgWarListUpdate_Relation;
					bRetErr = true;
					#endregion
					break;
				case "FU_TOILET_CONNECTED_CHANNEL":
					#region 連動プッシュ 自室／共用 チャンネル番号
					strData = SSCommon.TryParseString(rGrid.GetData(iRow, "FU_TOILET_CONNECTED_CHANNEL"));
					strData2 = SSCommon.TryParseString(rGrid.GetData(iRow, "FU_TOILET_CONNECTED_TERM"));
					// The channel is required only while the terminal is set. An empty channel
					// with an empty terminal is accepted.
					if (!string.IsNullOrEmpty(strData) || string.IsNullOrEmpty(strData2))
					{
						break;
					}
					strMsg = MessageCommon.MsgWarListUpdate_Relation;
					bRetErr = true;
					#endregion
					break;
				case "FU_TOILET_CONNECTED_TERM":
					#region 連動プッシュ 自室／共用 端末番号
					strData = SSCommon.TryParseString(rGrid.GetData(iRow, "FU_TOILET_CONNECTED_TERM"));
					strData2 = SSCommon.TryParseString(rGrid.GetData(iRow, "FU_TOILET_CONNECTED_CHANNEL"));
					// This is the mirror check: the terminal is required only while the channel is
					// set. Both directions are checked so that editing either cell reports the
					// missing partner.
					if (!string.IsNullOrEmpty(strData) || string.IsNullOrEmpty(strData2))
					{
						break;
					}
					strMsg = MessageCommon.MsgWarListUpdate_Relation;
					bRetErr = true;
					#endregion
					break;
				case "FU_TOILET_DISPLAY_SET1_OUTPUT_NO_01":
					#region 接続表示　表示 出力番号
					strData = SSCommon.TryParseString(rGrid.GetData(iRow, "FU_TOILET_DISPLAY_SET1_OUTPUT_NO_01"));
					strData2 = SSCommon.TryParseString(rGrid.GetData(iRow, "FU_TOILET_DISPLAY_SET1_TERM_01"));
					// For each display slot the output number and the terminal must be set
					// together. Each pair is checked from both cells.
					if (!string.IsNullOrEmpty(strData) || string.IsNullOrEmpty(strData2))
					{
						break;
					}
					strMsg = MessageCommon.MsgWarListUpdate_Relation;
					bRetErr = true;
					#endregion
					break;
				case "FU_TOILET_DISPLAY_SET1_TERM_01":
					#region 接続表示　表示 端末
					strData = SSCommon.TryParseString(rGrid.GetData(iRow, "FU_TOILET_DISPLAY_SET1_TERM_01"));
					strData2 = SSCommon.TryParseString(rGrid.GetData(iRow, "FU_TOILET_DISPLAY_SET1_OUTPUT_NO_01"));
					if (!string.IsNullOrEmpty(strData) || string.IsNullOrEmpty(strData2))
					{
						break;
					}
					strMsg = MessageCommon.MsgWarListUpdate_Relation;
					bRetErr = true;
					#endregion
					break;
				case "FU_TOILET_DISPLAY_SET1_OUTPUT_NO_02":
					#region 接続表示　表示 出力番号
					strData = SSCommon.TryParseString(rGrid.GetData(iRow, "FU_TOILET_DISPLAY_SET1_OUTPUT_NO_02"));
					strData2 = SSCommon.TryParseString(rGrid.GetData(iRow, "FU_TOILET_DISPLAY_SET1_TERM_02"));
					if (!string.IsNullOrEmpty(strData) || string.IsNullOrEmpty(strData2))
					{
						break;
					}
					strMsg = MessageCommon.MsgWarListUpdate_Relation;
					bRetErr = true;
					#endregion
					break;
				case "FU_TOILET_DISPLAY_SET1_TERM_02":
					#region 接続表示　表示 端末
					strData = SSCommon.TryParseString(rGrid.GetData(iRow, "FU_TOILET_DISPLAY_SET1_TERM_02"));
					strData2 = SSCommon.TryParseString(rGrid.GetData(iRow, "FU_TOILET_DISPLAY_SET1_OUTPUT_NO_02"));
					if (!string.IsNullOrEmpty(strData) || string.IsNullOrEmpty(strData2))
					{
						break;
					}
					strMsg = MessageCommon.MsgWarListUpdate_Relation;
					bRetErr = true;
					#endregion
					break;
				case "FU_TOILET_DISPLAY_SET1_OUTPUT_NO_03":
					#region 接続表示　表示 出力番号
					strData = SSCommon.TryParseString(rGrid.GetData(iRow, "FU_TOILET_DISPLAY_SET1_OUTPUT_NO_03"));
					strData2 = SSCommon.TryParseString(rGrid.GetData(iRow, "FU_TOILET_DISPLAY_SET1_TERM_03"));
					if (!string.IsNullOrEmpty(strData) || string.IsNullOrEmpty(strData2))
					{
						break;
					}
					strMsg = MessageCommon.MsgWarListUpdate_Relation;
					bRetErr = true;
					#endregion
					break;
				case "FU_TOILET_DISPLAY_SET1_TERM_03":
					#region 接続表示　表示 端末
					strData = SSCommon.TryParseString(rGrid.GetData(iRow, "FU_TOILET_DISPLAY_SET1_TERM_03"));
					strData2 = SSCommon.TryParseString(rGrid.GetData(iRow, "FU_TOILET_DISPLAY_SET1_OUTPUT_NO_03"));
					if (!string.IsNullOrEmpty(strData) || string.IsNullOrEmpty(strData2))
					{
						break;
					}
					strMsg = MessageCommon.MsgWarListUpdate_Relation;
					bRetErr = true;
					#endregion
					break;
				case "FU_TOILET_RECOVERY":
					#region 連動プッシュ 復帰
					strData = SSCommon.TryParseString(rGrid.GetData(iRow, "FU_TOILET_RECOVERY"));
					strData2 = SSCommon.TryParseString(rGrid.GetData(iRow, "FU_TOILET_TALK_CONNECTED_FUNC"));
					// The error is raised only when recovery and the talk-connected function are
					// both "2". Any other combination passes.
					if (!strData.Equals("2") || !strData2.Equals("2"))
					{
						break;
					}
					strMsg = MessageCommon.MsgWarTermNotDataCombination;
					bRetErr = true;

					// Besides returning the error, this paints the paired talk-connected function
					// cell in the error colour. The check therefore has a visible side effect on
					// the grid, which stays in place after the call.
					RowCol objRow = rGrid.Cols["FU_TOILET_TALK_CONNECTED_FUNC"];
					CellStyle objStyle = rGrid.GetCellRange(iRow, objRow.Index).StyleNew;
					objStyle.BackColor = SSConst.m_ColorErr;
					#endregion
					break;
				// 2020.03.27 製品システム制限付き複数項目エラーチェック処理追加対応開始
				case "DS_SPEEDDIAL_BTN_1_MODE":
					#region 短縮ダイヤルボタン1 動作モード
					strData = SSCommon.TryParseString(rGrid.GetData(iRow, "DS_SPEEDDIAL_BTN_1_TNO"));
					strData2 = SSCommon.TryParseString(rGrid.GetData(iRow, "DS_SPEEDDIAL_BTN_1_GNO"));
					strData3 = SSCommon.TryParseString(rGrid.GetData(iRow, "DS_SPEEDDIAL_BTN_1_PRI"));
					// The edited mode value is checked together with the button's terminal number,
					// group number and priority. An error from the helper is returned as is, with
					// the relation message attached.
					bRetErr = SSCommon.IsSpeedDialButton(strTelControl, strData, strData2, strData3);
					if (!bRetErr)
					{
						break;
					}
					strMsg = MessageCommon.MsgWarListUpdate_Relation;
					#endregion
					break;
				case "DS_SPEEDDIAL_BTN_2_MODE":
					#region 短縮ダイヤルボタン2 動作モード
					strData = SSCommon.TryParseString(rGrid.GetData(iRow, "DS_SPEEDDIAL_BTN_2_TNO"));
					strData2 = SSCommon.TryParseString(rGrid.GetData(iRow, "DS_SPEEDDIAL_BTN_2_GNO"));
					strData3 = SSCommon.TryParseString(rGrid.GetData(iRow, "DS_SPEEDDIAL_BTN_2_PRI"));
					bRetErr = SSCommon.IsSpeedDialButton(strTelControl, strData, strData2, strData3);
					if (!bRetErr)
					{
						break;
					}
					strMsg = MessageCommon.MsgWarListUpdate_Relation;
					#endregion
					break;
				case "DS_SPEEDDIAL_BTN_3_MODE":
					#region 短縮ダイヤルボタン3 動作モード
					strData = SSCommon.TryParseString(rGrid.GetData(iRow, "DS_SPEEDDIAL_BTN_3_TNO"));
					strData2 = SSCommon.TryParseString(rGrid.GetData(iRow, "DS_SPEEDDIAL_BTN_3_GNO"));
					strData3 = SSCommon.TryParseString(rGrid.GetData(iRow, "DS_SPEEDDIAL_BTN_3_PRI"));
					bRetErr = SSCommon.IsSpeedDialButton(strTelControl, strData, strData2, strData3);
					if (!bRetErr)
					{
						break;
					}
					strMsg = MessageCommon.MsgWarListUpdate_Relation;
					#endregion
					break;
				case "DS_SPEEDDIAL_BTN_4_MODE":
					#region 短縮ダイヤルボタン4 動作モード
					strData = SSCommon.TryParseString(rGrid.GetData(iRow, "DS_SPEEDDIAL_BTN_4_TNO"));
					strData2 = SSCommon.TryParseString(rGrid.GetData(iRow, "DS_SPEEDDIAL_BTN_4_GNO"));
					strData3 = SSCommon.TryParseString(rGrid.GetData(iRow, "DS_SPEEDDIAL_BTN_4_PRI"));
					bRetErr = SSCommon.IsSpeedDialButton(strTelControl, strData, strData2, strData3);
					if (!bRetErr)
					{
						break;
					}
					strMsg = MessageCommon.MsgWarListUpdate_Relation;
					#endregion
					break;
				case "DS_SPEEDDIAL_BTN_5_MODE":
					#region 短縮ダイヤルボタン5 動作モード
					strData = SSCommon.TryParseString(rGrid.GetData(iRow, "DS_SPEEDDIAL_BTN_5_TNO"));
					strData2 = SSCommon.TryParseString(rGrid.GetData(iRow, "DS_SPEEDDIAL_BTN_5_GNO"));
					strData3 = SSCommon.TryParseString(rGrid.GetData(iRow, "DS_SPEEDDIAL_BTN_5_PRI"));
					bRetErr = SSCommon.IsSpeedDialButton(strTelControl, strData, strData2, strData3);
					if (!bRetErr)
					{
						break;
					}
					strMsg = MessageCommon.MsgWarListUpdate_Relation;
					#endregion
					break;
				case "DS_SPEEDDIAL_BTN_6_MODE":
					#region 短縮ダイヤルボタン6 動作モード
					strData = SSCommon.TryParseString(rGrid.GetData(iRow, "DS_SPEEDDIAL_BTN_6_TNO"));
					strData2 = SSCommon.TryParseString(rGrid.GetData(iRow, "DS_SPEEDDIAL_BTN_6_GNO"));
					strData3 = SSCommon.TryParseString(rGrid.GetData(iRow, "DS_SPEEDDIAL_BTN_6_PRI"));
					bRetErr = SSCommon.IsSpeedDialButton(strTelControl, strData, strData2, strData3);
					if (!bRetErr)
					{
						break;
					}
					strMsg = MessageCommon.MsgWarListUpdate_Relation;
					#endregion
					break;
				// 2020.03.27 製品システム制限付き複数項目エラーチェック処理追加対応終了
				default:
					// Columns with no cross-field rule always pass.
					bRetErr = false;
					break;
			}
			return bRetErr;
		}
		#endregion

    #region Private methods.
    /// <summary>
    /// Deletes the row and adds the content to the Delete table.
    /// </summary>
    /// <param name="grid"></param>
    /// <param name="intRow"></param>
    /// <param name="aryItems"></param>
    /// <returns></returns>
    private bool IsDeleteRow(int intRow, List<string> aryItems, SystemConfigGrid grid)
    {
      // The return value is true as soon as the row holds any data, and false only after the row
      // has been reset below.
      bool blnRet = false;
      try
      {
        bool blnDelFlg = true;
        string strKeyName = string.Empty;
        string strVal = string.Empty;
        // A key outside the five BI_ columns counts as data even if its cell is empty, so a row
        // with such a key is never reset. With an empty list the loop does not run and the row is
        // always reset.
        for (int i = 0, loopTo = aryItems.Count - 1; i <= loopTo; i++)
        {
          strKeyName = aryItems[i];
          strVal = string.Empty;
          switch (strKeyName)
          {
            case "BI_NODE_NO":
            case "BI_DEVICE_NAME":
            case "BI_DEVICE_PRONUNCIATION_NAME":
            case "BI_LOCATION":
            case "BI_DEVICE_TYPE":
              {
                if (!string.IsNullOrEmpty(SSCommon.TryParseString(grid.GetData(intRow, strKeyName))))
                  blnDelFlg = false;
                break;
              }

            default:
              {
                blnDelFlg = false;
                break;
              }
          }

          // Stops at the first column with content; the reset below then never runs for this row.
          if (!blnDelFlg)
            return true;
        }

        // This is reached only when every listed key is a BI_ column and every one of those cells
        // is empty. The row is then flagged as unedited with status "Add", and false is returned.
        grid.SetData(intRow, "EDIT_ROW", false);
        grid.SetData(intRow, "ROW_STATUS", "Add");
      }
      // No changes.
      catch (Exception ex)
      {
        throw;
      }

      return blnRet;
    }

    /// <summary>
    /// Reserved IP address check.
    /// </summary>
    /// <param name="strTermNo">TID</param>
    /// <returns></returns>
    public bool IsRegisteredIpAddress(string strTermNo)
    {
      bool blnRet = false;
      try
      {
        // A TID missing from TerminalBaseList is judged only by whether IPTerminalList contains
        // it; no address fields are read.
        if (!MainDataList.TerminalBaseList.ContainsKey(strTermNo))
        {
          if (MainDataList.IPTerminalList.ContainsKey(strTermNo))
          {
            blnRet = true;
            return blnRet; // Already registered.
          }

          return blnRet; // Not registered yet.
        }

        // Acquisition of configuration information
        TerminalBaseDataList TBDataList = MainDataList.TerminalBaseList[strTermNo];
        string strTransmission = MainDataList.SystemData.Transmission;
        string strIPAddress = string.Empty;
        string strIpVer = SSCommon.TBDataListRead(TBDataList, "NE_IP_VERSION");
        string strAddrSet = SSCommon.TBDataListRead(TBDataList, "NE_ADDRESS_SET_METHOD");
        string strHostName = SSCommon.TBDataListRead(TBDataList, "NE_HOST_NAME");
        // This stays true only when the IP version does not match the transmission mode (or the
        // address set method is "2") and no host name is set. In that case an empty address means
        // not registered.
        bool blnRetV1 = true;

        // A null transmission mode is mapped to "" so it falls into the default branch. There the
        // address stays empty and blnRetV1 stays true, so the method logs and returns false.
        switch (strTransmission ?? "")
        {
          case "IPv4":
            {
              strIPAddress = SSCommon.TBDataListRead(TBDataList, "NE_IPV4_SRC_ADDR");
              // With IPv4 transmission, version "1" with a method other than "2", or any host
              // name, makes the device count as registered even with no IPv4 address.
              if (((strIpVer != "1") || (strAddrSet == "2")) && string.IsNullOrEmpty(strHostName))
              {
              }
              else
              {
                blnRetV1 = false;
              }

              break;
            }

          case "IPv6":
            {
              strIPAddress = SSCommon.TBDataListRead(TBDataList, "NE_IPV6_SRC_ADDR");
              // This is the same rule as the IPv4 case, but version "2" is the one that matches.
              if (((strIpVer != "2") || (strAddrSet == "2")) && string.IsNullOrEmpty(strHostName))
              {
              }
              else
              {
                blnRetV1 = false;
              }

              break;
            }

          default:
            {
              SSCommon.WriteLog("Error::ErrChkCommon::" + System.Reflection.MethodBase.GetCurrentMethod().Name + "::strTransmission=[" + strTransmission + "] Nothing");
              break;
            }
        }

        // False is returned only when the address is empty and blnRetV1 holds; every other path
        // ends as registered.
        if (string.IsNullOrEmpty(strIPAddress))
        {
          if (blnRetV1)
          {
            return blnRet;
          }
        }

        blnRet = true; // Already registered.
      }
      catch (Exception ex)
      {
        throw;
      }

      return blnRet;
    }

    /// <summary>
    /// 予約機器のIPアドレスチェック
    /// </summary>
    /// <param name="strTermNo">TID</param>
    /// <returns></returns>
    public bool IsPreRegisteredIpAddress(string strTermNo)
    {
      bool blnRet = false;

      try
      {
        // Same lookup as IsRegisteredIpAddress. Unlike that method, version, address method and
        // host name are not considered here; only the address decides.
        if (!MainDataList.TerminalBaseList.ContainsKey(strTermNo))
        {
          if (MainDataList.IPTerminalList.ContainsKey(strTermNo))
          {
            blnRet = true;
            return blnRet; // Already registered.
          }
          else
          {
            return blnRet; // Not registered yet.
          }
        }

        // Acquisition of configuration information
        TerminalBaseDataList TBDataList = MainDataList.TerminalBaseList[strTermNo];
        string strTransmission = MainDataList.SystemData.Transmission;
        string strIPAddress = string.Empty;

        // An unknown or null transmission mode leaves the address empty, so after logging the
        // result is false.
        switch (strTransmission ?? "")
        {
          case "IPv4":
            {
              strIPAddress = SSCommon.TBDataListRead(TBDataList, "NE_IPV4_SRC_ADDR");
              break;
            }


          case "IPv6":
            {
              strIPAddress = SSCommon.TBDataListRead(TBDataList, "NE_IPV6_SRC_ADDR");
              break;
            }


          default:
            {
              SSCommon.WriteLog("Error::ErrChkCommon::" + System.Reflection.MethodBase.GetCurrentMethod().Name + "::strTransmission=[" + strTransmission + "] Nothing");
              break;
            }
        }

        if (string.IsNullOrEmpty(strIPAddress))
        {
          return blnRet; // IP address is null.
        }

        blnRet = true; // Already registered.
      }
      catch (Exception ex)
      {
        throw;
      }

      return blnRet;
    }


    /// <summary>
    /// Speed dial 出力時間の入力チェック
    /// </summary>
    /// <param name="grid"></param>
    /// <param name="intRow"></param>
    /// <param name="strKeyName"></param>
    /// <param name="strValue"></param>
    /// <returns></returns>
    private bool CheckSpeedDialOutputTime(BaseGrid grid, int intRow, string strKeyName, string strValue)
    {
      bool chkResult = true;
      try
      {
        string strSelectMode = string.Empty;
        int chkNum = 0;

        // Each *_OPT_TIME key is checked against the *_OPT_SEL column of the same button in the
        // same row. Keys not listed return true without any check.
        switch (strKeyName)
        {
          case "DS_SPEEDDIAL_BTN_1_OPT_TIME":
            {
              strSelectMode = SSCommon.TryParseString(grid.GetData(intRow, "DS_SPEEDDIAL_BTN_1_OPT_SEL"));
              break;
            }

          case "DS_SPEEDDIAL_BTN_2_OPT_TIME":
            {
              strSelectMode = SSCommon.TryParseString(grid.GetData(intRow, "DS_SPEEDDIAL_BTN_2_OPT_SEL"));
              break;
            }

          case "DS_SPEEDDIAL_BTN_3_OPT_TIME":
            {
              strSelectMode = SSCommon.TryParseString(grid.GetData(intRow, "DS_SPEEDDIAL_BTN_3_OPT_SEL"));
              break;
            }

          case "DS_SPEEDDIAL_BTN_4_OPT_TIME":
            {
              strSelectMode = SSCommon.TryParseString(grid.GetData(intRow, "DS_SPEEDDIAL_BTN_4_OPT_SEL"));
              break;
            }

          case "DS_SPEEDDIAL_BTN_5_OPT_TIME":
            {
              strSelectMode = SSCommon.TryParseString(grid.GetData(intRow, "DS_SPEEDDIAL_BTN_5_OPT_SEL"));
              break;
            }

          case "DS_SPEEDDIAL_BTN_6_OPT_TIME":
            {
              strSelectMode = SSCommon.TryParseString(grid.GetData(intRow, "DS_SPEEDDIAL_BTN_6_OPT_SEL"));
              break;
            }

          case "DS_SPEEDDIAL_BTN_7_OPT_TIME":
            {
              strSelectMode = SSCommon.TryParseString(grid.GetData(intRow, "DS_SPEEDDIAL_BTN_7_OPT_SEL"));
              break;
            }

          case "DS_SPEEDDIAL_BTN_8_OPT_TIME":
            {
              strSelectMode = SSCommon.TryParseString(grid.GetData(intRow, "DS_SPEEDDIAL_BTN_8_OPT_SEL"));
              break;
            }

          case "DS_SPEEDDIAL_BTN_9_OPT_TIME":
          case "DS_SPEEDDIAL_BTN_10_OPT_TIME":
          case "DS_SPEEDDIAL_BTN_11_OPT_TIME":
          case "DS_SPEEDDIAL_BTN_12_OPT_TIME":
          case "DS_SPEEDDIAL_BTN_13_OPT_TIME":
          case "DS_SPEEDDIAL_BTN_14_OPT_TIME":
          case "DS_SPEEDDIAL_BTN_15_OPT_TIME":
          case "DS_SPEEDDIAL_BTN_16_OPT_TIME":
          case "DS_SPEEDDIAL_BTN_17_OPT_TIME":
          case "DS_SPEEDDIAL_BTN_18_OPT_TIME":
          case "DS_SPEEDDIAL_BTN_19_OPT_TIME":
          case "DS_SPEEDDIAL_BTN_20_OPT_TIME":
          case "DS_SPEEDDIAL_BTN_21_OPT_TIME":
          case "DS_SPEEDDIAL_BTN_22_OPT_TIME":
          case "DS_SPEEDDIAL_BTN_23_OPT_TIME":
          case "DS_SPEEDDIAL_BTN_24_OPT_TIME":
          case "DS_SPEEDDIAL_BTN_25_OPT_TIME":
          case "DS_SPEEDDIAL_BTN_26_OPT_TIME":
          case "DS_SPEEDDIAL_BTN_27_OPT_TIME":
          case "DS_SPEEDDIAL_BTN_28_OPT_TIME":
          case "DS_SPEEDDIAL_BTN_29_OPT_TIME":
          case "DS_SPEEDDIAL_BTN_30_OPT_TIME":
          case "DS_SPEEDDIAL_BTN_31_OPT_TIME":
          case "DS_SPEEDDIAL_BTN_32_OPT_TIME":
          case "DS_SPEEDDIAL_BTN_33_OPT_TIME":
          case "DS_SPEEDDIAL_BTN_34_OPT_TIME":
          case "DS_SPEEDDIAL_BTN_35_OPT_TIME":
          case "DS_SPEEDDIAL_BTN_36_OPT_TIME":
          case "DS_SPEEDDIAL_BTN_37_OPT_TIME":
          case "DS_SPEEDDIAL_BTN_38_OPT_TIME":
          case "DS_SPEEDDIAL_BTN_39_OPT_TIME":
          case "DS_SPEEDDIAL_BTN_40_OPT_TIME":
          case "DS_SPEEDDIAL_BTN_41_OPT_TIME":
          case "DS_SPEEDDIAL_BTN_42_OPT_TIME":
          case "DS_SPEEDDIAL_BTN_43_OPT_TIME":
          case "DS_SPEEDDIAL_BTN_44_OPT_TIME":
          case "DS_SPEEDDIAL_BTN_45_OPT_TIME":
          case "DS_SPEEDDIAL_BTN_46_OPT_TIME":
          case "DS_SPEEDDIAL_BTN_47_OPT_TIME":
          case "DS_SPEEDDIAL_BTN_48_OPT_TIME":
          case "DS_SPEEDDIAL_BTN_49_OPT_TIME":
          case "DS_SPEEDDIAL_BTN_50_OPT_TIME":
            {
              // The button number is taken from the fourth part of the key. For
              // "DS_SPEEDDIAL_BTN_12_OPT_TIME" the parts are DS, SPEEDDIAL, BTN, 12, OPT, TIME,
              // which gives "DS_SPEEDDIAL_BTN_12_OPT_SEL". Renaming the key prefix would shift
              // this index.
              string[] strAry = strKeyName.Split('_');
              string strColSel = "DS_SPEEDDIAL_BTN_"
                                 + strAry[3] + "_OPT_SEL";
              strSelectMode = SSCommon.TryParseString(grid.GetData(intRow, strColSel));
              break;
            }

          default:
            {
              return chkResult;
            }
        }

        switch (strSelectMode ?? "")
        {
          // Mode "1" allows 200 to 2000 inclusive, in steps of 200. For example, 600 passes, while
          // 700 and 2200 fail. The value is parsed by SSCommon.TryParseInt32, so its result for
          // non-numeric text decides the outcome.
          case "1":
            {
              chkNum = SSCommon.TryParseInt32(strValue);
              if ((chkNum < 200) || (2000 < chkNum))
              {
                chkResult = false; // Output time input wrong.
              }
              else if ((chkNum % 200) == 0)
              {
                // Output time input correct.
              }
              else
              {
                chkResult = false; // Output time input wrong.
              }

              break;
            }

          case "2":
            {
              // Mode "2" allows 3 to 600 inclusive. For example, 3 and 600 pass, while 2 and 601
              // fail.
              if ((3 <= SSCommon.TryParseInt32(strValue)) && (SSCommon.TryParseInt32(strValue) <= 600))
              {
                // Output time input correct.
              }
              else
              {
                chkResult = false; // Output time input wrong.
              }

              break;
            }

          // An empty or unknown mode is only logged, and the time is accepted.
          default:
            {
              SSCommon.WriteLog("Error::ErrChkCommon::" + System.Reflection.MethodBase.GetCurrentMethod().Name + "::strSelectMode=[" + strSelectMode + "] Nothing");
              break;
            }
        }       // Selection value is not 1 or 2.
      }
      catch (Exception ex)
      {
        throw;
      }

      return chkResult;
    }

    /// <summary>
    /// Revolvingランプチェック
    /// </summary>
    /// <param name="TDataList"></param>
    /// <param name="strKeyName"></param>
    /// <param name="strValue"></param>
    /// <returns></returns>
    private bool CheckRevolvingLight(TerminalDataList TDataList, string strKeyName, string strValue)
    {
      bool chkResult = true;
      try
      {
        int icount = 0;
        string strInnerKeyName = string.Empty;
        string strInnerValue = string.Empty;

        switch (strKeyName ?? "")
        {
          case "CU_CONTACT_OUTPUT_1_USAGE_VER3":
          case "CU_CONTACT_OUTPUT_2_USAGE_VER3":
          case "CU_CONTACT_OUTPUT_3_USAGE_VER3":
          case "CU_CONTACT_OUTPUT_4_USAGE_VER3":
          case "CU_CONTACT_OUTPUT_5_USAGE_VER3":
          case "CU_CONTACT_OUTPUT_6_USAGE_VER3":
          case "CU_CONTACT_OUTPUT_7_USAGE_VER3":
          case "CU_CONTACT_OUTPUT_8_USAGE_VER3":
          case "CU_CONTACT_OUTPUT_9_USAGE_VER3":
          case "CU_CONTACT_OUTPUT_10_USAGE_VER3":
          case "CU_CONTACT_OUTPUT_11_USAGE_VER3":
          case "CU_CONTACT_OUTPUT_12_USAGE_VER3":
          case "CU_CONTACT_OUTPUT_13_USAGE_VER3":
          case "CU_CONTACT_OUTPUT_14_USAGE_VER3":
          case "CU_CONTACT_OUTPUT_15_USAGE_VER3":
          case "CU_CONTACT_OUTPUT_16_USAGE_VER3":
          case "CU_CONTACT_OUTPUT_17_USAGE_VER3":
          case "CU_CONTACT_OUTPUT_18_USAGE_VER3":
          case "CU_CONTACT_OUTPUT_19_USAGE_VER3":
          case "CU_CONTACT_OUTPUT_20_USAGE_VER3":
            {
              // Only one contact output may use value "5". For the output being edited, the new
              // strValue is counted instead of its stored value, because the stored value may
              // still be the old one.
              if (strValue.Equals("5"))
              {
                // Outputs 1 to 20 match the case labels above. Keys missing from TerminalData are
                // skipped rather than treated as errors.
                for (int i = 0; i <= 19; i++) // Loop over 20 units.
                  {
                  strInnerKeyName = string.Format("CU_CONTACT_OUTPUT_{0}_USAGE_VER3", i + 1);
                  if (strInnerKeyName.Equals(strKeyName))
                  {
                    icount += 1;
                  }
                  else if (TDataList.TerminalData.ContainsKey(strInnerKeyName) && SSCommon.TDataListRead(TDataList, strInnerKeyName).Equals("5"))
                  {
                    icount += 1;
                  }
                }

                // The edited output always adds 1 itself, so any other output already set to "5"
                // makes this fail.
                if (icount > 1)
                {
                  chkResult = false; // There is more than one Revolving light link destination.
                }
              }

              break;
            }

          default:
            {
              // Default processing is not performed.
              break;
            }
        }
      }
      catch (Exception ex)
      {
        throw;
      }

      return chkResult;
    }

    /// <summary>
    /// Scan Monitoring input check
    /// </summary>
    /// <param name="grid"></param>
    /// <param name="intRow"></param>
    /// <param name="strValue"></param>
    /// <returns></returns>
    private bool CheckScanMonitoring(BaseGrid grid, int intRow, string strValue)
    {
      bool chkResult = true;
      try
      {
        bool blnEntry = false;
        string strColKey = string.Empty;
        string strKeyName1 = string.Empty;
        string strKeyName2 = string.Empty;
        // Columns strictly between DS_MAX_MONITOR_TIME and DS_SCAN_MONITORING_CHG_SINK are
        // scanned. Both columns must exist, and the scan entries must sit between them in column
        // order, or entries are missed.
        _ = string.Empty;
        int intSCol = grid.Cols["DS_MAX_MONITOR_TIME"].Index + 1; // Next to DS_MAX_MONITOR_TIME
        int intECol = grid.Cols["DS_SCAN_MONITORING_CHG_SINK"].Index; // Front of the tail.
        for (int i = intSCol, loopTo = intECol - 1; i <= loopTo; i++)
        {
          strColKey = grid.Cols[i].Name;
          // The column name is reduced to its shared key by SSCommon.ExtractionSameKey, so
          // numbered copies of the TYPE, TNO and CAMERA columns all match the cases below.
          strKeyName1 = SSCommon.ExtractionSameKey(strColKey, ref strKeyName2);
          switch (strKeyName1)
          {
            case "DS_SCAN_MONITORING_TYPE":
            case "DS_SCAN_MONITORING_TNO":
            case "DS_SCAN_MONITORING_CAMERA":
              {
                if (!string.IsNullOrEmpty(SSCommon.TryParseString(grid.GetData(intRow, strColKey))))
                {
                  blnEntry = true; // Scan has been entered on Monitoring.
                }

                break;
              }

            default:
              {
                break;
              }
          }
        }

        // This fails only when at least one scan entry has content and the checked value is empty.
        // A row with no entries always passes.
        if (blnEntry && string.IsNullOrEmpty(strValue))
        {
          chkResult = false; // Failed to enter Scan on Monitoring.
        }
      }
      catch (Exception ex)
      {
        throw;
      }

      return chkResult;
    }



    /// <summary>
    /// RTP port range check.
    /// </summary>
    /// <param name="grid"></param>
    /// <param name="intRow"></param>
    /// <param name="strColKey"></param>
    /// <param name="strValue"></param>
    /// <param name="strMsg"></param>
    /// <returns>False: Abnormal input / True: Normal input Value</returns>
    private bool CheckRTPPort(BaseGrid grid, int intRow, string strColKey,
      string strValue, ref string strMsg)
    {
      bool chkResult = true;
      int intCheckRet = 0;
      string strRTPPort = string.Empty;
      // Each end-port column expects its start port in the column directly to its left. The error
      // colour is put on that start-port cell, not on the end-port cell. Moving columns breaks
      // this pairing.
      switch (strColKey)
      {
        case "NE_VIDEO_RTP_END_PORT_1":
          {
            strRTPPort = SSCommon.TryParseString(grid.GetData(intRow, grid.Cols[strColKey].Index - 1));
            // The third argument differs per port pair and is passed through unchanged; its
            // meaning is set by CheckRtpPortNumber. A result of 0 means valid, -3 selects the note
            // for that pair, and any other nonzero code selects the general update warning.
            intCheckRet = CheckRtpPortNumber(strRTPPort, strValue, 90);
            if (intCheckRet == 0)
            {
            }
            else if (intCheckRet == -3)
            {
              grid.GetCellRange(intRow, grid.Cols[strColKey].Index - 1).StyleNew.BackColor
                  = SSConst.m_ColorErr;
              chkResult = false;
              // strMsg is set only when it is empty, so the first failing check in a pass keeps
              // its message. Later failures still colour their cells and return false.
              if (string.IsNullOrEmpty(strMsg))
              {
                strMsg = SSConstLanguage.LanguageData.NeLblVideoRtp1Notes;
              }
            }
            else
            {
              grid.GetCellRange(intRow, grid.Cols[strColKey].Index - 1).StyleNew.BackColor
                  = SSConst.m_ColorErr;
              chkResult = false;
              if (string.IsNullOrEmpty(strMsg))
              {
                strMsg = MessageCommon.MsgWarListUpdate;
              }
            }

            break;
          }


        case "NE_VIDEO_RTP_END_PORT_ONVIF":
          {
            strRTPPort = SSCommon.TryParseString(grid.GetData(intRow, grid.Cols[strColKey].Index - 1));
            intCheckRet = CheckRtpPortNumber(strRTPPort, strValue, 10);
            if (intCheckRet == 0)
            {
            }
            else if (intCheckRet == -3)
            {
              grid.GetCellRange(intRow, grid.Cols[strColKey].Index - 1).StyleNew.BackColor
                  = SSConst.m_ColorErr;
              chkResult = false;
              if (string.IsNullOrEmpty(strMsg))
              {
                strMsg = SSConstLanguage.LanguageData.NeLblVideoRtp2Notes;
              }
            }
            else
            {
              grid.GetCellRange(intRow, grid.Cols[strColKey].Index - 1).StyleNew.BackColor
                  = SSConst.m_ColorErr;
              chkResult = false;
              if (string.IsNullOrEmpty(strMsg))
              {
                strMsg = MessageCommon.MsgWarListUpdate;
              }
            }

            break;
          }


        case "NE_VIDEO_RTP_END_PORT_2":
          {
            strRTPPort = SSCommon.TryParseString(grid.GetData(intRow, grid.Cols[strColKey].Index - 1));
            intCheckRet = CheckRtpPortNumber(strRTPPort, strValue, 10);
            if (intCheckRet == 0)
            {
            }
            else if (intCheckRet == -3)
            {
              grid.GetCellRange(intRow, grid.Cols[strColKey].Index - 1).StyleNew.BackColor
                  = SSConst.m_ColorErr;
              chkResult = false;
              if (string.IsNullOrEmpty(strMsg))
              {
                strMsg = SSConstLanguage.LanguageData.NeLblVideoRtpOnvifNotes;
              }
            }
            else
            {
              grid.GetCellRange(intRow, grid.Cols[strColKey].Index - 1).StyleNew.BackColor
                  = SSConst.m_ColorErr;
              chkResult = false;
              if (string.IsNullOrEmpty(strMsg))
              {
                strMsg = MessageCommon.MsgWarListUpdate;
              }
            }

            break;
          }


        case "NE_AUDIO_RTP_END_PORT_1":
          {
            strRTPPort = SSCommon.TryParseString(grid.GetData(intRow, grid.Cols[strColKey].Index - 1));
            intCheckRet = CheckRtpPortNumber(strRTPPort, strValue, 210);
            if (intCheckRet == 0)
            {
            }
            else if (intCheckRet == -3)
            {
              grid.GetCellRange(intRow, grid.Cols[strColKey].Index - 1).StyleNew.BackColor
                  = SSConst.m_ColorErr;
              chkResult = false;
              if (string.IsNullOrEmpty(strMsg))
              {
                strMsg = SSConstLanguage.LanguageData.NeLblVoiceRtp1Notes;
              }
            }
            else
            {
              grid.GetCellRange(intRow, grid.Cols[strColKey].Index - 1).StyleNew.BackColor
                  = SSConst.m_ColorErr;
              chkResult = false;
              if (string.IsNullOrEmpty(strMsg))
              {
                strMsg = MessageCommon.MsgWarListUpdate;
              }
            }

            break;
          }


        case "NE_AUDIO_RTP_END_PORT_ONVIF":
          {
            strRTPPort = SSCommon.TryParseString(grid.GetData(intRow, grid.Cols[strColKey].Index - 1));
            intCheckRet = CheckRtpPortNumber(strRTPPort, strValue, 10);
            if (intCheckRet == 0)
            {
            }
            else if (intCheckRet == -3)
            {
              grid.GetCellRange(intRow, grid.Cols[strColKey].Index - 1).StyleNew.BackColor
                  = SSConst.m_ColorErr;
              chkResult = false;
              if (string.IsNullOrEmpty(strMsg))
              {
                strMsg = SSConstLanguage.LanguageData.NeLblVoiceRtp2Notes;
              }
            }
            else
            {
              grid.GetCellRange(intRow, grid.Cols[strColKey].Index - 1).StyleNew.BackColor
                  = SSConst.m_ColorErr;
              chkResult = false;
              if (string.IsNullOrEmpty(strMsg))
              {
                strMsg = MessageCommon.MsgWarListUpdate;
              }
            }

            break;
          }


        case "NE_AUDIO_RTP_END_PORT_2":
          {
            strRTPPort = SSCommon.TryParseString(grid.GetData(intRow, grid.Cols[strColKey].Index - 1));
            intCheckRet = CheckRtpPortNumber(strRTPPort, strValue, 10);
            if (intCheckRet == 0)
            {
            }
            else if (intCheckRet == -3)
            {
              grid.GetCellRange(intRow, grid.Cols[strColKey].Index - 1).StyleNew.BackColor
                  = SSConst.m_ColorErr;
              chkResult = false;
              if (string.IsNullOrEmpty(strMsg))
              {
                strMsg = SSConstLanguage.LanguageData.NeLblVoiceRtp5Notes;
              }
            }
            else
            {
              grid.GetCellRange(intRow, grid.Cols[strColKey].Index - 1).StyleNew.BackColor
                  = SSConst.m_ColorErr;
              chkResult = false;
              if (string.IsNullOrEmpty(strMsg))
              {
                strMsg = MessageCommon.MsgWarListUpdate;
              }
            }

            break;
          }

        default:
          {
            // Columns that are not RTP end ports pass without any check, and the grid is not
            // touched.
            return chkResult;
          }
      }

      return chkResult;
    }
    #endregion

        /// <summary>
        /// 接点出力値チェック
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="intRow"></param>
        /// <param name="strKeyName"></param>
        /// <param name="strValue"></param>
        /// <param name="strReleaseType"></param>
        /// <param name="strMsg"></param>
        /// <returns></returns>
        private bool CheckContactOutput(BaseGrid grid, int intRow, string strKeyName, string strValue, string strReleaseType, ref string strMsg)
        {
            bool blnRetResult = true;
            try
            {
                // Keys not listed in either case group pass unchecked and return true.
                switch (strKeyName)
                {
                    case "CU_CONTACT_OUTPUT_1_SIF_EVENT_NODE_NO":
                    case "CU_CONTACT_OUTPUT_2_SIF_EVENT_NODE_NO":
                    case "CU_CONTACT_OUTPUT_3_SIF_EVENT_NODE_NO":
                    case "CU_CONTACT_OUTPUT_4_SIF_EVENT_NODE_NO":
                    case "CU_CONTACT_OUTPUT_5_SIF_EVENT_NODE_NO":
                    case "CU_CONTACT_OUTPUT_6_SIF_EVENT_NODE_NO":
                    case "CU_CONTACT_OUTPUT_7_SIF_EVENT_NODE_NO":
                    case "CU_CONTACT_OUTPUT_8_SIF_EVENT_NODE_NO":
                    case "CU_CONTACT_OUTPUT_9_SIF_EVENT_NODE_NO":
                    case "CU_CONTACT_OUTPUT_10_SIF_EVENT_NODE_NO":
                        // 入力されてなければチェックなし
                        if (!string.IsNullOrEmpty(strValue))
                        {
                            // 端末一覧の存在チェック
                            if (MainDataList.TerminalBaseList.ContainsKey(strValue))
                            {
                                // SIF連動端末チェック
                                if (!CanSifEventNodeTerm((IxgConsts.EDeviceKbn)TryParseInt32(MainDataList.TerminalBaseList[strValue].TerminalData["BI_DEVICE_TYPE"])))
                                {
                                    blnRetResult = false;
                                    // Only the first message is kept. A message already set by an
                                    // earlier check takes precedence over this one.
                                    if (string.IsNullOrEmpty(strMsg))
                                    {
                                        strMsg = MsgWarTermNotSupportType;
                                    }
                                }
                            }
                            else
                            {
                                // M_TERM(IP端末)に存在する場合はリソース変更警告
                                if (MainDataList.IPTerminalList.ContainsKey(strValue))
                                {
                                    blnRetResult = false;
                                    if (string.IsNullOrEmpty(strMsg))
                                    {
                                        strMsg = MsgWarTermNotEntryIP;
                                    }
                                }
                                else
                                {
                                    blnRetResult = false;
                                    if (string.IsNullOrEmpty(strMsg))
                                    {
                                        strMsg = MsgWarTermNotExistTerm;
                                    }
                                }
                            }
                        }
                        break;
                    // ６）出力種別毎の値チェック
                    case "CU_CONTACT_OUTPUT_1_OUTPUT_TIME":
                    case "CU_CONTACT_OUTPUT_2_OUTPUT_TIME":
                    case "CU_CONTACT_OUTPUT_3_OUTPUT_TIME":
                    case "CU_CONTACT_OUTPUT_4_OUTPUT_TIME":
                    case "CU_CONTACT_OUTPUT_5_OUTPUT_TIME":
                    case "CU_CONTACT_OUTPUT_6_OUTPUT_TIME":
                    case "CU_CONTACT_OUTPUT_7_OUTPUT_TIME":
                    case "CU_CONTACT_OUTPUT_8_OUTPUT_TIME":
                    case "CU_CONTACT_OUTPUT_9_OUTPUT_TIME":
                    case "CU_CONTACT_OUTPUT_10_OUTPUT_TIME":
                    case "CU_CONTACT_OUTPUT_11_OUTPUT_TIME":
                    case "CU_CONTACT_OUTPUT_12_OUTPUT_TIME":
                    case "CU_CONTACT_OUTPUT_13_OUTPUT_TIME":
                    case "CU_CONTACT_OUTPUT_14_OUTPUT_TIME":
                    case "CU_CONTACT_OUTPUT_15_OUTPUT_TIME":
                    case "CU_CONTACT_OUTPUT_16_OUTPUT_TIME":
                    case "CU_CONTACT_OUTPUT_17_OUTPUT_TIME":
                    case "CU_CONTACT_OUTPUT_18_OUTPUT_TIME":
                    case "CU_CONTACT_OUTPUT_19_OUTPUT_TIME":
                    case "CU_CONTACT_OUTPUT_20_OUTPUT_TIME":
                        // A value that does not parse ends up in the tests below with whatever
                        // TryParseInt32 yields, so it is range-checked like a number.
                        int intTime = TryParseInt32(strValue);
                        string strType = TryParseString(grid.GetData(intRow, strKeyName + "_SEL"));
                        // The output type is read from the sibling "_SEL" column of the same row.
                        // "1" is intermittent mode and "2" is interval mode. Any other type leaves
                        // the time unchecked and the result true.
                        if (strType.Equals("1")) // 00：断続
                        {
                            // 200未満または2000を超えた場合エラー
                            if ((intTime < 200) || (2000 < intTime))
                            {
                                blnRetResult = false;
                            }

                            // 入力値が200単位でない場合エラー
                            if ((intTime % 200) != 0)
                            {
                                blnRetResult = false;
                            }
                        }
                        else if (strType.Equals("2")) // 01：インターバル
                        {
                            // IX 3未満または300を超えた場合エラー
                            if (strReleaseType == "IX")
                            {
                                // For interval mode the value is in seconds and is scaled by 1000
                                // before the range test, so IX accepts 3 to 300 seconds (3000 to
                                // 300000). For example, 5 passes and 301 fails. A very large input
                                // can overflow the multiplication.
                                if (((intTime * 1000) < 3000) || (300000 < (intTime * 1000)))
                                {
                                    blnRetResult = false;
                                }
                            }
                            // その他 3未満または600を超えた場合エラー
                            else
                            {
                                // Outside IX the upper bound is 600 seconds (600000). For example,
                                // 600 passes and 601 fails.
                                if (((intTime * 1000) < 3000) || (600000 < (intTime * 1000)))
                                {
                                        blnRetResult = false;
                                }
                            }
                        }
                        break;
                }
            }
            catch (Exception)
            {
                throw;
            }

            return blnRetResult;
        }

        /// <summary>
        /// 端末番号桁数チェック
        /// </summary>
        /// <param name="tstrKeyName">項目名</param>
        /// <param name="tstrValue">値</param>
        /// <param name="TBDataList">端末一覧情報</param>
        /// <returns></returns>
        private bool CheckMVTermNoDigit(TerminalBaseDataList TBDataList, string tstrKeyName, string tstrValue)
        {
            bool blnRetResult = true;

            try
            {
                switch (tstrKeyName)
                {
                    case "DS_SPEEDDIAL_BTN_1_TNO":
                    case "DS_SPEEDDIAL_BTN_2_TNO":
                    case "DS_SPEEDDIAL_BTN_3_TNO":
                    case "DS_SPEEDDIAL_BTN_4_TNO":
                    case "DS_SPEEDDIAL_BTN_5_TNO":
                    case "DS_SPEEDDIAL_BTN_6_TNO":
                    case "DS_SPEEDDIAL_BTN_7_TNO":
                    case "DS_SPEEDDIAL_BTN_8_TNO":
                    case "DS_SPEEDDIAL_BTN_9_TNO":
                    case "DS_SPEEDDIAL_BTN_10_TNO":
                    case "DS_SPEEDDIAL_BTN_11_TNO":
                    case "DS_SPEEDDIAL_BTN_12_TNO":
                    case "DS_SPEEDDIAL_BTN_13_TNO":
                    case "DS_SPEEDDIAL_BTN_14_TNO":
                    case "DS_SPEEDDIAL_BTN_15_TNO":
                    case "DS_SPEEDDIAL_BTN_16_TNO":
                    case "DS_SPEEDDIAL_BTN_17_TNO":
                    case "DS_SPEEDDIAL_BTN_18_TNO":
                    case "DS_SPEEDDIAL_BTN_19_TNO":
                    case "DS_SPEEDDIAL_BTN_20_TNO":
                    case "DS_SPEEDDIAL_BTN_21_TNO":
                    case "DS_SPEEDDIAL_BTN_22_TNO":
                    case "DS_SPEEDDIAL_BTN_23_TNO":
                    case "DS_SPEEDDIAL_BTN_24_TNO":
                    case "DS_SPEEDDIAL_BTN_25_TNO":
                    case "DS_SPEEDDIAL_BTN_26_TNO":
                    case "DS_SPEEDDIAL_BTN_27_TNO":
                    case "DS_SPEEDDIAL_BTN_28_TNO":
                    case "DS_SPEEDDIAL_BTN_29_TNO":
                    case "DS_SPEEDDIAL_BTN_30_TNO":
                    case "DS_SPEEDDIAL_BTN_31_TNO":
                    case "DS_SPEEDDIAL_BTN_32_TNO":
                    case "DS_SPEEDDIAL_BTN_33_TNO":
                    case "DS_SPEEDDIAL_BTN_34_TNO":
                    case "DS_SPEEDDIAL_BTN_35_TNO":
                    case "DS_SPEEDDIAL_BTN_36_TNO":
                    case "DS_SPEEDDIAL_BTN_37_TNO":
                    case "DS_SPEEDDIAL_BTN_38_TNO":
                    case "DS_SPEEDDIAL_BTN_39_TNO":
                    case "DS_SPEEDDIAL_BTN_40_TNO":
                    case "DS_SPEEDDIAL_BTN_41_TNO":
                    case "DS_SPEEDDIAL_BTN_42_TNO":
                    case "DS_SPEEDDIAL_BTN_43_TNO":
                    case "DS_SPEEDDIAL_BTN_44_TNO":
                    case "DS_SPEEDDIAL_BTN_45_TNO":
                    case "DS_SPEEDDIAL_BTN_46_TNO":
                    case "DS_SPEEDDIAL_BTN_47_TNO":
                    case "DS_SPEEDDIAL_BTN_48_TNO":
                    case "DS_SPEEDDIAL_BTN_49_TNO":
                    case "DS_SPEEDDIAL_BTN_50_TNO":
                        // The device type comes from the terminal being edited, not from the
                        // dialled number. DeviceTypes must contain that type, or the lookup
                        // throws.
                        string tstrDeviceType = TBDataList.TerminalData["BI_DEVICE_TYPE"];
                        // 長桁の端末番号に対応しない端末のみ
                        if (!IsLongTermNoSupport(MainDataList.DeviceTypes[tstrDeviceType].KeyName))
                        {
                            // Only terminals without long-number support are limited to 5
                            // characters. For example, "12345" passes and "123456" fails.
                            if (tstrValue.Length > 5)
                            {
                                blnRetResult = false;
                            }
                        }
                        break;
                }
            }
            catch (Exception)
            {
                throw;
            }

            return blnRetResult;
        }

        /// <summary>
        /// 認証キー重複しない
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="TBDataList"></param>
        /// <param name="TDataList"></param>
        /// <param name="intRow"></param>
        /// <param name="tstrKeyName"></param>
        /// <param name="tstrValue"></param>
        /// <returns></returns>
        private bool CheckDuplicationAuthenticationKeys(BaseGrid grid, TerminalBaseDataList TBDataList, TerminalDataList TDataList, int intRow, string tstrKeyName, string tstrValue)
        {
            bool blnRetResult = true;

            try
            {
                switch (tstrKeyName)
                {
                    case "CU_CONTACT_OUTPUT_1_UNLOCK_KEY":
                    case "CU_CONTACT_OUTPUT_2_UNLOCK_KEY":
                        // The duplicate test applies only when the release type is "NewIX". Other
                        // releases always pass.
                        if ("NewIX" == ChkReleaseType(TBDataList))
                        {
                            string strKeyName = string.Empty;
                            string strConUsage = string.Empty;
                            string strConUsageNew = string.Empty;
                            // Each key is compared with its partner output. The usage for the
                            // edited output comes from the grid row and the partner's usage comes
                            // from the stored list, so an unsaved grid change is taken into
                            // account for the edited side only.
                            if ("CU_CONTACT_OUTPUT_1_UNLOCK_KEY" == tstrKeyName)
                            {
                                strKeyName = "CU_CONTACT_OUTPUT_2_UNLOCK_KEY";
                                strConUsage = TryParseString(grid.GetData(intRow, "CU_CONTACT_OUTPUT_1_USAGE_VER3"));
                                strConUsageNew = TDataListRead(TDataList, "CU_CONTACT_OUTPUT_2_USAGE_VER3");
                            }
                            else
                            {
                                strKeyName = "CU_CONTACT_OUTPUT_1_UNLOCK_KEY";
                                strConUsage = TDataListRead(TDataList, "CU_CONTACT_OUTPUT_1_USAGE_VER3");
                                strConUsageNew = TryParseString(grid.GetData(intRow, "CU_CONTACT_OUTPUT_2_USAGE_VER3"));
                            }

                            // 用途がライトの場合のみチェック
                            if ("4" == strConUsage && "4" == strConUsageNew)
                            {
                                string strConOutKeyData = TDataListRead(TDataList, strKeyName);
                                // Two empty keys do not count as a duplicate.
                                if (tstrValue == strConOutKeyData && tstrValue != "")
                                {
                                    blnRetResult = false;
                                }
                            }
                        }
                        break;
                }
            }
            catch (Exception)
            {
                throw;
            }

            return blnRetResult;
        }

        /// <summary>
        /// IPv4アドレス1オクテット目チェック
        /// 1～223
        /// </summary>
        /// <param name="tstrKeyName"></param>
        /// <param name="tstrValue"></param>
        /// <returns></returns>
        public bool CheckIPv4AddrOctCheck(string tstrKeyName, string tstrValue)
        {
            // The method starts as a failure and only an explicit pass sets it true. A malformed
            // value is rejected before the first octet is read.
            bool blnRetResult = false; // デフォルト値:NG
            try
            {
                // 値をオクテットに分割
                List<string> aryOctIP = null;
                IsSubStringIPv4(tstrValue, out aryOctIP);

                if (CheckArrayOctetData(aryOctIP) && IsTryParseIPv4(tstrValue) == true)
                {
                    // 1オクテット目
                    int iOctet = TryParseInt32(GetArrayItem(aryOctIP, 0, false));
                    aryOctIP = null;

                    // チェック
                    if (iOctet > 0 && iOctet < 224 && !SSConst.aryErrorIPv4.Contains(tstrValue))
                    {
                        blnRetResult = true; //OK
                    }
                    else
                    {
                        WriteLog("Error::ErrChkCommon::" + MethodBase.GetCurrentMethod().Name + "::tstrKeyName:tstrValue=[" + tstrKeyName + ":" + tstrValue + "] iOctet=[" + iOctet + "] MAX_RANGE_IPV4[" + 224 + "] Over");
                        return blnRetResult;
                    }
                }
                else
                {
                    WriteLog("Error::ErrChkCommon::" + MethodBase.GetCurrentMethod().Name + "::tstrKeyName:tstrValue=[" + tstrKeyName + ":" + tstrValue + "] Invalid IPv4 address format");
                    return blnRetResult;
                }
            }
            catch (Exception)
            {
                throw;
            }

            return blnRetResult;
        }

        /// <summary>
        /// 値をパスワード保護表示用の値に変換
        /// </summary>
        /// <param name="keyName"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string _ValueToSecretValue(string keyName, string value)
        {
            // A key without an input-style entry is shown unmasked.
            if (MainDataList.InputStyle.ContainsKey(keyName))
            {
                return _ValueToSecretValue(MainDataList.InputStyle[keyName], value);
            }
            else
            {
                return value;
            }
        }

        /// <summary>
        /// 値をパスワード保護表示用の値に変換
        /// </summary>
        /// <param name="inputStyle"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string _ValueToSecretValue(InputStyleList inputStyle, string value)
        {
            // Password and personal-info fields are shown as a fixed "***", so the display does
            // not reveal the length of the value.
            if (inputStyle.IsPassword || inputStyle.IsPersonalInfo)
            {
                return "***";
            }
            else
            {
                return value;
            }
        }

        /// <summary>
        /// 入力チェック
        /// </summary>
        /// <param name="keyName">キー項目名</param>
        /// <param name="value">値</param>
        /// <param name="fieldName">項目名</param>
        /// <param name="language"></param>
        /// <returns>エラーメッセージ（エラーなしの場合はnull）</returns>
        public string CheckInputItem(string keyName, string value, string fieldName, ELanguage? language = null)
        {
            if (IsInputItem(keyName, value, false, language))
            {
                if (keyName == GCM_NEWSYS_CONSTRUCTOR_COMPANY)
                {
                    // The company field is split on Environment.NewLine only, so a lone "\n" does
                    // not start a new line here. For example, five lines fail, and four lines each
                    // within the 64 limit pass.
                    var lines = value.Split(new[] { Environment.NewLine }, StringSplitOptions.None);
                    if (lines.Length > 4)
                    {
                        return MsgComWarNewlineMax
                            .Replace("[strReplace1]", fieldName)
                            .Replace("[strReplace2]", 4.ToString());
                    }
                    if (lines.Any(x => !IsRestriction(x, 64)))
                    {
                        return MsgWarAppSettingLenOverComp;
                    }
                }
                return null;
            }
            else
            {
                // A general input failure takes precedence over the company line checks, which run
                // only after IsInputItem has passed.
                return string.Format(SSConstLanguage.LanguageData.Get(MSG_COM_ERR_INPUT), fieldName);
            }
        }

        /// <summary>
        /// システム名称チェック
        /// </summary>
        /// <param name="fieldName">項目名</param>
        /// <param name="value">入力値</param>
        /// <returns></returns>
        public static string CheckThingName(string fieldName, string value)
        {
            var errChk = new ErrChkCommon();

            // A null value throws on Trim. A value made only of whitespace counts as no input.
            if (string.IsNullOrEmpty(value.Trim()))
            {
                return MsgWarAppSettingNoInputSysName;
            }
            string unjustMessage = errChk.IsUnjustString(value);
            if (unjustMessage != string.Empty)
            {
                return unjustMessage;
            }
            // The length limit comes from the GCM_NEWSYS_THING input style, which must exist or
            // the lookup throws.
            if (!errChk.IsRestriction(value, MainDataList.InputStyle["GCM_NEWSYS_THING"].MaxLength))
            {
                return MsgWarAppSettingLenOverSysName;
            }
            if (value.IndexOfAny(g_FraudStrings) > -1)
            {
                return MsgComWarInputErr.Replace("[ReplaceString]", fieldName);
            }
            // A name that begins or ends with a dot is rejected separately from the
            // fraud-character test.
            if (value.StartsWith(".") || value.EndsWith("."))
            {
                return MsgErrNewSysNameNoGood;
            }

            return null;
        }

        /// <summary>
        /// 入力同値チェック
        /// </summary>
        /// <param name="value">入力値</param>
        /// <returns></returns>
        public static string DupCheckThingName(string value)
        {
            // When the SystemData folder does not exist, no duplicate can be detected. This is
            // logged and treated as no duplicate.
            string path = g_ProgramDataPath + "\\SystemData";
            if (!System.IO.Directory.Exists(path))
            {
                AppCommon.Logger.Error(path + " NOT FOUND");
                return null;
            }
            // The trimmed name is used as a folder name, so a duplicate is any existing system
            // folder with that name. Whether the match ignores case depends on the file system.
            if (System.IO.Directory.Exists(System.IO.Path.Combine(path, value.Trim())))
            {
                return MsgErrNewSysOverlap;
            }

            return null;
        }

        /// <summary>
        /// メールアドレスのエラーチェック
        /// </summary>
        public static bool IsValidMailAddress(string address)
        {
            if (string.IsNullOrEmpty(address))
                return false;
            try
            {
                // MailAddressのインスタンスを生成した時点で検証される
                var mail = new MailAddress(address);
            }
            catch (FormatException)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 上限登録件数チェックを行う
        /// </summary>
        /// <param name="sqlConn">sqlConn</param>
        /// <param name="dispTermCount">dispTermCount</param>
        /// <param name="excludeDeviceKbn">上限件数カウントから除外する端末区分</param>
        public static string UpperLimitCheckTermCount(SQLiteConnection sqlConn, int dispTermCount, EDeviceKbn[] excludeDeviceKbn)
        {
            // Terminals of the excluded kinds are left out of the stored count, which is then
            // added to the number on screen. For example, 9990 stored plus 10 shown gives 10000,
            // which is over the 9999 limit.
            int iTotalCap = NorveviaDbEntityLight.SelectFetchToNewInstances<M_TERM>(sqlConn, "TERM_KBN NOT IN (" + string.Join(",",excludeDeviceKbn.Cast<int>()) + ")").Count();
            if ((dispTermCount + iTotalCap) > 9999)
            {
                return SSConstLanguage.LanguageData.Get(MSG_ERR_TERM_CNT_OVER);
            }
            return null;
        }

        /// <summary>
        /// 上限登録件数チェックを行う(モバイル)
        /// </summary>
        /// <param name="dispTermCount">dispTermCount</param>
        public static string UpperLimitCheckMobileTermCount(int dispTermCount)
        {
            // 登録上限件数9999件を超えた場合エラー
            if ((dispTermCount) > 9999)
            {
                return SSConstLanguage.LanguageData.Get(MSG_ERR_TERM_CNT_OVER);
            }
            return null;
        }

        /// <summary>
        /// システムIDチェック
        /// </summary>
        /// <param name="value">入力値</param>
        /// <returns></returns>
        public static string CheckSystemId(string value)
        {
            // The admin value is matched exactly, while the root value is matched after
            // lower-casing the input. So "ROOT" is rejected but "ADMIN" is not. A null value
            // throws on ToLower.
            if (NOT_ALLOWED_SYSTEM_ID_ADMIN.Equals(value) ||
                NOT_ALLOWED_SYSTEM_ID_ROOT.Equals(value.ToLower()))
            {
                return MsgErrNewSysSystemIDNoGood;
            }
            return null;
        }

        /// <summary>
        /// ユーザIDチェック
        /// NOT_ALLOWED_SYSTEM_ID_XXXXXでないことを確認する。
        /// </summary>
        /// <param name="value">入力値</param>
        /// <returns>チェックOKならtrue、そうでないならfalse。</returns>
        public static bool CheckUserId(string value)
        {
            return (NOT_ALLOWED_SYSTEM_ID_ADMIN.Equals(value) || NOT_ALLOWED_SYSTEM_ID_ROOT.Equals(value.ToLower())) == false;
        }

        /// <summary>
        /// システムパスワードチェック
        /// </summary>
        /// <param name="value">入力値</param>
        /// <returns></returns>
        public static string CheckSystemPass(string value)
        {
            var errChk = new ErrChkCommon();
            // Only an exact match to the admin value is rejected.
            if (NOT_ALLOWED_SYSTEM_ID_ADMIN.Equals(value))
            {
                return MsgErrNewSysSystemPassNoGood;
            }
            return null;
        }

        /// <summary>
        /// ユーザパスワードチェック
        /// NOT_ALLOWED_SYSTEM_ID_ADMINで無いことを確認する。
        /// </summary>
        /// <param name="value">入力値</param>
        /// <returns>チェックOKならtrue、そうでないならfalse。</returns>
        public static bool CheckUserPass(string value)
        {
            var errChk = new ErrChkCommon();
            return (NOT_ALLOWED_SYSTEM_ID_ADMIN.Equals(value)) == false;
        }

        /// <summary>
        /// 制御文字の混入チェック
        /// </summary>
        /// <param name="value"></param>
        private static bool IsIncludeControlChar(string value)
        {
            for (int i = 0; i < value.Length; i++)
            {
                if (char.IsControl(value, i))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// RTSPのIDをチェックする
        /// </summary>
        /// <param name="rtspId"></param>
        /// <param name="onvifId"></param>
        /// <returns></returns>
        public static bool RtspIdCheck(string rtspId, string onvifId)
        {
            return _RtspIdPasswordCheck(rtspId, onvifId);
        }

        /// <summary>
        /// RTSPのPasswordをチェックする
        /// </summary>
        /// <param name="rtspPassword"></param>
        /// <param name="onvifPassword"></param>
        /// <returns></returns>
        public static bool RtspPasswordCheck(string rtspPassword, string onvifPassword)
        {
            return _RtspIdPasswordCheck(rtspPassword, onvifPassword);
        }

        /// <summary>
        /// RTSPのIDやPasswordをチェックする
        /// </summary>
        /// <param name="rtsp"></param>
        /// <param name="onvif"></param>
        /// <returns></returns>
        private static bool _RtspIdPasswordCheck(string rtsp, string onvif)
        {
            // An RTSP value is required only when the ONVIF value is set. When both are empty, the
            // check passes.
            if (!string.IsNullOrEmpty(onvif) && string.IsNullOrEmpty(rtsp))
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// 変更された項目をリストで保持する
        /// </summary>
        private List<ChangeCellData> m_ChangeCellData = new List<ChangeCellData>();

        /// <summary>
        /// 行とグリッドの範囲を表すクラス
        /// </summary>
        public class ChangeCellData
        {
            /// <summary>
            /// 行
            /// </summary>
            public int Row { get; set; } = 0;
            /// <summary>
            /// キー名称
            /// </summary>
            public string KeyName { get; set; } = null;
            /// <summary>
            /// グリッドの範囲
            /// </summary>
            public C1.Win.C1FlexGrid.CellRange CellData { get; set; } = null;
        }
    }
}
