/*
 * Runs consistency checks on terminal data read back during a system restore, comparing it with
 * the data currently loaded in MainDataList and with the registered network cameras, and changing
 * the restored data in place through ref parameters. Contact groups that name unknown terminals
 * are emptied, camera settings are dropped when their cameras are not registered, and an unknown
 * location is blanked. Each problem adds a display string to m_InconsistencyMsgList, and a
 * Contains check keeps duplicates out when the checks run for several terminals. The remaining
 * methods compare a network camera entry, a product entry or a location list with another.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DravoDex.Net.Application;
using QuaviLin.Commons;
using QuaviLin.Entities.Setting;
using SupportTool.Commons;
using SupportTool.ConfigFiles;
using SupportTool.Forms;
using static SupportTool.ConfigFiles.TerminalDataList;

namespace SupportTool.Dialogs
{
    public partial class SystemRestore : SizableDialogDisplay
    {
        /// <summary>
        /// Checks the ten contact groups of one terminal in the same way, and each group is
        /// independent of the others. A key that is one of the allowed room codes is accepted. Any
        /// other key must be a known terminal number. The first unknown key empties that whole
        /// group, and also its unlock operation group when the device type has an unlock button.
        /// All ten groups share one inconsistency message.
        /// </summary>
        private void CheckContactGroup(ref TerminalDataList TDataList, TerminalBaseDataList TBDataList, string termNo, SettingFileRead.MasterData settingFileReadMaster)
        {
            try
            {
                bool blnMessageFlag = false;
                string strModelCode = TBDataList.TerminalData["BI_DEVICE_TYPE"];
                // Only device types whose ItemFlag is "0" are checked. Any other type returns at
                // once and the restored groups stay as they are.
                if (!MainDataList.DeviceTypes[strModelCode].ItemFlag.Equals("0"))
                {
                    return;
                }
                string deviceType = MainDataList.DeviceTypes[strModelCode].KeyName;

                M_ROOM termRoom;
                M_TERM term = settingFileReadMaster.TermDic[termNo];
                // Starts empty so that, when the terminal's room id is not in RoomDic, no key is
                // excused and every key must pass the terminal lookup.
                string[] tempDpRoomCode = new string[] { };
                if (settingFileReadMaster.RoomDic.TryGetValue(term.ROOM_ID, out termRoom))
                {
                    // Collects ROOM_NO_CD of every room with the same TOU_ID as the terminal's own
                    // room, including that room. Example: rooms A and B have TOU_ID 1 and room C
                    // has 2, so a terminal in A allows only the codes of A and B.
                    tempDpRoomCode = settingFileReadMaster.RoomDic.Values.Where(x => x.TOU_ID == termRoom.TOU_ID).Select(x => x.ROOM_NO_CD).ToArray();
                }

                // Except drops the keys that are allowed room codes, so only the other keys are
                // looked up as terminals. Example: keys {A, T5} with allowed {A, B} leaves T5, and
                // the group is emptied only if T5 is in neither terminal list.
                foreach (string strTarget in TDataList.DpContactGroup1.Keys.Except(tempDpRoomCode))
                {
                    if (!CheckContactGroupTermNo(strTarget))
                    {
                        AppCommon.Logger.Error($"Consistency check: TermNo[{termNo}]: KEYNAME[CA_DP_CONTACT_GROUP01_VER3]: TermNo[{strTarget}] NOT FOUND.");
                        // Assigns a new empty dictionary, which discards every entry of the group
                        // and not only the bad key. The break then ends this group's loop, because
                        // nothing is left to check.
                        TDataList.DpContactGroup1 = new Dictionary<string, List<string>>();
                        // The paired unlock operation group is emptied only for device types with
                        // an unlock button. For other types it is left as restored.
                        if (Device.HasUnlockButton(deviceType))
                        {
                            TDataList.UnlockOperationGroup1 = new Dictionary<string, string>();
                        }
                        blnMessageFlag = true;
                        break;
                    }
                }
                // Same rule for group 2. An earlier group being emptied has no effect on whether
                // this one passes.
                foreach (string strTarget in TDataList.DpContactGroup2.Keys.Except(tempDpRoomCode))
                {
                    if (!CheckContactGroupTermNo(strTarget))
                    {
                        AppCommon.Logger.Error($"Consistency check: TermNo[{termNo}]: KEYNAME[CA_DP_CONTACT_GROUP02_VER3]: TermNo[{strTarget}] NOT FOUND.");
                        TDataList.DpContactGroup2 = new Dictionary<string, List<string>>();
                        if (Device.HasUnlockButton(deviceType))
                        {
                            TDataList.UnlockOperationGroup2 = new Dictionary<string, string>();
                        }
                        blnMessageFlag = true;
                        break;
                    }
                }
                foreach (string strTarget in TDataList.DpContactGroup3.Keys.Except(tempDpRoomCode))
                {
                    if (!CheckContactGroupTermNo(strTarget))
                    {
                        AppCommon.Logger.Error($"Consistency check: TermNo[{termNo}]: KEYNAME[CA_DP_CONTACT_GROUP03_VER3]: TermNo[{strTarget}] NOT FOUND.");
                        TDataList.DpContactGroup3 = new Dictionary<string, List<string>>();
                        if (Device.HasUnlockButton(deviceType))
                        {
                            TDataList.UnlockOperationGroup3 = new Dictionary<string, string>();
                        }
                        blnMessageFlag = true;
                        break;
                    }
                }
                foreach (string strTarget in TDataList.DpContactGroup4.Keys.Except(tempDpRoomCode))
                {
                    if (!CheckContactGroupTermNo(strTarget))
                    {
                        AppCommon.Logger.Error($"Consistency check: TermNo[{termNo}]: KEYNAME[CA_DP_CONTACT_GROUP04_VER3]: TermNo[{strTarget}] NOT FOUND.");
                        TDataList.DpContactGroup4 = new Dictionary<string, List<string>>();
                        if (Device.HasUnlockButton(deviceType))
                        {
                            TDataList.UnlockOperationGroup4 = new Dictionary<string, string>();
                        }
                        blnMessageFlag = true;
                        break;
                    }
                }
                foreach (string strTarget in TDataList.DpContactGroup5.Keys.Except(tempDpRoomCode))
                {
                    if (!CheckContactGroupTermNo(strTarget))
                    {
                        AppCommon.Logger.Error($"Consistency check: TermNo[{termNo}]: KEYNAME[CA_DP_CONTACT_GROUP05_VER3]: TermNo[{strTarget}] NOT FOUND.");
                        TDataList.DpContactGroup5 = new Dictionary<string, List<string>>();
                        if (Device.HasUnlockButton(deviceType))
                        {
                            TDataList.UnlockOperationGroup5 = new Dictionary<string, string>();
                        }
                        blnMessageFlag = true;
                        break;
                    }
                }
                foreach (string strTarget in TDataList.DpContactGroup6.Keys.Except(tempDpRoomCode))
                {
                    if (!CheckContactGroupTermNo(strTarget))
                    {
                        AppCommon.Logger.Error($"Consistency check: TermNo[{termNo}]: KEYNAME[CA_DP_CONTACT_GROUP06_VER3]: TermNo[{strTarget}] NOT FOUND.");
                        TDataList.DpContactGroup6 = new Dictionary<string, List<string>>();
                        if (Device.HasUnlockButton(deviceType))
                        {
                            TDataList.UnlockOperationGroup6 = new Dictionary<string, string>();
                        }
                        blnMessageFlag = true;
                        break;
                    }
                }
                foreach (string strTarget in TDataList.DpContactGroup7.Keys.Except(tempDpRoomCode))
                {
                    if (!CheckContactGroupTermNo(strTarget))
                    {
                        AppCommon.Logger.Error($"Consistency check: TermNo[{termNo}]: KEYNAME[CA_DP_CONTACT_GROUP07_VER3]: TermNo[{strTarget}] NOT FOUND.");
                        TDataList.DpContactGroup7 = new Dictionary<string, List<string>>();
                        if (Device.HasUnlockButton(deviceType))
                        {
                            TDataList.UnlockOperationGroup7 = new Dictionary<string, string>();
                        }
                        blnMessageFlag = true;
                        break;
                    }
                }
                foreach (string strTarget in TDataList.DpContactGroup8.Keys.Except(tempDpRoomCode))
                {
                    if (!CheckContactGroupTermNo(strTarget))
                    {
                        AppCommon.Logger.Error($"Consistency check: TermNo[{termNo}]: KEYNAME[CA_DP_CONTACT_GROUP08_VER3]: TermNo[{strTarget}] NOT FOUND.");
                        TDataList.DpContactGroup8 = new Dictionary<string, List<string>>();
                        if (Device.HasUnlockButton(deviceType))
                        {
                            TDataList.UnlockOperationGroup8 = new Dictionary<string, string>();
                        }
                        blnMessageFlag = true;
                        break;
                    }
                }
                foreach (string strTarget in TDataList.DpContactGroup9.Keys.Except(tempDpRoomCode))
                {
                    if (!CheckContactGroupTermNo(strTarget))
                    {
                        AppCommon.Logger.Error($"Consistency check: TermNo[{termNo}]: KEYNAME[CA_DP_CONTACT_GROUP09_VER3]: TermNo[{strTarget}] NOT FOUND.");
                        TDataList.DpContactGroup9 = new Dictionary<string, List<string>>();
                        if (Device.HasUnlockButton(deviceType))
                        {
                            TDataList.UnlockOperationGroup9 = new Dictionary<string, string>();
                        }
                        blnMessageFlag = true;
                        break;
                    }
                }
                foreach (string strTarget in TDataList.DpContactGroup10.Keys.Except(tempDpRoomCode))
                {
                    if (!CheckContactGroupTermNo(strTarget))
                    {
                        AppCommon.Logger.Error($"Consistency check: TermNo[{termNo}]: KEYNAME[CA_DP_CONTACT_GROUP10_VER3]: TermNo[{strTarget}] NOT FOUND.");
                        TDataList.DpContactGroup10 = new Dictionary<string, List<string>>();
                        if (Device.HasUnlockButton(deviceType))
                        {
                            TDataList.UnlockOperationGroup10 = new Dictionary<string, string>();
                        }
                        blnMessageFlag = true;
                        break;
                    }
                }
                // One message covers all ten groups and uses the tree node text of group 01. It is
                // added at most once, however many groups or terminals fail.
                if (blnMessageFlag)
                {
                    string temp = _ItemMark + MainDataList.TreeMenuNodes["CA_DP_CONTACT_GROUP01_VER3"].NodeText;
                    if (!m_InconsistencyMsgList.Contains(temp))
                    {
                        m_InconsistencyMsgList.Add(temp);
                    }
                }
            }
            catch (Exception ex)
            {
                // Logs the method name and the exception, then rethrows with throw, which keeps
                // the original stack trace for the caller.
                SSCommon.WriteLog("Exception::SystemRestore::" + MethodBase.GetCurrentMethod().Name + "::" + ex);
                throw;
            }
        }

        /// <summary>
        /// ネットワークカメラの整合性チェック
        /// </summary>
        /// <param name="TDataList"></param>
        /// <param name="TBDataList"></param>
        private void CheckNetWorkCamera(ref TerminalDataList TDataList, TerminalBaseDataList TBDataList)
        {
            try
            {
                // After each non-empty backup entry has been checked, true means its first item
                // matched no registered camera.
                bool bFreg = true;
                Dictionary<int, List<string>> DicCamera = new Dictionary<int, List<string>>();
                // 登録済みネットワークカメラの読み込み
                SSCommon.IsReadRegistedCamera(ref DicCamera, true);
                // If the camera read was cancelled, the method returns and leaves the restored
                // camera data untouched.
                if (SSCommon.g_isProcessCancel) {
                    return;
                }
                string strDeviceType = TBDataList.TerminalData["BI_DEVICE_TYPE"];
                // Only device types whose ItemFlag is "1" are checked, the opposite flag value
                // from the one CheckContactGroup accepts.
                if (MainDataList.DeviceTypes[strDeviceType].ItemFlag.Equals("1"))
                {
                    // When cameras are registered, each restored entry is matched on its own. When
                    // none are registered, any restored entry at all leads to dropping the camera
                    // data.
                    if (DicCamera.Keys.Count > 0)
                    {
                        // 退避ファイルから読み込んだカメラ情報を一つ一つチェック
                        foreach (List<string> backUpTarget in TDataList.NwCameraAddressBook.Values)
                        {
                            // Item 0 of the backup entry is compared with item 0 of each
                            // registered camera, using exact string equality.
                            string strTarget = backUpTarget[0];
                            // 空の場合は、チェックなし。
                            if (string.IsNullOrEmpty(strTarget))
                            {
                                continue;
                            }
                            // Stops at the first match with bFreg false. If nothing matches, the
                            // last pass leaves it true. DicCamera is known to be non-empty here,
                            // so this loop always sets bFreg for the current entry.
                            foreach (List<string> systemTarget in DicCamera.Values)
                            {
                                if (systemTarget[0].ToString().Equals(strTarget))
                                {
                                    bFreg = false;
                                    break;
                                }
                                else
                                {
                                    bFreg = true;
                                }
                            }
                            // 全IPアドレスでマッチしない場合、カメラ情報を復元しない
                            if (bFreg)
                            {
                                // The three related item messages are added together, and only
                                // when the first is not yet listed, so they always appear in this
                                // order and only once.
                                string temp = _ItemMark + SSConstLanguage.LanguageData.SiLblAddBookBtnNwCameraList;
                                if (!m_InconsistencyMsgList.Contains(temp))
                                {
                                    m_InconsistencyMsgList.Add(temp);
                                    temp = _ItemMark + MainDataList.TreeMenuNodes["FU_NW_CAMERA_REPORT_TONE_COUNT"].NodeText;
                                    m_InconsistencyMsgList.Add(temp);
                                    temp = _ItemMark + SSConstLanguage.LanguageData.FuLblNwCamBtnEventRegistration;
                                    m_InconsistencyMsgList.Add(temp);
                                }
                                // Address book, video settings and interlock settings are dropped
                                // together. No break follows, so later entries are still checked.
                                // A further mismatch adds no new message and only assigns empty
                                // dictionaries again.
                                TDataList.NwCameraAddressBook = new Dictionary<int, List<string>>();
                                TDataList.NwCameraVideoSet =    new Dictionary<int, List<string>>();
                                TDataList.NwCameraInterLock =   new Dictionary<int, List<string>>();
                                bFreg = false;
                            }
                        }
                    }
                    else 
                    {
                        // 親機にカメラがない場合はファイルに含まれるネットワークカメラ情報を復元しない。
                        if (TDataList.NwCameraAddressBook.Count > 0)
                        {
                            // Same three messages, with the same once-only guard, as in the
                            // mismatch branch.
                            string temp = _ItemMark + SSConstLanguage.LanguageData.SiLblAddBookBtnNwCameraList;
                            if (!m_InconsistencyMsgList.Contains(temp))
                            {
                                m_InconsistencyMsgList.Add(temp);
                                temp = _ItemMark + MainDataList.TreeMenuNodes["FU_NW_CAMERA_REPORT_TONE_COUNT"].NodeText;
                                m_InconsistencyMsgList.Add(temp);
                                temp = _ItemMark + SSConstLanguage.LanguageData.FuLblNwCamBtnEventRegistration;
                                m_InconsistencyMsgList.Add(temp);
                            }
                            // Only the address book count is tested, but all three camera
                            // collections are emptied so that no video or interlock setting is
                            // left without its camera.
                            TDataList.NwCameraAddressBook = new Dictionary<int, List<string>>();
                            TDataList.NwCameraVideoSet = new Dictionary<int, List<string>>();
                            TDataList.NwCameraInterLock = new Dictionary<int, List<string>>();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                SSCommon.WriteLog("Exception::SystemRestore::" + MethodBase.GetCurrentMethod().Name + "::" + ex);
                throw;
            }
        }

        /// <summary>
        /// Reads BI_LOCATION through TBDataListRead. An empty value is left unchecked, and a value
        /// that is not among MainDataList.Locations is replaced with an empty string so the unknown
        /// location is not restored.
        /// </summary>
        private void CheckLocation(ref TerminalBaseDataList TBaseDataList)
        {
            try
            {
                //値が空の場合はチェックしない
                string strValue = SSCommon.TBDataListRead(TBaseDataList, "BI_LOCATION");
                if (string.IsNullOrEmpty(strValue))
                {
                    return;
                }
                if (!MainDataList.Locations.Contains(strValue))
                {
                    TBaseDataList.TerminalData["BI_LOCATION"] = string.Empty;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Returns false when some other product in the target list has the same item 5 as the
        /// base, using exact equality, or the same item 6, ignoring case. Entries whose item 0
        /// equals the base's item 0 are treated as the same product and skipped. Example: base item
        /// 6 "Ab" against another product's "aB" gives false.
        /// </summary>
        private bool CheckNetworkCamIp(List<string> baseOtherProdectInfo, Dictionary<int, List<string>> targetOtherProductList)
        {
            bool blnResult = true;
            try
            {
                string strBaseKey = SSCommon.GetArrayItem(baseOtherProdectInfo, 0, false);
                string strBaseValue1 = SSCommon.GetArrayItem(baseOtherProdectInfo, 5, false);
                string strBaseValue2 = SSCommon.GetArrayItem(baseOtherProdectInfo, 6, false);
                // If both compared items of the base are empty there is nothing to clash with, so
                // the loop is skipped and the result stays true.
                if (strBaseValue1 != string.Empty || strBaseValue2 != string.Empty)
                {
                    foreach (int key in targetOtherProductList.Keys)
                    {
                        List<string> target = targetOtherProductList[key];
                        string strTargetKey = SSCommon.GetArrayItem(target, 0, false);
                        // 同じ製品同士は比較しない
                        if (strBaseKey == strTargetKey)
                        {
                            continue;
                        }
                        // The IsNullOrEmpty guard keeps an empty item 5 on the base from matching
                        // other products whose item 5 is also empty.
                        if (!string.IsNullOrEmpty(strBaseValue1) && SSCommon.GetArrayItem(target, 5, false) == strBaseValue1)
                        {
                            blnResult = false;
                            break;
                        }
                        // ToLower on both sides makes item 6 case-insensitive, while item 5 above
                        // is compared case-sensitively.
                        if (!string.IsNullOrEmpty(strBaseValue2) && SSCommon.GetArrayItem(target, 6, false).ToLower() == strBaseValue2.ToLower())
                        {
                            blnResult = false;
                            break;
                        }
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
            return blnResult;
        }

        /// <summary>
        /// その他製品の同一チェック
        /// </summary>
        /// <param name="listBase"></param>
        /// <param name="listTarget"></param>
        /// <returns></returns>
        private bool IsPresenceOtherProduct(List<string> listBase, List<string> listTarget)
        {
            // True only when both lists have the same count and every position holds an equal
            // string, so order matters. Two empty lists give true.
            bool judge = true;
            try
            {
                if (listBase.Count != listTarget.Count)
                {
                    judge = false;
                    return judge;
                }
                for (int itemCnt = 0; itemCnt < listBase.Count; itemCnt++)
                {
                    if (listBase[itemCnt] != listTarget[itemCnt])
                    {
                        judge = false;
                        return judge;
                    }
                }
            }
            catch (Exception ex)
            {
                SSCommon.WriteLog("Exception::SystemRestore::" + MethodBase.GetCurrentMethod().Name + "::" + ex);
                throw;
            }
            return judge;
        }

        /// <summary>
        /// 同一チェック（先頭50件とそれ以降をそれぞれ並べ替えて比較）
        /// </summary>
        /// <param name="listBase">比較元</param>
        /// <param name="listTarget">比較先</param>
        /// <returns></returns>
        private bool IsPresenceLocation(List<string> listBase, List<string> listTarget)
        {
            // Stays false on every early return. It becomes true only after all blocks have
            // compared equal.
            bool judge = false;
            try
            {
                if (listBase.Count != listTarget.Count)
                {
                    return judge;
                }

                // Splits the lists into the first 50 items and the rest. Example: 120 items give
                // blocks [0,50) and [50,120). 30 items give a head of 30 and a tail of 0, which is
                // skipped.
                int headCount = Math.Min(listBase.Count, 50);
                int[] starts = new int[] { 0, headCount };
                int[] counts = new int[] { headCount, listBase.Count - headCount };
                for (int block = 0; block < starts.Length; block++)
                {
                    if (counts[block] <= 0)
                    {
                        continue;
                    }
                    // GetRange copies each block into its own array, so the sorting below leaves
                    // the callers' lists in their original order.
                    string[] baseItems = listBase.GetRange(starts[block], counts[block]).ToArray();
                    string[] targetItems = listTarget.GetRange(starts[block], counts[block]).ToArray();
                    // Sorting both blocks makes the comparison ignore order within a block. An
                    // item that moves across the 50-item boundary still counts as a difference.
                    Array.Sort(baseItems);
                    Array.Sort(targetItems);
                    for (int arrCnt = 0; arrCnt < baseItems.Length; arrCnt++)
                    {
                        if (baseItems[arrCnt] != targetItems[arrCnt])
                        {
                            return judge;
                        }
                    }
                }

                judge = true;
            }
            catch (Exception ex)
            {
                SSCommon.WriteLog("Exception::SystemRestore::" + MethodBase.GetCurrentMethod().Name + "::" + ex);
                throw;
            }
            return judge;
        }

        private bool CheckContactGroupTermNo(string strTarget)
        {
            // A key counts as a known terminal when it is present in either TerminalBaseList or
            // IPTerminalList.
            return MainDataList.TerminalBaseList.ContainsKey(strTarget) || MainDataList.IPTerminalList.ContainsKey(strTarget);
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the components container only when called from Dispose rather than from a
            // finalizer, then lets the base class release its own resources.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
