/*
 * Maps DB version folder names to series and version strings, splitting each name at its first
 * separator.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace SupportTool.Ixg.Models
{
    /// <summary>
    /// DBバージョン。Config\DbVersions の各フォルダ名は "シリーズ-バージョン"（例 "05.00-00.48"）。
    /// </summary>
    public static class DbVersionsUtil
    {
        private const string _SEPARATOR = "-";

        /// <summary>M_VERSION のシリーズとバージョンを "05.00-00.48" の形にします。</summary>
        public static string FullVersionGet(string seriesCd, string versionCd) => seriesCd + _SEPARATOR + versionCd;

        /// <summary>シリーズとバージョンのフォルダ名を返します。</summary>
        public static string VersionDirNameGet(string seriesCd, string versionCd) => FullVersionGet(seriesCd, versionCd);

        /// <summary>フォルダ内のバージョンを、シリーズごとに昇順で返します。</summary>
        public static Dictionary<string, List<string>> DbVersions(string dbVersionsDirPath)
        {
            // Folders without "-" are ignored; "05.00-00.48" and "05.00-00.10" give key "05.00"
            // with ["00.10", "00.48"], and "a-b-c" gives key "a" with version "b-c".
            return Directory.GetDirectories(dbVersionsDirPath)
                .Select(Path.GetFileName)
                .Where(x => x.Contains(_SEPARATOR))
                .GroupBy(x => x.Substring(0, x.IndexOf(_SEPARATOR, StringComparison.Ordinal)))
                .ToDictionary(x => x.Key, x => x.Select(y => y.Substring(x.Key.Length + _SEPARATOR.Length)).OrderBy(y => y, StringComparer.Ordinal).ToList());
        }
    }
}
