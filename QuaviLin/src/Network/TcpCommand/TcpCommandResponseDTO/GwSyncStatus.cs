using System.Diagnostics.CodeAnalysis;

namespace QuaviLin.Network.TcpCommand.TcpCommandResponseDTO
{
    /// <summary>
    /// GW連動ステータス定義
    /// </summary>
    public enum GwSyncStatus
    {
        /// <summary>更新中</summary>
        Updating = 0,

        /// <summary>完了</summary>
        Completed = 1,

        /// <summary>未実施</summary>
        Nothing = 2,
    }
}
