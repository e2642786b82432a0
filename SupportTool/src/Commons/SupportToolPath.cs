/*
 * Builds the system temp folder paths and rebuilds folders as hidden; the temp path is recomputed
 * on every read, so it follows the currently loaded system directory.
 */
using System.IO;

namespace SupportTool.Commons
{
    /// <summary>
    /// システムの作業フォルダのパス
    /// </summary>
    public static class SupportToolPath
    {
        /// <summary>システムの作業フォルダ (&lt;システム&gt;\temp)</summary>
        public static string ThingTempDirectoryPath => Path.Combine(SSCommon.g_LoadSystemDirectry, "temp");

        /// <summary>端末ごとの作業フォルダ</summary>
        public static string ThingTempTermDirectoryPath(string termNo)
        {
            return QuaviLin.Commons.SettingFile.TempDirGet(ThingTempDirectoryPath, termNo);
        }

        /// <summary>フォルダを空にして隠し属性で作り直す</summary>
        public static void HiddenDirectoryReCreate(string path)
        {
            // The recursive delete removes all contents first, and the existence check avoids an
            // exception when the folder is absent.
            if (Directory.Exists(path)) Directory.Delete(path, true);
            SSCommon.HiddenCreateFolder(path);
        }
    }
}
