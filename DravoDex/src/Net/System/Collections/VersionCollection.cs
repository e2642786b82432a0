/*
 * Holds objects keyed by version strings and returns the one stored under the newest version that
 * doesn't exceed the requested one.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace DravoDex.Net.System.Collections
{
    /// <summary>
    /// ﾊﾞｰｼﾞｮﾝ付コレクション。指定version箇条以降で最は新しい箇条を返却
    /// </summary>
    public class VersionCollection<T>
    {
        private const string _ERRMSG_OUT_OF_VERSION = "指定されたversion({0})以下のobjectが登録されていません。";
        /// <summary>
        /// コレクション
        /// </summary>
        private readonly List<KeyValuePair<string, T>> _items;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="objects"></param>
        public VersionCollection(Dictionary<string, T> objects)
        {
            // Sorted newest first once here, so Get can stop at the first key that isn't above the
            // requested version. Keys compare as strings, not as numbers.
            _items = new List<KeyValuePair<string, T>>(objects
                .OrderByDescending(x => x.Key)
                .ToList()
                );
        }

        /// <summary>
        /// 指定バージョン用のobjectを返却
        /// </summary>
        /// <param name="version"></param>
        /// <returns></returns>
        public T Get(string version)
        {
            // For example, keys "1.0", "1.2" and "2.0" with version "1.5" skip "2.0" and return
            // the "1.2" object. When every key is above the version, FirstOrDefault yields the
            // default pair and an ArgumentOutOfRangeException is thrown.
            var result = _items.FirstOrDefault(x => version.CompareTo(x.Key) >= 0);

            if (!result.Equals(default(KeyValuePair<string, T>)))
            {
                return result.Value;
            }
            else
            {
                throw new ArgumentOutOfRangeException("version", string.Format(_ERRMSG_OUT_OF_VERSION, version));
            }
        }

        public T this[string version]
        {
            get
            {
                return this.Get(version);
            }
        }
    }
}
