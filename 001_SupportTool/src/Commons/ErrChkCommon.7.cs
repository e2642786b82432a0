using C1.Win.C1FlexGrid;
using C1.Win.C1Input;
using SupportTool.ConfigFiles;
using SupportTool.Controls;
using System;
using System.Collections.Generic;

namespace SupportTool.Commons
{
  public partial class ErrChkCommon
  {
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


  }
}
