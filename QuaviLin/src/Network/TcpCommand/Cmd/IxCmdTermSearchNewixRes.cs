using DravoDex.Net.System.Net.Cmd;
using System.ComponentModel;
using System.Net.NetworkInformation;

namespace QuaviLin.Network.TcpCommand.Cmd
{
    /// <summary>
    /// 端末検索応答コマンドデータクラス(NewIX以降の端末)
    /// </summary>
    [IxCmdMulticast()]
    public class IxCmdTermSearchNewixRes : IxCmdTermSearchResBase
    {
        /// <summary>
        /// 端末番号
        /// </summary>
        [CmdParamFixedString(34)]
        [Description("端末番号")]
        public string TermNo { get; set; } = string.Empty;

        /// <summary>
        /// 設置場所
        /// </summary>
        [CmdParamFixedString(72)]
        [Description("設置場所")]
        public string Location { get; set; } = string.Empty;

        /// <summary>
        /// ファームウェアバージョン
        /// </summary>
        [CmdParamFixedString(4)]
        [Description("ファームウェア バージョン")]
        public string FirmwareVersion { get; set; } = string.Empty;
    }

    /// <summary>
    /// 端末検索応答コマンドデータクラス(デジタルミラー以降の端末)
    /// </summary>
    [IxCmdMulticast()]
    public class IxCmdTermSearchIxgDm7Res : IxCmdTermSearchNewixRes
    {
        /// <summary>
        /// ファームウェアバージョン(Sub CPU)
        /// </summary>
        [CmdParamFixedString(4)]
        [Description("ファームウェア バージョン(Sub CPU)")]
        public string FirmwareVersionSub { get; set; } = string.Empty;
    }

    /// <summary>
    /// 端末検索応答コマンドデータクラス(IXG Phase1A)
    /// </summary>
    [IxCmdMulticast()]
    public class IxCmdTermSearchIxgPhase1ARes : IxCmdTermSearchIxgDm7Res
    {
        /// <summary>
        /// 区画番号
        /// </summary>
        [CmdParamFixedString(2)]
        [Description("棟番号")]
        public string TouNo { get; set; } = string.Empty;

        /// <summary>
        /// 部屋番号
        /// </summary>
        [CmdParamFixedString(10)]
        [Description("部屋番号")]
        public string RoomNo { get; set; } = string.Empty;
    }
}
