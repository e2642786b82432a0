/*
 * Logs the path of an output file or folder as one info entry.
 */
using DravoDex.Net.Application;

namespace SupportTool.Ixg.Models
{
    /// <summary>
    /// ログ出力の共通処理
    /// </summary>
    public static class WriteLogCommon
    {
        /// <summary>
        /// 出力したファイル（フォルダ）のパスをログに残す
        /// </summary>
        public static void OutputFilePathToLog(string filePath)
        {
            AppCommon.Logger.Info($"Output file: [{filePath}]");
        }
    }
}
