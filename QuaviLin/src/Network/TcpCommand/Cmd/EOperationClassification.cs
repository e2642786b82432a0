using System.ComponentModel;

namespace QuaviLin.Network.TcpCommand.Cmd
{
    /// <summary>
    /// 操作区分
    /// </summary>
    public enum EOperationClassification
    {
        /// <summary>PINコード</summary>
        [Description("PINコード")]
        PinCode = 1,

        /// <summary>PUKコード</summary>
        [Description("PUKコード")]
        PukCode = 2
    }
}
