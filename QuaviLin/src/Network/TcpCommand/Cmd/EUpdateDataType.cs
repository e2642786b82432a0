using System;
using System.ComponentModel;
using DravoDex;

namespace QuaviLin.Network.TcpCommand.Cmd
{
    /// <summary>
    /// データ更新種別
    /// </summary>
    public enum EUpdateDataType
    {
        /// <summary>基本情報</summary>
        [Obsolete("AllInfoを使用してください")]
        [Description("基本情報")]
        BaseDataInfo = 1,

        /// <summary>システム情報</summary>
        [Obsolete("AllInfoを使用してください")]
        [Description("システム情報")]
        SystemInfo = 2,

        /// <summary>ネットワーク設定</summary>
        [Obsolete("AllInfoを使用してください")]
        [Description("ネットワーク設定")]
        NetworkSetting = 3,

        /// <summary>接点仕様設定</summary>
        [Obsolete("AllInfoを使用してください")]
        [Description("接点仕様設定")]
        RingTone = 4,

        /// <summary>呼び出し通話設定</summary>
        [Obsolete("AllInfoを使用してください")]
        [Description("呼び出し通話設定")]
        CallSetting = 5,

        /// <summary>機器本体設定</summary>
        [Obsolete("AllInfoを使用してください")]
        [Description("機器本体設定")]
        BodyEquipment = 6,

        /// <summary>機能設定</summary>
        [Obsolete("AllInfoを使用してください")]
        [Description("機能設定")]
        FunctionSetting = 7,

        /// <summary>メンテナンス</summary>
        [Obsolete("AllInfoを使用してください")]
        [Description("メンテナンス")]
        Maintenance = 8,

        /// <summary>全設定</summary>
        [Description("全設定")]
        AllInfo = 11
    }

}
