/*
 * Loads a US ZIP code lookup from a JSON file once, in the constructor, and exposes it read-only.
 */
using DravoDex.Localization.Us;

namespace SupportTool.Ixg.Models
{
    /// <summary>米国の郵便番号(ZIP)から州・市を引く辞書</summary>
    public class UsZipsDb
    {
        /// <summary>ZIP → 州と市の一覧</summary>
        public UsZipsInfo UsZips { get; }

        /// <param name="filePath">ZIPのJSONファイル（<see cref="UsZipsFile"/>の形式）</param>
        public UsZipsDb(string filePath)
        {
            UsZips = UsZipsFile.LoadFromFile(filePath);
        }
    }
}
