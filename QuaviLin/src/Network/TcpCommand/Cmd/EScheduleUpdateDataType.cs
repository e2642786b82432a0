using System;
using System.ComponentModel;

namespace QuaviLin.Network.TcpCommand.Cmd
{
    /// <summary>
    /// 無人応答スケジュール更新データ種別
    /// </summary>
    [FlagsAttribute]
    public enum EScheduleUpdateDataType
    {
        /// <summary>出力端子制御</summary>
        [Description("出力端子制御")]
        ContactOutput = 1,

        /// <summary>呼出グループ切替</summary>
        [Description("呼出グループ切替")]
        CallGroupSwitch = 2,

        /// <summary>録音設定</summary>
        [Description("録音設定")]
        RecordSound = 4,

        /// <summary>チャイム</summary>
        [Description("チャイム")]
        Chime = 8,

        /// <summary>転送設定</summary>
        [Description("転送設定")]
        Transfer = 16,

        /// <summary>呼出規制</summary>
        [Description("呼出規制")]
        CallRestriction = 32,

        /// <summary>すべてのスケジュール設定（IXG-DM7関連を除く）</summary>
        [Description("すべてのスケジュール設定(IXG-DM7以外)")]
        All = ContactOutput | CallGroupSwitch | RecordSound | Chime,

        /// <summary>すべてのスケジュール設定（IXG-DM7関連を含む）</summary>
        [Description("すべてのスケジュール設定(IXG-DM7)")]
        AllForDm7 = All | CallRestriction,
    }
}
