namespace SupportTool.ConfigFiles
{
    /// <summary>
    /// サウンド一覧の表示用リスト
    /// </summary>
    public class SoundList
    {
        /// <summary>
        /// 番号（IXに送る用）
        /// </summary>
        public int m_no { get; set; }
        /// <summary>
        /// ファイル名
        /// </summary>
        public string m_fname { get; set; }
        /// <summary>
        /// ファイルのバイトサイズ
        /// </summary>
        public long m_size { get; set; }
    }
}
