/*
 * Opens a folder in Windows Explorer by running explorer.exe from the Windows directory with the
 * path in quotes, prefixed by the /root switch when root is true.
 */
using System;
using System.Diagnostics;
using System.IO;
using DravoDex.Net.System;

namespace DravoDex.Net.Win32
{
    public class ExplorerUtil
    {
        public static void OpenFolder(string folderPath, bool root = false)
        {
            ProcessUtil.Exec(
                Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Windows), "explorer.exe"),
                ProcessWindowStyle.Normal,
                $"{(root ? "/root," : "")}\"{folderPath}\"");
        }
    }
}
