using System.ComponentModel;

namespace QuaviLin.Network.TcpCommand.Cmd
{
    /// <summary>
    /// SIM認証結果
    /// </summary>
    public enum ETypeCertificationResult
    {
        /// <summary>成功</summary>
        [Description("成功")]
        Success = 0,

        /// <summary>失敗</summary>
        [Description("失敗")]
        Failed = 1,
    }
}
