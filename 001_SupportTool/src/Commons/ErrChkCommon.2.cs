using DravoDex.Net.Application;
using QuaviLin;
using System;
using System.Globalization;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using SupportTool.ConfigFiles;
using SupportTool.Sql;


namespace SupportTool.Commons
{
    public partial class ErrChkCommon
    {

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
    }
}
