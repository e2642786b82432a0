/*
 * Reads KEY=VALUE template lines into a terminal's base or settings dictionary; the caller's lines
 * array acts as a cache, so a second call with the same array does not reread the file.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using QuaviLin.Commons;

namespace SupportTool.ConfigFiles
{
    /// <summary>
    /// 機種のひな形設定ファイル (KEY=VALUE) の読込
    /// lines が空なら file を読み、読んだ行を lines に返す (続けて呼ぶ時は同じ行を使う)
    /// </summary>
    public static class TemplateSetting
    {
        private static IEnumerable<string[]> _KeyValues(string file, ref string[] lines)
        {
            if (lines == null || lines.Length == 0) lines = File.ReadAllLines(file, SettingFile.TextEncoding);
            // Lines that LineDecode turns into null are skipped; element 0 is the key and element
            // 1 the value, and a repeated key keeps its last value.
            return lines.Select(SettingFile.LineDecode).Where(x => x != null);
        }

        /// <summary>基本データに読み込む</summary>
        public static void BaseDataRead(string file, ref TerminalBaseDataList tbData, ref string[] lines, bool bClear)
        {
            // Only BaseDataRead can clear first; DataRead always merges into the existing entries.
            if (bClear) tbData.AllClear();
            foreach (var kv in _KeyValues(file, ref lines)) tbData.TerminalData[kv[0]] = kv[1];
        }

        /// <summary>設定データに読み込む</summary>
        public static void DataRead(string file, ref TerminalDataList tdData, ref string[] lines)
        {
            foreach (var kv in _KeyValues(file, ref lines)) tdData.TerminalData[kv[0]] = kv[1];
        }
    }
}
