/*
 * Provides subnet arithmetic and validity checks on IPAddress values, working byte by byte on
 * GetAddressBytes output. GetNetworkAddress is the base for IsInSameSubnet and isAddressAllZero;
 * GetBroadcastAddress is its counterpart that sets the host bits instead of clearing them. The
 * mask and host checks turn addresses into text, either dotted octets or bit strings, before
 * testing them.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;

namespace DravoDex.Net.System.Net
{
    /// <summary>
    /// IPAddressの拡張クラスです...型が被らないように...orz
    /// </summary>
    public static class IPAddressExtensions
    {
        /// <summary>
        /// サブネットマスクのオクテットとして使用できるオクテット値
        /// </summary>
        private static readonly int[] _MASK_OCTET_LIST = { 0, 128, 192, 224, 240, 248, 252, 254, 255 };

        /// <summary>
        /// ブロードキャストアドレスを
        /// 指定したサブネットマスクで取得する
        /// </summary>
        /// <param name="address">対象アドレス</param>
        /// <param name="subnetMask">サブネットマスク</param>
        public static IPAddress GetBroadcastAddress(this IPAddress address, IPAddress subnetMask)
        {
            var addressBytes = address.GetAddressBytes();
            var subnetMaskBytes = subnetMask.GetAddressBytes();
            // IPv4／IPv6でサブネットマスクの桁数か違う場合
            if (addressBytes.Length != subnetMaskBytes.Length)
            {
                throw
                    new ArgumentException("Lengths of IP address and subnet mask do not match.");
            }

            var result = new byte[addressBytes.Length];
            for (var i = 0; i < result.Length; i++)
            {
                result[i] =
                   (byte)(addressBytes[i] | (subnetMaskBytes[i] ^ 255));
            }

            return new IPAddress(result);
        }

        /// <summary>
        /// ネットワークアドレスを
        /// 指定したサブネットマスクで取得する
        /// </summary>
        /// <param name="address">対象アドレス</param>
        /// <param name="subnetMask">サブネットマスク</param>
        public static IPAddress GetNetworkAddress(this IPAddress address, IPAddress subnetMask)
        {
            var addressBytes = address.GetAddressBytes();
            var subnetMaskBytes = subnetMask.GetAddressBytes();
            // IPv4／IPv6でサブネットマスクの桁数か違う場合
            if (addressBytes.Length != subnetMaskBytes.Length)
            {
                throw
                    new ArgumentException("Lengths of IP address and subnet mask do not match.");
            }

            var result = new byte[addressBytes.Length];
            for (var i = 0; i < result.Length; i++)
            {
                result[i] =
                    (byte)(addressBytes[i] & subnetMaskBytes[i]);
            }

            return new IPAddress(result);
        }

        /// <summary>
        /// ２つのアドレスが指定したマスク値で同一サブネットに属する
        /// かどうかの判定
        /// </summary>
        /// <param name="address1">判定対象のアドレス１（自IPなど）</param>
        /// <param name="address2">判定対象のアドレス２</param>
        /// <param name="subnetMask">サブネットマスク値</param>
        public static bool IsInSameSubnet(this IPAddress address1, IPAddress address2, IPAddress subnetMask)
        {
            var network1 = GetNetworkAddress(address1, subnetMask);
            var network2 = GetNetworkAddress(address2, subnetMask);

            // Equal network addresses under the same mask mean the same subnet; a length mismatch
            // between either address and the mask throws from GetNetworkAddress.
            return network1.Equals(network2);
        }

        /// <summary>
        /// サブネットマスクとして正しい値かどうかの判定
        /// </summary>
        /// <param name="subnetMask">
        /// 判定対象のサブネットマスク値
        /// </param>
        public static bool IsSubnetMask(this IPAddress subnetMask)
        {
            // オクテットで取得
            var octets = subnetMask.ToString();

            //***** Clientレジストリの情報を元にNli_Setupメソッドからコールされているので、********/
            //***** 下記以外はエラーにすること ********/
            // "255.255.255.254" 単独２台の構成
            // "255.255.255.255" 上記と同じ意味だが入力誤りで認めている。
            if (octets == "255.255.255.254" || octets == "255.255.255.255")
            {
                // These two masks are rejected outright, before the octet scan below, which would
                // otherwise accept both of them.
                return false;
            }

            var zero = false;    // ゼロオクテット検出フラグ
            var octetArray = octets.Split('.');
            foreach (var octet in octetArray)
            {
                // すでにゼロが検出されているのに、ゼロ以外が見つかったらNG
                if (zero == true && octet != "0")
                {
                    return false;
                }

                // サブネットマスクに使用できるオクテット値以外ならNG
                if (_MASK_OCTET_LIST.Contains(int.Parse(octet)) == false)
                {
                    return false;
                }

                // ゼロを検出したらゼロ検出フラグにマーク
                if (octet != "255")
                {
                    zero = true;
                }
            }

            // 上記判定で問題なしならサブネットマスクとみなして良い
            return true;
        }

        /// <summary>
        /// マルチキャストアドレスかどうか判定する
        /// </summary>
        /// <param name="address">IPv4アドレス</param>
        /// <returns>
        /// 戻り値は、判定結果。
        /// マルチキャストアドレスならTrign。違うならFalse。
        /// </returns>
        public static bool IsMulticastAddress(this IPAddress address)
        {
            var octets = address.GetAddressBytes();

            // Tests only the first byte against the IPv4 class D range 224 to 239.
            return (224 <= octets[0] && octets[0] <= 239);
        }

        /// <summary>
        /// 対象のIPアドレスをUInt32の数値に変換する
        /// </summary>
        /// <param name="ipAddress">対象のIPアドレス</param>
        public static uint ToUInt32(this IPAddress ipAddress)
        {
            var addresses = ipAddress.GetAddressBytes();
            Array.Reverse(addresses);
            return BitConverter.ToUInt32(addresses, 0);
        }

        /// <summary>
        /// 入力したIPアドレスがサブネットマスクにおいて、
        /// 「ネットワークアドレスでもなく、ブロードキャストアドレスでもない」か否かを判定する
        /// </summary>
        /// <param name="ipAddress">判定対象のIPアドレス</param>
        /// <param name="subnetMask">サブネットマスク</param>
        public static bool IsErrIPv4HostAddress(this IPAddress ipAddress, IPAddress subnetMask)
        {
            var ipBytes = ipAddress.GetAddressBytes();
            var subNetMaskBytes = subnetMask.GetAddressBytes();

            // IPv4アドレスをビット文字列に変換
            var ipBitStringBuilderV4 = new global::System.Text.StringBuilder();
            var subnetBitStringBuilderV4 = new global::System.Text.StringBuilder();
            for (var i = 0; i < ipBytes.Length; i++)
            {
                ipBitStringBuilderV4.Append(Convert.ToString(ipBytes[i], 2).PadLeft(8, '0'));
                subnetBitStringBuilderV4.Append(
                    Convert.ToString(subNetMaskBytes[i], 2).PadLeft(8, '0')
                );
            }

            // For the all-ones mask there are no host bits, so the whole address bit string is
            // tested instead; this reuses the same builder object, to which the loop below appends
            // nothing.
            var resultBitString =
                IPAddress.Broadcast.Equals(subnetMask) // full bit flag
                    ? ipBitStringBuilderV4 // full bit flag
                    : new global::System.Text.StringBuilder();  // empty
            var ipBits = ipBitStringBuilderV4.ToString().ToCharArray();
            var subnetBits = subnetBitStringBuilderV4.ToString().ToCharArray();

            for (var i = 0; i < ipBitStringBuilderV4.Length; i++)
            {
                if (subnetBits[i].Equals('0'))
                {
                    resultBitString.Append(ipBits[i]);
                }
            }
            
            // 「1」と「0」の文字数
            return resultBitString.ToString().ToCharArray().GroupBy(x => x).Count() != 2;  // 1 or 0
        }

        /// <summary>
        /// オールゼロアドレスかどうか判定する
        /// </summary>
        /// <returns>
        /// trueなら、オールゼロ
        /// falseなら、オールゼロではない
        /// </returns>
        public static bool isAddressAllZero(IPAddress address, IPAddress subnetMask)
        {
            var noAddress = new IPAddress(new byte[] { 0, 0, 0, 0 });

            var networkAddress = GetNetworkAddress(address, subnetMask);

            return noAddress.Equals(networkAddress);
        }

    }
}
