/*
 * Help entries for list columns, built on demand from MainDataList.HeaderCaptions with NodeName
 * taken from each caption's Code1; the other text fields start empty.
 */
using System.Collections.Generic;
using System.Linq;

namespace SupportTool.ConfigFiles
{
    /// <summary>
    /// 一覧の列ごとのヘルプ(説明・値・初期値・備考)。列のキー名で引く
    /// </summary>
    public class ListHelpData
    {
        private static Dictionary<string, ListHelpData> _helpDataList = new Dictionary<string, ListHelpData>();

        public string KeyName { get; set; } = string.Empty;
        /// <summary>項目名</summary>
        public string NodeName { get; set; } = string.Empty;
        public string Description { get; set; } = string.Empty;
        public string Value { get; set; } = string.Empty;
        public string Initial { get; set; } = string.Empty;
        public string Remark { get; set; } = string.Empty;

        /// <summary>
        /// 列のヘルプ一覧。ヘッダー表示ファイルの各列(読み込み済みの見出し)に一つずつあり、項目名は見出しの1行目
        /// </summary>
        public static Dictionary<string, ListHelpData> HelpDataList
        {
            get
            {
                // Rebuilt only when the count differs from HeaderCaptions; a rebuild creates every
                // entry anew, dropping text set on the old ones, and duplicate KeyName values
                // would make ToDictionary throw.
                if (_helpDataList.Count != MainDataList.HeaderCaptions.Count)
                {
                    _helpDataList = MainDataList.HeaderCaptions.Values.ToDictionary(x => x.KeyName, x => new ListHelpData { KeyName = x.KeyName, NodeName = x.Code1 });
                }
                return _helpDataList;
            }
        }
    }
}
