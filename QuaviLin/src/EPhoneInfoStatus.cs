using DravoDex;

namespace QuaviLin
{
    namespace SupportTool
    {
        /// <summary>
        /// 電話基本情報取得用のステータス定義
        /// </summary>
        public enum EPhoneInfoStatus
        {
            /// <summary>未取得</summary>
            Unknown = -1,
            /// <summary>成功</summary>
            Success = 0,
            /// <summary>無線モジュール初期化エラー</summary>
            WirelessModuleInitializeError = 1
        }
    }
}
