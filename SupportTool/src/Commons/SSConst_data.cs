/*
 * Part of SSConst. It supplies the SIP signaling port, read from ConfigFiles.MainDataList tree
 * menu nodes under a fixed key. It also holds fixed default ID and password pairs for the admin,
 * user, ONVIF and RTSP accounts, and the IDs that a system ID setting must not take.
 */
namespace SupportTool.Commons
{
    // ************************************************************************************************** //
    // ************************************************************************************************** //
    // ************************************************************************************************** //
    // Data や　Id をこちらには定義しないで、

    // ConfigFiles.MainDataList　で　定義するようにします

    // ************************************************************************************************** //
    // ************************************************************************************************** //
    // ************************************************************************************************** //
    public partial class SSConst
    {

        // **************************************************************************************************  //

        /// <summary>
        /// SIPシグナリングポートの値を返却
        /// </summary>
        public const string KEY_DATA_SIP_SIGNALING_PORT = "NE_SIP_SIGNALING_PORT";
        /// <summary>
        /// There is no caching. Each read indexes TreeMenuNodes by the key and returns that node's
        /// current NodeText, so later edits to the node show up at once.
        /// </summary>
        public static string VALUE_SIP { get { return ConfigFiles.MainDataList.TreeMenuNodes[KEY_DATA_SIP_SIGNALING_PORT].NodeText; } }

        // **************************************************************************************************  //

        /// <summary>
        /// 初期ID/パスワード
        /// </summary>
        public static string DefaultAdminID { get { return "admin"; } }
        /// <summary>
        /// Each default pair here uses the same literal for both the ID and the password.
        /// </summary>
        public static string DefaultAdminPASS { get { return "admin"; } }


        public static string DefaultUserID { get { return "user"; } }
        public static string DefaultUserPASS { get { return "user"; } }


        /// <summary>
        /// The ONVIF pair and the RTSP pair below share one literal.
        /// </summary>
        public static string DefaultOnvifID { get { return "valbeto"; } }
        public static string DefaultOnvifPASS { get { return "valbeto"; } }


        public static string DefaultRtspID { get { return "valbeto"; } }
        public static string DefaultRtspPASS { get { return "valbeto"; } }


        /// <summary>
        /// A private const backs only the root value. The admin value is a literal in its getter
        /// and matches DefaultAdminID.
        /// </summary>
        private const string _NOT_ALLOWED_SYSTEM_ID_ROOT = "root";

        /// <summary>
        /// システムID設定値でない事
        /// </summary>
        public static string NOT_ALLOWED_SYSTEM_ID_ADMIN { get { return "admin"; } }
        public static string NOT_ALLOWED_SYSTEM_ID_ROOT { get { return _NOT_ALLOWED_SYSTEM_ID_ROOT; } }

    }
}
