/*
 * Holds one terminal's settings as a key-to-text dictionary, and derives device-specific digit
 * limits and login pairs from it. Values are read through SSCommon.TBDataListRead. The digit
 * limits look up the stored device type in MainDataList.DeviceTypes and return 0 when that type is
 * unknown.
 */
using QuaviLin;
using QuaviLin.Commons;
using DravoDex.Net.Application;
using SupportTool.Commons;
using System;
using System.Collections.Generic;

namespace SupportTool.ConfigFiles
{
    public class TerminalBaseDataList
    {
        #region データ部
        /// <summary>
        /// 内容
        /// </summary>
        public Dictionary<string, string> TerminalData { get; set; } = new Dictionary<string, string>();
        /// <summary>
        /// 設定リスト
        /// </summary>
        public List<string> SettingList { get; set; } = new List<string>();
        /// <summary>
        /// 編集したファイルを保存するために使用。(ResetUnsetting メソッドで使用)
        /// </summary>
        public List<string> AllSettingList { get; set; } = new List<string>();
        #endregion


        /// <summary>
        /// 全データクリア
        /// </summary>
        public void AllClear()
        {
            // Only TerminalData is emptied; SettingList and AllSettingList keep their contents.
            // The catch rethrows the exception unchanged.
            try
            {
                TerminalData.Clear();
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// データをリードする
        /// </summary>
        /// <param name="keyName"></param>
        /// <returns></returns>
        public string TerminalDataRead(string keyName)
        {
            return SSCommon.TBDataListRead(this, keyName);
        }

        /// <summary>
        /// 機器ごとの機器No.、端子番号の桁数
        /// </summary>
        public int TermNoDigitsMax
        {
            get
            {
                string deviceType = TerminalDataRead("BI_DEVICE_TYPE");
                // A missing or unregistered device type is logged together with the node number
                // and gives 0 instead of throwing.
                if (!MainDataList.DeviceTypes.TryGetValue(deviceType, out var dt))
                {
                    AppCommon.Logger.Error("TermNo[" + TerminalDataRead("BI_NODE_NO") + "]: DeviceTypes[" + deviceType + "] NOT FOUND");
                    return 0;
                }
                return Device.TermNoDigitMax(dt.KeyName);
            }
        }

        /// <summary>
        /// 機器ごとの暗証番号の桁数
        /// </summary>
        public int UnlockKeyDigitsMax
        {
            get
            {
                string deviceType = TerminalDataRead("BI_DEVICE_TYPE");
                // Same lookup and fallback as TermNoDigitsMax; only the limit requested from
                // Device differs.
                if (!MainDataList.DeviceTypes.TryGetValue(deviceType, out var dt))
                {
                    AppCommon.Logger.Error("TermNo[" + TerminalDataRead("BI_NODE_NO") + "]: DeviceTypes[" + deviceType + "] NOT FOUND");
                    return 0;
                }
                return Device.UnlockKeyDigitMax(dt.KeyName);
            }
        }

        /// <summary>
        /// Only the communication ID decides which pair comes first. With an empty ID the result is
        /// (admin ID, admin password, "", ""). Otherwise it is (communication ID, communication
        /// password, admin ID, admin password), even when the communication password is empty.
        /// </summary>
        public void GetCommunicationIdPassword(out string id, out string password, out string id2, out string password2)
        {
            string deviceId = SSCommon.TBDataListRead(this, "BI_ADMIN_ID");
            string devicePassword = SSCommon.TBDataListRead(this, "BI_ADMIN_PASS");
            string commId = SSCommon.TBDataListRead(this, "BI_COMMUNICATION_MEMO_A");
            string commPassword = SSCommon.TBDataListRead(this, "BI_COMMUNICATION_MEMO_B");

            if (string.IsNullOrEmpty(commId))
            {
                id = deviceId;
                password = devicePassword;
                id2 = string.Empty;
                password2 = string.Empty;
                return;
            }

            id = commId;
            password = commPassword;
            id2 = deviceId;
            password2 = devicePassword;
        }
    }
}
