using System.ComponentModel;
using DravoDex;
using QuaviLin.Network.TcpCommand;

namespace QuaviLin.Network.TcpCommand.Cmd
{
    /// <summary>
    /// 入退館ログ取得ステータス定義
    /// </summary>
    public enum EAccessControlLogGetStatus
    {
        /// <summary>成功</summary>
        [Description("成功")]
        Success,

        /// <summary>ログが存在しない</summary>
        [Description("ログが存在しない")]
        NotFound,
    }
}
