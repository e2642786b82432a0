/*
 * Rebuilds the device type tables from Config\DeviceType.XML under the application path. Each
 * child of the root element becomes one entry: SUBDEVICE elements go to DeviceSubTypes and every
 * other element goes to DeviceTypes.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using QuaviLin;
using SupportTool.ConfigFiles;

namespace SupportTool.Commons
{
    public static partial class SSCommon
    {
        /// <summary>
        /// 機器種別ファイル(Config\DeviceType.XML)を読み込む。DEVICEはDeviceTypes、SUBDEVICEはDeviceSubTypesへ入れる。
        /// キーとSettingDataはKBN(EDeviceKbn/EDeviceSubKbnの名前)の数値。ほかの属性は同じ名前(大文字)のプロパティに入れる
        /// </summary>
        public static void DeviceTypeFileLoad()
        {
            // Both tables are emptied before reading, so no entry from an earlier load survives.
            // An exception part way through leaves only the entries read so far.
            MainDataList.DeviceTypes.Clear();
            MainDataList.DeviceSubTypes.Clear();
            foreach (var element in XDocument.Load(g_ApplicationPath + @"\Config\DeviceType.XML").Root.Elements())
            {
                bool sub = element.Name.LocalName == "SUBDEVICE";
                DeviceTypeData data = sub ? new DeviceSubTypeData() : new DeviceTypeData();
                foreach (var attr in element.Attributes())
                {
                    // An attribute fills a property only when the property name in upper case
                    // equals the attribute name exactly. Attributes with no matching property are
                    // ignored.
                    data.GetType().GetProperties().FirstOrDefault(x => x.Name.ToUpperInvariant() == attr.Name.LocalName)?.SetValue(data, attr.Value);
                }
                // KBN must name a member of the enum or Enum.Parse throws. A member whose value is
                // 5 gives the key "5". This replaces any SettingData value an attribute set.
                data.SettingData = ((int)Enum.Parse(sub ? typeof(IxgConsts.EDeviceSubKbn) : typeof(IxgConsts.EDeviceKbn), (string)element.Attribute("KBN"))).ToString();
                // Two elements with the same KBN value leave only the later one in the table.
                if (sub) MainDataList.DeviceSubTypes[data.SettingData] = (DeviceSubTypeData)data;
                else MainDataList.DeviceTypes[data.SettingData] = data;
            }
        }
    }
}
