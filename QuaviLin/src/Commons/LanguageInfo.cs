/*
 * Holds a language abbreviation and a flag for whether kana data is needed. Only the constructor
 * sets them here, because both setters are private.
 */
namespace QuaviLin.Commons
{
    public class LanguageInfo
    {
        /// <summary>言語略称</summary>
        public string Abbreviation
        {
            get;
            private set;
        }

        /// <summary>カナデータ必要判断</summary>
        public bool NeedKana
        {
            get;
            private set;
        }

        /// <summary>コンストラクタ</summary>
        /// <param name="_abbreviation">略称</param>
        /// <param name="_needKana">カナ利用可判断</param>
        public LanguageInfo(string _abbreviation,
                            bool _needKana)
        {
            // Stored as given, with no check for null or empty.
            Abbreviation = _abbreviation;
            NeedKana = _needKana;
        }
    }
}
