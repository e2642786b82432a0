using System.ComponentModel;

namespace QuaviLin.Network.TcpCommand.Cmd
{
    /// <summary>
    /// データ更新 / 削除
    /// </summary>
    public enum EDataUpdateType
    {
        /// <summary>更新</summary>
        [Description("更新")]
        Update = 1,
        /// <summary>削除</summary>
        [Description("削除")]
        Delete = 2
    }
}
