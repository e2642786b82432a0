using C1.Win.C1FlexGrid;
using DravoDex.Net.System.Net;
using SupportTool.Controls;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;

namespace SupportTool.Commons
{
	/// <summary>
	/// エラーチェック用 共通クラス
	/// </summary>
	public class ErrChkCommon
	{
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

	}
}
