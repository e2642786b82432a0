using System.ComponentModel;

namespace QuaviLin.Network.TcpCommand.Cmd
{
    /// <summary>
    /// 端末初期化種別
    /// </summary>
    public enum ETermInitType
    {
        /// <summary>工場リセット</summary>
        [Description("工場出荷状態に戻す")]
        FactoryReset = 0,

        /// <summary>ユーザ設定初期化</summary>
        [Description("ユーザー設定初期化")]
        UserSettingInit = 1,
    }
}
