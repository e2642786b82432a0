using System.ComponentModel;

namespace QuaviLin.Network.TcpCommand.Cmd
{
    /// <summary>
    /// 命令結果定義
    /// </summary>
    /// <remarks>Ix端末操作命令のレスポンス、及び命令失敗時に取得できる結果。</remarks>
    /// <remarks>Ix端末の規模が拡大すると命令結果が増える可能性がある。</remarks>
    public enum ECmdResult
    {
        /// <summary>成功</summary>
        [Description("成功")]
        Success,

        /// <summary>失敗</summary>
        [Description("失敗")]
        Failed,

        /// <summary>ID/パスワード不一致</summary>
        [Description("ID/パスワード不一致")]
        IdPasswordMissing,  

        /// <summary>実行不可（実行中）</summary>
        [Description("実行不可(実行中)")]
        CannotExec,

        /// <summary>通信エラー（応答なし。装置の結果ではなくツール側の状態）</summary>
        [Description("通信エラー")]
        CommunicationError,
    }

}
