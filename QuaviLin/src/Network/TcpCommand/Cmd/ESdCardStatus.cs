using System.ComponentModel;

namespace QuaviLin.Network.TcpCommand.Cmd
{
    /// <summary>
    /// ＳＤカード状態定義
    /// </summary>
    public enum ESdCardStatus
    {
        /// <summary>ＳＤカードなし</summary>
        [Description("SDカードなし")]
        Nothing = 0,

        /// <summary>ＳＤカード正常</summary>
        [Description("SDカード正常")]
        Mounted = 1,

        /// <summary>ＳＤカード異常</summary>
        [Description("SDカード異常")]
        Error = 2,

        /// <summary>ＳＤカード・ファイルフル</summary>
        [Description("SDカード ファイル・フル")]
        DiskFull = 3
    }
}
