using System.Drawing;

namespace SupportTool.Commons
{
    /// <summary>
    /// 処理状況列の文字色
    /// </summary>
    public static class StatusCommon
    {
        /// <summary>完了</summary>
        public static readonly Color ColorFin = Color.Blue;
        /// <summary>失敗</summary>
        public static readonly Color ColorFailure = Color.Red;
        /// <summary>未実行・実行中</summary>
        public static readonly Color ColorDefault = Color.Black;
    }
}
