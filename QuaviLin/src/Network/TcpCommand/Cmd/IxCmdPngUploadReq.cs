using DravoDex.Net.System.Net.Cmd;
using System.ComponentModel;

namespace QuaviLin.Network.TcpCommand.Cmd
{
    /// <summary>
    /// 画像ファイルアップロード通知要求データクラス
    /// </summary>
    [Description("画像ファイルアップロード通知")]
    public class IxCmdPngUploadReq : IxCmdReqBase
    {
        /// <summary>
        /// コマンド番号
        /// </summary>
        public override int CmdNo => 28;

        /// <summary>
        /// 定義名(変数)
        /// </summary>
        public override string DefinitionName => "MESSAGETYPE_PNG_UPLOAD";

        /// <summary>
        /// 画像データ更新データ種別
        /// </summary>
        [CmdParamEnum(1)]
        [Description("画像データ更新データ種別")]
        public EImageUpdateDataType ImageUpdateDataType { get; set; }

        /// <summary>
        /// 更新種別
        /// </summary>
        [CmdParamEnum(1)]
        [Description("更新種別")]
        public EDataUpdateType DataUpdateType { get; set; }

        /// <summary>
        /// ファイル名
        /// </summary>
        [CmdParamFixedString(64)]
        [Description("ファイル名")]
        public string FileName { get; set; } = string.Empty;
    }
}
