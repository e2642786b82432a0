using DravoDex.Net.System.Net.Cmd;
using System.ComponentModel;

namespace QuaviLin.Network.TcpCommand.Cmd
{
    /// <summary>
    /// CSR作成要求コマンドデータクラス
    /// </summary>
    [Description("CSR作成要求")]
    public class IxCmdCsrCreateReq : IxCmdReqBase
    {
        /// <summary>
        /// コマンド番号
        /// </summary>
        public override int CmdNo => 32;

        /// <summary>
        /// 定義名(変数)
        /// </summary>
        public override string DefinitionName => "MESSAGETYPE_CSR_CREATE";

        /// <summary>
        /// 国
        /// </summary>
        [CmdParamFixedString(2)]
        [Description("国")]
        public string Country { get; set; } = string.Empty;

        /// <summary>
        /// 都道府県
        /// </summary>
        [CmdParamFixedString(128)]
        [Description("都道府県")]
        public string StateOrProvince { get; set; } = string.Empty;

        /// <summary>
        /// 市区町村
        /// </summary>
        [CmdParamFixedString(128)]
        [Description("市区町村")]
        public string Locality { get; set; } = string.Empty;

        /// <summary>
        /// 組織
        /// </summary>
        [CmdParamFixedString(64)]
        [Description("組織")]
        public string Organization { get; set; } = string.Empty;

        /// <summary>
        /// 部署
        /// </summary>
        [CmdParamFixedString(64)]
        [Description("部署")]
        public string Department { get; set; } = string.Empty;

        /// <summary>
        /// コモンネーム
        /// </summary>
        [CmdParamFixedString(64)]
        [Description("コモンネーム")]
        public string CommonName { get; set; } = string.Empty;
    }
}
