using Newtonsoft.Json;
using QuaviLin.Network.Aws;               // サーバー定義

namespace QuaviLin.Network.Aws
{
    /// <summary>
    /// アプリー登録状態
    /// </summary>
    public enum EAppRegistrationStatus
    {
        /// <summary>未登録</summary>
        NotRegistered = 0,

        /// <summary>登録済み</summary>
        Registered = 1,
    }

    /// <summary>
    /// システムID
    /// </summary>
    /// <remarks>バージョン管理サーバー上でシステムを識別するための情報</remarks>
    public static class SystemId
    {
        /// <summary>
        /// Sent as a string, not a number, to identify this system on the version server; changing
        /// it points lookups at a different system.
        /// </summary>
        public const string IXG = "3";
    }
}
