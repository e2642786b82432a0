/*
 * Compares the per-device template versions installed with the tool against those recorded for the
 * loaded system, both read from MainDataList. It also copies the installed versions into the
 * system's list.
 */
using System.Linq;
using QuaviLin;
using SupportTool.ConfigFiles;

namespace SupportTool.Ixg.Models
{
    /// <summary>
    /// 機種ごとのひな形ファイルのバージョン
    /// (ツール設定: インストール済みのひな形、システム設定: システムが使っているひな形)
    /// </summary>
    public class TemplateFileCommon
    {
        public class TemplateFileVersion
        {
            public IxgConsts.EDeviceKbn DeviceKbn { get; }
            /// <summary>設定ファイルの KEYNAME</summary>
            public string KeyName { get; }
            public string TemplateVersion { get; set; } = string.Empty;

            public TemplateFileVersion(IxgConsts.EDeviceKbn deviceKbn, string keyName)
            {
                DeviceKbn = deviceKbn;
                KeyName = keyName;
            }
        }

        private static string _Version(System.Collections.Generic.IEnumerable<TemplateFileVersion> list, IxgConsts.EDeviceKbn deviceKbn)
        {
            // A device kind missing from the list yields an empty string, so a missing version and
            // an empty one compare equal.
            return list.FirstOrDefault(x => x.DeviceKbn == deviceKbn)?.TemplateVersion ?? string.Empty;
        }

        /// <summary>システムが使っているひな形がインストール済みのものと違う機種か (端末データの更新が必要)</summary>
        public bool IsUpdateTerm(IxgConsts.EDeviceKbn deviceKbn)
        {
            // Installed "1.2" against system "1.1" gives true; a kind absent from both lists gives
            // false.
            return _Version(MainDataList.SupportData.TemplateFileVersionList, deviceKbn) != _Version(MainDataList.SystemData.UseTemplateFileVersionList, deviceKbn);
        }

        /// <summary>システムが使うひな形のバージョンをインストール済みのものにする</summary>
        public void UpdateTemplateVersion()
        {
            // Only entries already in the system list are updated; kinds not installed become
            // empty, and no kinds are added.
            foreach (var use in MainDataList.SystemData.UseTemplateFileVersionList)
            {
                use.TemplateVersion = _Version(MainDataList.SupportData.TemplateFileVersionList, use.DeviceKbn);
            }
        }
    }
}
