using System.ComponentModel;

namespace QuaviLin.Network.TcpCommand.Cmd
{
    /// <summary>
    /// 画像更新データ種別
    /// </summary>
    public enum EImageUpdateDataType
    {
        /// <summary>イメージ画像1</summary>
        [Description("イメージ画像1")]
        Image1 = 1,

        /// <summary>イメージ画像2</summary>
        [Description("イメージ画像2")]
        Image2 = 2,

        /// <summary>可変スペース画像</summary>
        [Description("可変スペース画像")]
        VariableSpace = 4,

        /// <summary>WELCOME画像</summary>
        [Description("WELCOME画像")]
        Welcome = 8,

        /// <summary>QRコード画像</summary>
        [Description("QRコード画像")]
        QrCode = 16
    }
}
