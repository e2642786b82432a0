namespace SupportTool.Commons
{
    /// <summary>
    /// 文字列定数
    /// </summary>
    public static class SSConstString
    {
        /// <summary>メッセージ中の置換箇所</summary>
        public const string ReplaceString = "[ReplaceString]";
    }
}
