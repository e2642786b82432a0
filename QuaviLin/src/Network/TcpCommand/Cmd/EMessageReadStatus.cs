using System.ComponentModel;

namespace QuaviLin.Network.TcpCommand.Cmd
{
    /// <summary>
    /// 既読・未読状態
    /// </summary>
    /// <remarks>Ix端末操作命令のレスポンス、及び命令失敗時に取得できる結果。</remarks>
    public enum EMessageReadStatus
    {
        /// <summary>未読</summary>
        [Description("未読")]
        UnRead = 0,

        /// <summary>既読</summary>
        [Description("既読")]
        Read = 1,

        /// <summary>該当メッセージIDなし</summary>
        [Description("該当メッセージIDなし")]
        NotExist = 2,
    }
}
