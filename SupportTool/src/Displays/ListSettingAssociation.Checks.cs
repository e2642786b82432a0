/*
 * Builds and refreshes two FlexGrid tables on the batch association settings screen, and checks
 * admin input and device replies. ClearGridData opens a SQLite connection and reads terminal
 * numbers from SettingAssociationList.txt. It fills gdSettingList from database rows whose
 * terminal kind allows association, joined with MainDataList.TerminalBaseList, then rebuilds
 * gdAssociationList and m_aryListMac from the association list read into m_DicAssFile.
 * ReloadGridData recolours and reselects rows of gdSettingList and gdTerList from what the grids
 * already hold. CheckTerminalThread and CheckNetworkSet poll TerminalSearchRecieve for a reply
 * from m_strTargetMac, copy its fields into shared members, and end the wait through
 * SSCommon.g_TerminalCount or NetworkCommon.m_TimeOut.
 */
using C1.Win.C1FlexGrid;
using SupportTool.Commons;
using SupportTool.Ixg.ConfigFiles;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace SupportTool.Displays
{
	/// <summary>
	/// プログラム名称　：一括登録設定画面クラス
	/// プログラム概要　：一括登録設定を行う
	/// </summary>
	public partial class ListSettingAssociation : SupportTool.Forms.ChildDisplay
	{
		/// <summary>
		/// 端末リスト表示
		/// </summary>
		void ClearGridData()
		{
			// Declared outside the try so the finally block can close the connection even when
			// opening or filling the grids throws.
			System.Data.SQLite.SQLiteConnection oraDB = null;

			try
			{
				oraDB = SupportTool.Sql.SQLCommon.OpenDataBese(true);

				// 行カウント
				int intRowCount = -1;

				SupportTool.ConfigFiles.TerminalBaseDataList terminalInfo = null;

				string[] separator = {"."};

				// Read before the fixed count is reset below, so data rows start at the fixed row
				// count the grid had on entry.
				intRowCount = gdSettingList.Rows.Fixed;

				// Truncates to the header row, then adds one row per entry of TerminalBaseList;
				// rows the loop below does not reach stay blank and are locked later by
				// ReloadGridData's second pass.
				gdSettingList.Rows.Count = 1;

				gdSettingList.Rows.Add(ConfigFiles.MainDataList.TerminalBaseList.Count);

				gdSettingList.Rows.Fixed = 1;

				string[] strIpAddress = null;

				CellRange cellrange;
				string strTerminalNo = string.Empty;
				string strDeviceKind = string.Empty;
				string strAddrSetMethod = string.Empty;
				// Cleared as soon as any row is either locked or selected, so only the first
				// terminal in dic_term order can receive g_ImgOn and become m_IntSettingSelectRow.
				bool bln_isTop = true;

				// Holds the text before "&&&" on each line of the file; for a line "0012&&&abc" it
				// keeps "0012". Terminals in this list are locked further down.
				var lst_TermNoCd = new List<string>();
				using (var sr = new System.IO.StreamReader(SSCommon.g_LoadSystemDirectry + @"\CommonData\SettingAssociationList.txt", SSCommon.g_FileFormatEncoding))
				{
					string strText = string.Empty;
					int index = -1;
					string strTermNoCd = string.Empty;

					while ((strText = sr.ReadLine()) != null)
					{
						//"&&&"の位置を調べる
						index = strText.IndexOf("&&&");
						//文字列を"&&&"より前を取り出す
						strTermNoCd = strText.Substring(0, index);
						lst_TermNoCd.Add(strTermNoCd);
					}
				}

				// Keys are TERM_NO_CD, so the filtered rows must have unique terminal numbers or
				// ToDictionary throws.
				var dic_term = SystemDataList.TouRoomInfoGet(oraDB)
					.Where(x => QuaviLin.Commons.Device.CanSettingAssociation(x.Term.TERM_KBN))
					.ToDictionary(k => k.Term.TERM_NO_CD, v => v);

				foreach (var terNo in dic_term.Keys)
				{
					bool isAllNotSet = false;
					terminalInfo = ConfigFiles.MainDataList.TerminalBaseList[terNo];

					// 棟
					gdSettingList.SetData(intRowCount, 1, dic_term[terNo].TOU_NO_CD);
					// 部屋
					gdSettingList.SetData(intRowCount, 2, dic_term[terNo].ROOM_NO_CD);
					// ターミナル番号
					gdSettingList.SetData(intRowCount, 3, SSCommon.TBDataListRead(terminalInfo, "BI_NODE_NO"));
					// ターミナル名称
					gdSettingList.SetData(intRowCount, 4, SSCommon.TBDataListRead(terminalInfo, "BI_DEVICE_NAME"));
					// 端末設置場所
					gdSettingList.SetData(intRowCount, 5, SSCommon.TBDataListRead(terminalInfo, "BI_LOCATION"));
					// 端末種別
					strDeviceKind = SSCommon.TBDataListRead(terminalInfo, "BI_DEVICE_TYPE");
					gdSettingList.SetData(intRowCount, 6, ConfigFiles.MainDataList.DeviceTypes[strDeviceKind].TypeName);
					// ﾎｽﾄ名
					gdSettingList.SetData(intRowCount, 7, SSCommon.TBDataListRead(terminalInfo, "NE_HOST_NAME"));

					// Only the value "1" takes the IPv4 branch; any other value shows the IPv6
					// address and puts StGridNotExec text in the mask column.
					if (SupportTool.Commons.SSCommon.TBDataListRead(terminalInfo, "NE_IP_VERSION") == "1")
					{
						//IPアドレス
						gdSettingList.SetData(intRowCount, 8, SSCommon.TBDataListRead(terminalInfo, "NE_IPV4_SRC_ADDR"));
						//サブネットマスク
						gdSettingList.SetData(intRowCount, 9, SSCommon.DBDataRead(oraDB, SupportTool.Commons.SSCommon.TBDataListRead(terminalInfo, "BI_NODE_NO"), "NE_SUBNET_MASK"));
						// 入力するIPアドレスのデフォルト値
						if (!string.IsNullOrEmpty(SupportTool.Commons.SSCommon.TBDataListRead(terminalInfo, "NE_IPV4_SRC_ADDR")))
						{
							strIpAddress = terminalInfo.TerminalData["NE_IPV4_SRC_ADDR"].Split(separator, System.StringSplitOptions.None);
							gdSettingList.SetData(intRowCount, 11, strIpAddress[0].PadLeft(3, '0') + strIpAddress[1].PadLeft(3, '0') + strIpAddress[2].PadLeft(3, '0') + strIpAddress[3].PadLeft(3, '0'));
						}
					}
					else
					{
						// IPアドレス
						gdSettingList.SetData(intRowCount, 8, SSCommon.TBDataListRead(terminalInfo, "NE_IPV6_SRC_ADDR"));
						//サブネットマスク
						gdSettingList.SetData(intRowCount, 9, SSConstLanguage.LanguageData.StGridNotExec);
					}

					// A terminal listed in the file is locked: not editable, unselect colour, Off
					// image, and status Comp when it already has a BI_ASSOCIATION_KEY, otherwise
					// NotExec.
					if (lst_TermNoCd.Contains(SSCommon.TBDataListRead(terminalInfo, "BI_NODE_NO")))
					{
						gdSettingList.Rows[intRowCount].AllowEditing = false;
						cellrange = gdSettingList.GetCellRange(intRowCount, 0);
						cellrange.StyleNew.BackColor = SSConst.m_ColorUnSelect;
						gdSettingList.SetCellImage(intRowCount, 0, SSCommon.g_ImgOff);
						if (!string.IsNullOrEmpty(SSCommon.TBDataListRead(terminalInfo, "BI_ASSOCIATION_KEY")))
						{
							gdSettingList.SetData(intRowCount, 10, SSConstLanguage.LanguageData.StGridComp);
						}
						else
						{
							gdSettingList.SetData(intRowCount, 10, SSConstLanguage.LanguageData.StGridNotExec);
						}
						isAllNotSet = true;
						bln_isTop = false;
					}

					// IPアドレスが設定されていない場合
					if (string.IsNullOrEmpty(SSCommon.TryParseString(gdSettingList.GetData(intRowCount, 8))))
					{
						// 登録で選択不可
						gdSettingList.SetData(intRowCount, 10, SSConstLanguage.LanguageData.StGridNotExec);
						// アドレス設定方式を取得
						strAddrSetMethod = SSCommon.TBDataListRead(terminalInfo, "NE_ADDRESS_SET_METHOD");
						if (strAddrSetMethod.Equals("1") || strAddrSetMethod.Equals("3"))
						{
							gdSettingList.Rows[intRowCount].AllowEditing = true;
							cellrange = gdSettingList.GetCellRange(intRowCount, 0);
							cellrange.StyleNew.BackColor = SSConst.m_ColorEditable;
						}
						else
						{
							gdSettingList.Rows[intRowCount].AllowEditing = false;
							cellrange = gdSettingList.GetCellRange(intRowCount, 0);
							cellrange.StyleNew.BackColor = SSConst.m_ColorUnSelect;
							gdSettingList.SetCellImage(intRowCount, 0, SSCommon.g_ImgOff);
							isAllNotSet = true;
							bln_isTop = false;
						}
					}

					// Rows that were neither listed nor locked become editable with status
					// NotExec, overwriting nothing else set earlier for them.
					if (!isAllNotSet)
					{
						// 選択可能
						gdSettingList.Rows[intRowCount].AllowEditing = true;
						// 登録で選択不可
						gdSettingList.SetData(intRowCount, 10, SSConstLanguage.LanguageData.StGridNotExec);
						cellrange = gdSettingList.GetCellRange(intRowCount, 0);
						cellrange.StyleNew.BackColor = SSConst.m_ColorEditable;
						gdSettingList.SetCellImage(intRowCount, 0, SSCommon.g_ImgOff);

						if (bln_isTop)
						{
							gdSettingList.SetCellImage(intRowCount, 0, SSCommon.g_ImgOn);
							m_IntSettingSelectRow = intRowCount;
							bln_isTop = false;
						}
					}

					intRowCount = intRowCount + 1;
				}

				//====================================================================

				// No.
				intRowCount = 1;

				// The association grid is truncated to its header and rows are appended one at a
				// time, so intRowCount starting at 1 assumes one fixed row.
				gdAssociationList.Rows.Count = 1;

				//連携実行のIDを読み込む
				if (!SSCommon.IsReadAssociationList(ref m_DicAssFile))
				{
					SupportTool.Commons.SSCommon.WriteLog("Error::ListSettingAssociation::" + MethodBase.GetCurrentMethod().Name + "::IsReadAssociationList = false");
				}

				// Rebuilt alongside the grid, so it ends up holding exactly the keys of the rows
				// added below.
				m_aryListMac.Clear();

				//対象端末リスト設定
				for (int i = 0; i < m_DicAssFile.Count; i++)
				{
					// Each entry holds [0] terminal number, [1] key shown upper-cased in column 9,
					// [2] "1" for reflected status. The loop uses 0 to Count-1 as dictionary keys,
					// so keys must run consecutively from 0.
					List<string> aSetData = m_DicAssFile[i];
					// Entries whose terminal is unknown are logged and skipped, so they appear
					// neither in the grid nor in m_aryListMac.
					if (ConfigFiles.MainDataList.TerminalBaseList.ContainsKey(aSetData[0]))
					{
						terminalInfo = ConfigFiles.MainDataList.TerminalBaseList[aSetData[0]];
						strTerminalNo = SupportTool.Commons.SSCommon.TBDataListRead(terminalInfo, "BI_NODE_NO");

						gdAssociationList.Rows.Add();

						// チェック
						gdAssociationList.SetData(intRowCount, 0, false);

						// 棟
						gdAssociationList.SetData(intRowCount, 1, (dic_term.ContainsKey(strTerminalNo) ? dic_term[strTerminalNo] : null)?.TOU_NO_CD);
						// 部屋
						gdAssociationList.SetData(intRowCount, 2, (dic_term.ContainsKey(strTerminalNo) ? dic_term[strTerminalNo] : null)?.ROOM_NO_CD);
						// ターミナル番号
						gdAssociationList.SetData(intRowCount, 3, SupportTool.Commons.SSCommon.TBDataListRead(terminalInfo, "BI_NODE_NO"));
						// ターミナル名称
						gdAssociationList.SetData(intRowCount, 4, SupportTool.Commons.SSCommon.TBDataListRead(terminalInfo, "BI_DEVICE_NAME"));
						// 端末設置場所
						gdAssociationList.SetData(intRowCount, 5, SupportTool.Commons.SSCommon.TBDataListRead(terminalInfo, "BI_LOCATION"));
						// 端末種別
						strDeviceKind = terminalInfo.TerminalData["BI_DEVICE_TYPE"];
						gdAssociationList.SetData(intRowCount, 6, ConfigFiles.MainDataList.DeviceTypes[strDeviceKind].TypeName);

						if (SupportTool.Commons.SSCommon.TBDataListRead(terminalInfo, "NE_IP_VERSION") == "1")
						{
							//IPアドレス
							gdAssociationList.SetData(intRowCount, 7, SupportTool.Commons.SSCommon.TBDataListRead(terminalInfo, "NE_IPV4_SRC_ADDR"));
							//サブネットマスク
							gdAssociationList.SetData(intRowCount, 8, SupportTool.Commons.SSCommon.DBDataRead(oraDB, SupportTool.Commons.SSCommon.TBDataListRead(terminalInfo, "BI_NODE_NO"), "NE_SUBNET_MASK"));
							// 入力するIPアドレスのデフォルト値
							if (!string.IsNullOrEmpty(SupportTool.Commons.SSCommon.TBDataListRead(terminalInfo, "NE_IPV4_SRC_ADDR")))
							{
								strIpAddress = terminalInfo.TerminalData["NE_IPV4_SRC_ADDR"].Split(separator, System.StringSplitOptions.None);
								gdAssociationList.SetData(intRowCount, 11, strIpAddress[0].PadLeft(3, '0') + strIpAddress[1].PadLeft(3, '0') + strIpAddress[2].PadLeft(3, '0') + strIpAddress[3].PadLeft(3, '0'));
							}

						}
						else
						{
							//IPアドレス
							gdAssociationList.SetData(intRowCount, 7, SupportTool.Commons.SSCommon.TBDataListRead(terminalInfo, "NE_IPV6_SRC_ADDR"));
							//サブネットマスク
							gdAssociationList.SetData(intRowCount, 8, SupportTool.Commons.SSConstLanguage.LanguageData.StGridNotExec);
						}

						// 確認キー
						gdAssociationList.SetData(intRowCount, 9, aSetData[1].ToUpper());
						// Only "1" shows StGridRefrectComp; any other value, including an empty
						// one, shows StGridNotExec.
						if (aSetData[2].Equals("1"))
						{
							gdAssociationList.SetData(intRowCount, 10, SSConstLanguage.LanguageData.StGridRefrectComp);
						}
						else
						{
							gdAssociationList.SetData(intRowCount, 10, SSConstLanguage.LanguageData.StGridNotExec);
						}

						intRowCount = intRowCount + 1;
						m_aryListMac.Add(aSetData[1].ToUpper());
					}
					else
					{
						SupportTool.Commons.SSCommon.WriteLog("Error::ListSettingAssociation::" + MethodBase.GetCurrentMethod().Name + "::TERM=[" + aSetData[0] + "] Nothing MAC=[" + aSetData[1] + "]");
					}
				}

			}
			catch (Exception ex)
			{
				SupportTool.Commons.SSCommon.WriteLog("Exception::ListSettingAssociation::" + System.Reflection.MethodBase.GetCurrentMethod().Name + "::" + ex);
				// Rethrown after logging; the finally block still closes the connection.
				throw;
			}
			finally
			{
				SupportTool.Sql.SQLCommon.CloseDataBese(ref oraDB);
			}
		}

		/// <summary>
		/// グリッド再読み込み
		/// </summary>
		void ReloadGridData()
		{
			try
			{
				// チェック初期表示
				for (int i = 1; i < gdSettingList.Rows.Count; i++)
				{
					// Resets every row below row 0 to the Off image before a selection is chosen
					// again.
					CellRange cellrange = gdSettingList.GetCellRange(i, 0);
					cellrange.Image = SSCommon.g_ImgOff;
				}

				string strTerminalNo = string.Empty;
				SupportTool.ConfigFiles.TerminalBaseDataList terminalInfo = null;
				string strResult = string.Empty;
				string strNewConfigurationAdd = string.Empty;
				string strAddrSetMethod = string.Empty;
				string strKeyString = string.Empty;

				int intCount = 0;

				bool isIdx = false;

				// First pass: walks the rows in order and stops at the first row for which
				// gdSettingList_SelectRow returns true, so later rows are not recoloured by this
				// pass.
				for (int i = 1; i < gdSettingList.Rows.Count; i++)
				{
					strTerminalNo = SSCommon.TryParseString(gdSettingList.GetData(i, 3));

					if (ConfigFiles.MainDataList.TerminalBaseList.ContainsKey(strTerminalNo))
					{
						terminalInfo = ConfigFiles.MainDataList.TerminalBaseList[strTerminalNo];

						strResult = SSCommon.TryParseString(gdSettingList.GetData(i, 10));
						// Column 8 is the IP address column filled by ClearGridData.
						strNewConfigurationAdd = SSCommon.TryParseString(gdSettingList.GetData(i, 8));
						strKeyString = SSCommon.TryParseString(gdSettingList.GetData(i, 3));
						//====================================================================

						//設定不可
						if (strResult.Equals(SSConstLanguage.LanguageData.StGridNotExec))
						{
							isIdx = false;
							// A NotExec row whose terminal number already appears in column 3 of
							// gdAssociationList is greyed and skipped, so a terminal in the
							// association list is never selected here.
							intCount = gdAssociationList.Rows.Fixed;
							while (intCount < gdAssociationList.Rows.Count)
							{
								if (SupportTool.Commons.SSCommon.TryParseString(gdAssociationList.GetData(intCount, 3)) == SupportTool.Commons.SSCommon.TBDataListRead(terminalInfo, "BI_NODE_NO"))
								{
									isIdx = true;
									break;
								}

								intCount = intCount + 1;
							}

							if (isIdx)
							{
								gdSettingList.GetCellRange(i, 0).StyleNew.BackColor = SSConst.m_ColorUnSelect;

								continue;
							}
						}

						strAddrSetMethod = SupportTool.Commons.SSCommon.TBDataListRead(terminalInfo, "NE_ADDRESS_SET_METHOD");
						// 1件選択の場合    
						if (strResult.Equals(SSConstLanguage.LanguageData.StGridNotExec) && !string.IsNullOrEmpty(strNewConfigurationAdd))
						{
							if (gdSettingList_SelectRow(i))
							{
								break;
							}
						}
						// IPアドレスが設定
						else if (strResult.Equals(SSConstLanguage.LanguageData.StGridNotExec))
						{
							// アドレス設定方式
							if (strAddrSetMethod.Equals("1") || strAddrSetMethod.Equals("3"))
							{
								if (gdSettingList_SelectRow(i))
								{
									break;
								}
							}
							// 選択不可
							else
							{
								gdSettingList.GetCellRange(i, 0).StyleNew.BackColor = SSConst.m_ColorUnSelect;
							}
						}
						// 選択不可
						else
						{
							gdSettingList.GetCellRange(i, 0).StyleNew.BackColor = SSConst.m_ColorUnSelect;
						}
					}
				}

				// Second pass over every data row, run even after the first pass breaks: a
				// registered BI_ASSOCIATION_KEY forces Comp and locks the row, and a terminal
				// number missing from TerminalBaseList, such as a blank row, is locked too.
				for (int j = gdSettingList.Rows.Fixed; j < gdSettingList.Rows.Count; j++)
				{
					strTerminalNo = SupportTool.Commons.SSCommon.TryParseString(gdSettingList.GetData(j, 3));
					// 存在チェック
					if (ConfigFiles.MainDataList.TerminalBaseList.ContainsKey(strTerminalNo))
					{
						terminalInfo = ConfigFiles.MainDataList.TerminalBaseList[strTerminalNo];

						// 連携IDが登録済み
						if (!string.IsNullOrEmpty(SupportTool.Commons.SSCommon.TBDataListRead(terminalInfo, "BI_ASSOCIATION_KEY")))
						{
							gdSettingList.SetData(j, 10, SSConstLanguage.LanguageData.StGridComp);
							// 選択不可
							gdSettingList.Rows[j].AllowEditing = false;
							gdSettingList.GetCellRange(j, 0).StyleNew.BackColor = SSConst.m_ColorUnSelect;
						}
					}
					else
					{
						// 選択不可
						gdSettingList.Rows[j].AllowEditing = false;
						gdSettingList.GetCellRange(j, 0).StyleNew.BackColor = SSConst.m_ColorUnSelect;
					}

				}

				// Replaced with a fresh dictionary before reading, whereas ClearGridData passes in
				// the existing one.
				m_DicAssFile = new Dictionary<int, List<string>>();
				//連携実行リストを読み込む
				if (!SSCommon.IsReadAssociationList(ref m_DicAssFile))
				{
					SupportTool.Commons.SSCommon.WriteLog("Error::ListSettingAssociation::" + System.Reflection.MethodBase.GetCurrentMethod().Name + "::IsReadAssociationList = false");
				}

				//連携実行の一覧を最新にする
				m_aryListMac.Clear();
				//連携実行一覧からMACを取得
				for (int i = 0; i < m_DicAssFile.Count; i++)
				{
					List<string> aSetData = m_DicAssFile[i];
					m_aryListMac.Add(aSetData[1].ToUpper());
				}

				//====================================================================

				if (gdTerList.Rows.Count > 1)
				{

					// チェック初期表示
					for (int i = 1; i < gdTerList.Rows.Count; i++)
					{
						CellRange cellrange = gdTerList.GetCellRange(i, 0);
						cellrange.Image = SSCommon.g_ImgOff;
					}


					for (int i = 1; i < gdTerList.Rows.Count; i++)
					{
						strResult = SSCommon.TryParseString(gdTerList.GetData(i, 10));
						if (strResult.Equals(SSConstLanguage.LanguageData.StGridNotExec))
						{
							if (gdTerList_SelectRow(i))
							{
								break;
							}
						}
					}
				}

			}
			catch (Exception ex)
			{
				SupportTool.Commons.SSCommon.WriteLog("Exception::ListSettingAssociation::" + System.Reflection.MethodBase.GetCurrentMethod().Name + "::" + ex);
				throw;
			}
		}

		#region 処理パーツ

		/// <summary>
		/// ID　パスワードの入力チェック
		/// </summary>
		bool CheckIdPassword()
		{
			// Checks run in a fixed order: empty ID, empty password, field format, then the user
			// ID and password rules. The first failure shows a warning, focuses the failing box
			// and returns false.
			string strAdminId = txtAdminID.Text;
			string strAdminPw = txtAdminPW.Text;

			// ID　Null時
			if (string.IsNullOrEmpty(strAdminId))
			{
				// 「管理者IDが入力されていません｡\r\nIDを入力して下さい｡」表示
				SSCommon.MessageWarning(MessageCommon.MsgWarAppSettingNoInputID);
				txtAdminID.Focus();
				return false;
			}

			// パスワード　Null時
			if (string.IsNullOrEmpty(strAdminPw))
			{
				// 「管理者パスワードが入力されていません｡\r\nパスワードを入力して下さい｡」表示
				SSCommon.MessageWarning(MessageCommon.MsgWarAppSettingNoInputPW);
				txtAdminPW.Focus();
				return false;
			}

			ErrChkCommon aSetData = new ErrChkCommon();

			// ID
			if (!aSetData.IsStringFormat("BI_ADMIN_ID", strAdminId))
			{
				// 「共通情報設定のIDまたはパスワードが設定されていません」
				SSCommon.MessageWarning(MessageCommon.MsgWarSystemRestoreErrIDPW);
				txtAdminID.Focus();
				return false;
			}

			// パスワード文字列チェック
			if (!aSetData.IsStringFormat("BI_ADMIN_PASS", strAdminPw))
			{
				// 「共通情報設定のIDまたはパスワードが設定されていません」
				SSCommon.MessageWarning(MessageCommon.MsgWarSystemRestoreErrIDPW);
				txtAdminPW.Focus();
				return false;
			}

			//入力値チェック
			if (!SupportTool.Commons.ErrChkCommon.CheckUserId(strAdminId))
			{
				// The "[ReplaceString]" placeholder in the message is replaced with the label of
				// the failing field.
				SSCommon.MessageWarning(MessageCommon.MsgWarTermUpdate.Replace("[ReplaceString]",SSConstLanguage.LanguageData.SysLblAdminId));

				txtAdminID.Focus();
				return false;
			}

			if (!SupportTool.Commons.ErrChkCommon.CheckUserPass(strAdminPw))
			{
				SSCommon.MessageWarning(MessageCommon.MsgWarTermUpdate.Replace("[ReplaceString]", SSConstLanguage.LanguageData.SysLblAdminPass));

				txtAdminPW.Focus();
				return false;
			}

			return true;
		}

		/// <summary>
		/// IDが重複していないことをチェックする。
		/// </summary>
		private bool CheckDuplicationID(IReadOnlyList<string> termNos)
		{
			// Compares the entered admin ID with each terminal's BI_USER_ID and stops at the first
			// duplicate; an empty list returns true. Each terminal number must be present in
			// TerminalBaseList.
			foreach (var termNo in termNos)
			{
				string strID = SupportTool.Commons.SSCommon.TBDataListRead(ConfigFiles.MainDataList.TerminalBaseList[termNo], "BI_USER_ID");
				var cmnChk = new SupportTool.Commons.ErrChkCommon();
				if (!cmnChk.IsNotDuplication_ID(txtAdminID.Text, strID))
				{
					SSCommon.MessageWarning(MessageCommon.MsgErrTermDuplicationID);
					txtAdminID.Focus();
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// 端末サーチ結果チェックスレッド処理
		/// </summary>
		private void CheckTerminalThread()
		{
			//結果取得処理
			try
			{
				//結果取得フラグ初期化
				m_blnSearchRes = false;

				SupportTool.Transmissions.NetworkCommon aNetCmn = new SupportTool.Transmissions.NetworkCommon();

				// Runs at least one scan and repeats until g_TerminalCount reaches 9999 or
				// NetworkCommon.m_TimeOut is set; nothing else inside this loop ends it.
				do
				{
					// Scans keys 0 to Count-1 and skips gaps with ContainsKey; the 1 ms pause per
					// entry makes a scan of n entries take at least n ms.
					for (int intLoopCount = 0; intLoopCount < SupportTool.ConfigFiles.MainDataList.TerminalSearchRecieve.Count; intLoopCount++)
					{
						//取り込みのため待ち
						Thread.Sleep(1);

						//受信結果取得
						if (SupportTool.ConfigFiles.MainDataList.TerminalSearchRecieve.ContainsKey(intLoopCount))
						{
							string[] aryResData = SupportTool.ConfigFiles.MainDataList.TerminalSearchRecieve[intLoopCount];
							m_strReqMsgType = aryResData[0];
							m_strReqMacAdd = aryResData[1].ToUpper();

							// Both MACs are upper-cased, so the match ignores case; only message
							// type "0101" is accepted.
							if (m_strTargetMac.ToUpper().Equals(m_strReqMacAdd) && m_strReqMsgType.Equals("0101"))
							{
                                m_strReqIPaddress = aryResData[3];
                                m_strReqSubAddress = aryResData[4];
                                // The gateway comes from field 8 and the kind from field 5; field
                                // 5 is also passed with field 11 to GetFarmVersion.
                                m_strReqDefGateWay = aryResData[8];
                                m_strTargetKind = aryResData[5];
                                m_FirmwareVersion = aNetCmn.GetFarmVersion(aryResData[5], aryResData[11]);
                                m_blnSearchRes = true;
                                // Setting the shared counter to 9999 ends the outer loop, and
                                // break ends the inner scan.
                                SupportTool.Commons.SSCommon.g_TerminalCount = 9999;
                                break;
                            }

						}
					}
				} while (SupportTool.Commons.SSCommon.g_TerminalCount < 9999 && !SupportTool.Transmissions.NetworkCommon.m_TimeOut);
			}
			catch (Exception ex)
			{
				// On an exception the result flag is false and the counter is set to 9999, so the
				// wait ends with no result.
				SupportTool.Commons.SSCommon.WriteLog("Exception::ListSettingAssociation::" + System.Reflection.MethodBase.GetCurrentMethod().Name + "::" + ex);

				//エラー時はフラグを落とす
				m_blnSearchRes = false;

				SupportTool.Commons.SSCommon.g_TerminalCount = 9999;
			}
		}
		/// <summary>
		/// 端末ネットワーク設定結果チェック処理
		/// </summary>
		private void CheckNetworkSet()
		{
			//結果取得処理
			try
			{
				SupportTool.Commons.SSCommon.WriteLog("Debug::ListSettingAssociation::" + System.Reflection.MethodBase.GetCurrentMethod().Name + "::" + "Start");
				do
				{
					for (int intLoopCount = 0; intLoopCount < SupportTool.ConfigFiles.MainDataList.TerminalSearchRecieve.Count; intLoopCount++)
					{
						//取り込みのため待ち
						Thread.Sleep(1);

						//受信結果取得
						if (SupportTool.ConfigFiles.MainDataList.TerminalSearchRecieve.ContainsKey(intLoopCount))
						{
							string[] aryResData = SupportTool.ConfigFiles.MainDataList.TerminalSearchRecieve[intLoopCount];
							m_strReqMsgType = aryResData[0];
							m_strReqMacAdd = aryResData[1].ToUpper();
							// Every reply examined is logged with the target MAC, the reply MAC
							// and the message type.
							SupportTool.Commons.SSCommon.WriteLog("System::ListSettingAssociation::" + System.Reflection.MethodBase.GetCurrentMethod().Name + "::" + "TargetMac=[" + m_strTargetMac + "] Result Mac::[" + m_strReqMacAdd + "] ReqMsgType=[" + m_strReqMsgType + "]");
							// Only the reply MAC is upper-cased here, so m_strTargetMac must
							// already be upper case to match.
							if (m_strTargetMac.Equals(m_strReqMacAdd))
							{
                                // && binds tighter than ||, so a "0102" reply is accepted whatever
                                // field 2 holds, while a "0116" reply is accepted only when field
                                // 2 is "00".
                                if (m_strReqMsgType.Equals("0102")
                                   || m_strReqMsgType.Equals("0116") && "00".Equals(aryResData[2]))
                                {
                                    // Only a "0116" reply sets the DHCP result and copies
                                    // addresses, here taking the gateway from field 5 rather than
                                    // field 8 as in the search reply.
                                    if (m_strReqMsgType.Equals("0116"))
                                    {
                                        m_bln_DHCP_Result = true;
                                        m_strReqIPaddress = aryResData[3];
                                        m_strReqSubAddress = aryResData[4];
                                        m_strReqDefGateWay = aryResData[5];
                                    }
                                    m_blnSearchRes = true;
                                    SupportTool.Commons.SSCommon.g_TerminalCount = 9999;
                                    break;
                                }
                            }
						}
					}
				} while (SupportTool.Commons.SSCommon.g_TerminalCount < 9999 && !SupportTool.Transmissions.NetworkCommon.m_TimeOut);
				SupportTool.Commons.SSCommon.WriteLog("Debug::ListSettingAssociation::" + System.Reflection.MethodBase.GetCurrentMethod().Name + "::" + "End");

			}
			catch (Exception ex)
			{
				SupportTool.Commons.SSCommon.WriteLog("Exception::ListSettingAssociation::" + System.Reflection.MethodBase.GetCurrentMethod().Name + "::" + ex);

				//エラー時は受信内容をクリアする
				m_strReqMsgType = string.Empty;
				m_strReqMacAdd = string.Empty;

				// Unlike CheckTerminalThread, an exception here leaves the result flag true, with
				// the message type and MAC cleared.
				m_blnSearchRes = true;

				SupportTool.Commons.SSCommon.g_TerminalCount = 9999;
			}
		}
		#endregion
	}
}
