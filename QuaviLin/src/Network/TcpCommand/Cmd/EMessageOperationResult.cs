using System.ComponentModel;

namespace QuaviLin.Network.TcpCommand.Cmd
{
    /// <summary>
    /// メッセージ操作結果
    /// </summary>
    /// <remarks>Ix端末操作命令のレスポンス、及び命令失敗時に取得できる結果。</remarks>
    public enum EMessageOperationResult
    {
        /// <summary>成功</summary>
        [Description("成功")]
        Success = 0,

        /// <summary>失敗</summary>
        [Description("失敗")]
        Failed = 1,

        /// <summary>該当メッセージIDなし</summary>
        [Description("該当メッセージIDなし")]
        NotFound = 2, 
    }

}
