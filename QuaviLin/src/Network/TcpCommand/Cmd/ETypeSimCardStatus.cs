using System.ComponentModel;

namespace QuaviLin.Network.TcpCommand.Cmd
{
    /// <summary>
    /// ＳＩＭカード状態定義
    /// </summary>
    public enum ETypeSimCardStatus
    {
        /// <summary>ＳＩＭカード状態 未ロック</summary>
        [Description("SIMカード未ロック")]
        Unlocked = 0,
        /// <summary>ＳＩＭカード状態 ロック</summary>
        [Description("SIMカードロック")]
        Lock = 1,
        /// <summary>ＳＩＭカード状態 完全ロック</summary>
        [Description("SIMカード完全ロック")]
        FullLock = 2
    }

}
