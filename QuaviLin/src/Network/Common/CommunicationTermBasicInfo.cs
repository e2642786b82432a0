/*
 * Carries a terminal's number, address and two ID and password pairs, and exposes one pair at a
 * time through Id and Password. The first pair is active from construction. IdPassword2SetActive
 * swaps in the second pair, and nothing switches back, so each instance allows at most one swap.
 */
using System.Net;

namespace QuaviLin.Network.Common
{
    /// <summary>
    /// 通信先端末の基本情報です。ID/パスワードは2組持ち、1組目で始めます。
    /// </summary>
    public class CommunicationTermBasicInfo
    {
        private readonly string _id2;
        private readonly string _password2;
        private bool _idPassword2Active;

        public CommunicationTermBasicInfo(string termNo, IxgConsts.EDeviceKbn deviceType, IPAddress ipAddress, string id1, string password1, string id2, string password2)
        {
            TermNo = termNo;
            RemoteHost = ipAddress;
            Id = id1;
            Password = password1;
            _id2 = id2;
            _password2 = password2;
        }

        public string TermNo { get; }

        public IPAddress RemoteHost { get; }

        /// <summary>現在のID</summary>
        public string Id { get; private set; }

        /// <summary>現在のパスワード</summary>
        public string Password { get; private set; }

        /// <summary>
        /// 2組目のID/パスワードに切り替えます。
        /// </summary>
        /// <returns>既に2組目だった場合true（切り替えなし）</returns>
        public bool IdPassword2SetActive()
        {
            // Example: the first call copies the second pair in and returns false; any later call
            // finds the flag set, changes nothing and returns true.
            if (_idPassword2Active)
            {
                return true;
            }
            _idPassword2Active = true;
            Id = _id2;
            Password = _password2;
            return false;
        }
    }
}
