using QuaviLin.Commons;
using QuaviLin.Security;
using QuaviLin.SupervisionTool.Files;
using QuaviLin.SupportTool;
using System.IO;

namespace QuaviLin.SupervisionTool
{
    /// <summary>
    /// The SupervisionTool settings file: the same KEYNAME/VALUE layout as SupportSoft.Config.
    /// </summary>
    public static class SupervisionToolSettingDictionary
    {
        /// <summary>
        /// Adds the keys of defaultFile (the new version's settings file) that settingsFile lacks,
        /// keeping every value it has, then encrypts the address list in the settings file's
        /// folder with the SupervisionTool entropy. A second run changes nothing.
        /// </summary>
        public static void Upgrade(string settingsFile, string defaultFile)
        {
            SupportSoftSettingDictionary.Upgrade(settingsFile, defaultFile, null);

            DPAPIUtil.SetOptionalEntropy(IxCmdEncryptor.GetSupervisionToolOptionalEntropy());
            SettingAddressListFile.Upgrade(Path.GetDirectoryName(Path.GetFullPath(settingsFile)));
        }
    }
}
