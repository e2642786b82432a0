using DravoDex.Net;
using DravoDex.Net.System.Data.Common;
using QuaviLin;
using QuaviLin.Entities.Setting;
using QuaviLin.IxgConsts;
using NLog;
using SupportTool.ConfigFiles;
using SupportTool.Controls;
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;
using System.Net.Mail;
using System.Reflection;
using System.Windows.Forms;
using static DravoDex.Net.Application.AppCommon;
using static QuaviLin.Commons.Device;
using static SupportTool.Commons.InputCheckCommon;
using static SupportTool.Commons.MessageCommon;
using static SupportTool.Commons.SSCommon;
using static SupportTool.Commons.SSConst;

namespace SupportTool.Commons
{
    /// <summary>
    /// エラーチェック共通クラス
    /// </summary>
    public partial class ErrChkCommon
    {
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
                Logger.Error(path + " NOT FOUND");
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
