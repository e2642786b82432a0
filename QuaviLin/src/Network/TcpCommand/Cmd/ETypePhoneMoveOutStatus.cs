using System.ComponentModel;

namespace QuaviLin.Network.TcpCommand.Cmd
{
    /// <summary>
    /// お引っ越し端末 端末情報送信ステータス
    /// </summary>
    public enum ETypePhoneMoveOutStatus
    {
        /// <summary>成功</summary>
        [Description("成功")]
        Success = 0,

        /// <summary>部屋が存在しない</summary>
        [Description("部屋が存在しない")]
        NotFound = 1,

        /// <summary>電話機登録不可</summary>
        [Description("電話機登録不可")]
        NotPhoneRegister = 2,
    }
}
