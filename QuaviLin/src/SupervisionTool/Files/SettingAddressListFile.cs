/*
 * Converts the address list file in a folder into its encrypted form once. Upgrade picks the first
 * file found among the _ENC name, FILE_NAME and _FILE_NAME_OLD. UpgradeFile rewrites that file in
 * place with a fixed header and one encrypted column per line, then renames it to the _ENC name,
 * whose presence makes later calls return at once.
 */
using DravoDex.Net.Application;
using QuaviLin.Commons;
using System;
using System.IO;
using System.Linq;
using System.Text;

namespace QuaviLin.SupervisionTool.Files
{
    public static class SettingAddressListFile
    {
        private const string _FILE_NAME_OLD = "SettingAddressList.txt";
        public const string FILE_NAME = @"IXGSettingAddressList.txt";
        public const string FILE_NAME_ENC = @"IXGSettingAddressList_ENC.txt";

        const string _SEPARATOR_DATA = "&&&";

        private const int _INDEX_ADDRESS_PASSWORD = 8;

        public static void Upgrade(string dirPath)
        {
            var encFilePath = Path.Combine(dirPath, FILE_NAME_ENC);
            if (File.Exists(encFilePath))
            {
                // 終了
                AppCommon.Logger?.Info(@"Address book file encryption already completed");
                return; 
            }

            var currentPath = Path.Combine(dirPath, FILE_NAME);
            // When FILE_NAME exists, the _FILE_NAME_OLD file is not converted, even if both files
            // are present.
            if (File.Exists(currentPath))
            {
                UpgradeFile(currentPath, encFilePath);
                return;
            }

            var oldVersionPath = Path.Combine(dirPath, _FILE_NAME_OLD);
            if (File.Exists(oldVersionPath))
            {
                UpgradeFile(oldVersionPath, encFilePath);
            }
        }

        private static void UpgradeFile(string targetFilePath, string upgradeFilePath)
        {
            AppCommon.Logger?.Debug($"Load: File[{targetFilePath}]");

            // The whole file is read, and its bytes are kept for restoring, before the
            // StreamWriter below truncates it.
            var lines = File.ReadAllLines(targetFilePath, Encoding.UTF8);
            var originalBytes = File.ReadAllBytes(targetFilePath);
            // The first line is dropped and replaced by the fixed header written below; an empty
            // file yields only the header.
            var convertedAddressListList = lines.Skip(1);

            try
            {
                using (var wr = new StreamWriter(targetFilePath, false, Encoding.UTF8))
                {
                    wr.Write($@"SupervisionToolSettingData");
                    wr.Write(wr.NewLine);

                    foreach (var dataAddressList in convertedAddressListList)
                    {
                        var columns = dataAddressList.Split( new string[] { _SEPARATOR_DATA }, StringSplitOptions.None).ToList();

                        // Column 8 is the ninth field, so lines with fewer than nine fields are
                        // written back unchanged.
                        if (columns.Count > _INDEX_ADDRESS_PASSWORD)
                        {
                            columns[_INDEX_ADDRESS_PASSWORD] = DPAPIUtil.Encrypt(columns[_INDEX_ADDRESS_PASSWORD]);
                        }

                        var writeLineText = string.Join(_SEPARATOR_DATA, columns);

                        wr.WriteLine(writeLineText);
                    }
                }
            }
            catch (Exception error)
            {
                // On failure the original content is written back and no _ENC file is created.
                AppCommon.Logger.Error(error, error.Message);

                File.WriteAllBytes(targetFilePath, originalBytes);
                return;
            }

            AppCommon.Logger?.Debug($"Address list file upgrade: [{targetFilePath}]->[{upgradeFilePath}]");

            // The move happens only after a complete rewrite, so a failed run leaves the source
            // name in place for the next Upgrade to retry.
            File.Move(targetFilePath, upgradeFilePath);
        }
    }
}
