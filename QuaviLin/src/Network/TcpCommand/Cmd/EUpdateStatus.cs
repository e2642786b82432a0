using System.ComponentModel;

namespace QuaviLin.Network.TcpCommand.Cmd
{
    /// <summary>
    /// 更新状態定義
    /// </summary>
    public enum EUpdateStatus
    {
        /// <summary>更新中</summary>
        [Description("更新中")]
        InProgress = 0,

        /// <summary>完了</summary>
        [Description("完了")]
        Complete = 1,
    }
}
