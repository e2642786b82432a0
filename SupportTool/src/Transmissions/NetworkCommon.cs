/*
 * Builds and exchanges the binary command messages used with terminals. Request builders fill
 * command objects, _CreateMsg adds the ID and password, _SetMessageSize reorders the encoder
 * output into send order, and _SendReceiveRetry sends it over TCP with retries.
 * IsSendRecieveTcpMsgRetry turns a reply into a string array whose positions callers index, while
 * TcpCmdSendAndReceiveRetry returns the typed reply. Terminal search uses UDP broadcast or IPv6
 * multicast through m_Udp, with a background receiver filling MainDataList.TerminalSearchRecieve
 * and raising the static m_TimeOut flag. The file-transfer helpers chain a TCP request, an SFTP
 * transfer through FTPCommon and a follow-up TCP request.
 */
using DravoDex.Net.Application;
using DravoDex.Net.System.Net.Cmd;
using DravoDex.Net.System.Net.Sockets;
using Newtonsoft.Json;
using QuaviLin.Commons;
using QuaviLin.Network.TcpCommand.Cmd;
using SupportTool.Commons;
using SupportTool.ConfigFiles;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace SupportTool.Transmissions
{
    /// <summary>
    /// 端末との通信の共通処理(TCPコマンド送受信・UDPブロードキャスト)
    /// </summary>
    public class NetworkCommon
    {
        /// <summary>TCP送受信の試行回数</summary>
        private const int RETRY_COUNT = 3;

        /// <summary>Phase1Aのファームウェアバージョン(これ以上)</summary>
        private const string PHASE1A_FIRM_VERSION = "0700";

        /// <summary>IXGで関連付けに必要なファームウェアバージョン(これ以上)</summary>
        private const string IXG_ASSOC_FIRM_VERSION = "0600";

        /// <summary>UDP受信待ちの時間切れ</summary>
        public static bool m_TimeOut = false;

        /// <summary>UDP送受信中のクライアント</summary>
        private UdpClient m_Udp;
        /// <summary>
        /// Destination chosen by IsSendUDPBroadcastSearch: either the IPv4 broadcast address or the
        /// configured IPv6 multicast address, both on the configured UDP port.
        /// </summary>
        private IPEndPoint m_UdpRemote;

        /// <summary>端末検索応答の任意項目(応答配列の12番目のJSON)</summary>
        public class TermSearchResOptionalParams
        {
            /// <summary>
            /// Filled from a DM7-type reply, or one derived from it; for other replies it is null
            /// in the JSON.
            /// </summary>
            public string VersionSubCpu { get; set; }
            /// <summary>
            /// TouNo and RoomNo come from a Phase1A-type reply and are null for other replies.
            /// </summary>
            public string TouNo { get; set; }
            public string RoomNo { get; set; }
        }

        /// <summary>応答の種別ごとの応答コマンド</summary>
        private static readonly Dictionary<TransConst.MessageType, Type> _resTypes = new Dictionary<TransConst.MessageType, Type>
        {
            { TransConst.MessageType.Initialize, typeof(IxCmdTerminalIniRes) },
            { TransConst.MessageType.SettingDownload, typeof(IxCmdSettingDownloadRes) },
            { TransConst.MessageType.SettingDownloadFix, typeof(IxCmdDownloadFinishNoticeRes) },
            { TransConst.MessageType.SoundFileListDownload, typeof(IxCmdSoundFileListDownloadRes) },
            { TransConst.MessageType.LogGet, typeof(IxCmdLogGetRes) },
            { TransConst.MessageType.SetTime, typeof(IxCmdSetTimeRes) },
            { TransConst.MessageType.CsrCreate, typeof(IxCmdCsrCreateRes) },
            { TransConst.MessageType.ScheduleUpdate, typeof(IxCmdScheduleUpdateRes) },
            { TransConst.MessageType.FtpGet, typeof(IxCmdFtpGetRes) },
        };

        #region 静的メソッド
        /// <summary>配列の要素(範囲外はnull)</summary>
        public static string ConversionReceiveMsgArrayItemGet(string[] msg, int index)
        {
            // Gives null for a null array or an index past the end, so callers can read optional
            // items without a length check; a negative index still throws.
            return msg != null && index < msg.Length ? msg[index] : null;
        }

        /// <summary>
        /// ファイル名の長さチェック(英数字のみ31バイト以下、それ以外は15文字以下)。NGの時falseで、showMessageなら警告を出す
        /// </summary>
        public static bool CheckFileNameSize(string filePath, bool showMessage, bool allowUnicode = true)
        {
            string name = Path.GetFileName(filePath);
            bool ascii = name.All(c => c < 0x80);
            // Length counts characters, not encoded bytes. For example, a 31-character ASCII name
            // passes and a 32-character one fails. A name with any non-ASCII character must be at
            // most 15 characters, and it is rejected outright when allowUnicode is false.
            bool ok = ascii ? name.Length <= 31 : allowUnicode && name.Length <= 15;
            if (!ok && showMessage)
            {
                SSCommon.MessageWarning(MessageCommon.MsgComWarFileLengthOver);
            }
            return ok;
        }

        /// <summary>Phase1A以降のファームウェアか</summary>
        public static bool IsFirmVersionPhase1ATerm(string firmVersion)
        {
            // Uses ordinal string comparison after removing NULs, with null treated as empty, so a
            // missing version compares lower and yields false; e.g. "0701" passes and "0699" does
            // not.
            return string.CompareOrdinal(firmVersion?.Replace("\0", "") ?? string.Empty, PHASE1A_FIRM_VERSION) >= 0;
        }
        #endregion

        #region 電文作成
        public byte[] CreateSetTimeMsg(string termNo, DateTime time)
        {
            return _CreateMsg(new IxCmdSetTimeReq
            {
                Seconds = time.Second, Minutes = time.Minute, Hours = time.Hour, Day = time.Day, Month = time.Month, Year = time.Year,
                DayOfWeek = (int)time.DayOfWeek, DayOfYear = time.DayOfYear
            }, termNo, null, null);
        }

        /// <summary>初期化要求(erase=-1:IX端末の全初期化、それ以外は初期化区分)</summary>
        public byte[] CreateTerminalINIMsg(string termNo, short erase)
        {
            // A negative erase sends the plain IX initialize request. Zero or above is cast to the
            // NewIX request's init type, e.g. erase 2 becomes (ETermInitType)2.
            return erase < 0 ? _CreateMsg(new IxCmdTerminalIniReq(), termNo, null, null)
                : _CreateMsg(new IxCmdTerminalIniReqNewix { InitType = (ETermInitType)erase }, termNo, null, null);
        }

        /// <summary>
        /// Completion notice naming the file just transferred; callers send it after each download,
        /// whether or not that download succeeded.
        /// </summary>
        public byte[] CreateSettingDlFixMsg(string termNo, string fileName, string id, string password)
        {
            return _CreateMsg(new IxCmdDownloadFinishNoticeReq { ImageFileName = fileName }, termNo, id, password);
        }

        /// <summary>設定取得要求(kindは更新データ種別の16進文字列)</summary>
        public byte[] CreateSettingDlMsg(string termNo, string kind, string id, string password)
        {
            // kind is parsed as hexadecimal, e.g. "0A" becomes update type 10; a non-hex string
            // makes Convert.ToInt32 throw FormatException.
            return _CreateMsg(new IxCmdSettingDownloadReq { UpdateDataType = (EUpdateDataType)Convert.ToInt32(kind, 16) }, termNo, id, password);
        }

        public byte[] CreateSoundListDownloadMsg(string termNo, string id, string password)
        {
            return _CreateMsg(new IxCmdSoundFileListDownloadReq(), termNo, id, password);
        }

        /// <summary>
        /// The "0103" reply carries the SFTP user and password in Base64 plus the host, which
        /// FTPCommon and _Upload read as recv[1], recv[2] and recv[3].
        /// </summary>
        public byte[] CreateFtpGetMsg(string termNo, string id, string password)
        {
            return _CreateMsg(new IxCmdFtpGetReq(), termNo, id, password);
        }

        public byte[] CreateScheduleUpdateMsg(string termNo, short scheduleKinds, string id, string password)
        {
            return _CreateMsg(new IxCmdScheduleUpdateReq { ScheduleUpdateDataType = (EScheduleUpdateDataType)scheduleKinds }, termNo, id, password);
        }

        public byte[] CreateLogGetMsg(string termNo, string id, string password)
        {
            return _CreateMsg(new IxCmdLogGetReq(), termNo, id, password);
        }

        /// <summary>CSR作成要求(国・都道府県・市区町村・組織・部署・コモンネーム)</summary>
        public byte[] createCsrCreateMsg(string termNo, string[] subject)
        {
            // subject must hold at least six items in the order given above. ID and password are
            // null here, so _CreateMsg fills in the stored or configured pair.
            return _CreateMsg(new IxCmdCsrCreateReq
            {
                Country = subject[0], StateOrProvince = subject[1], Locality = subject[2],
                Organization = subject[3], Department = subject[4], CommonName = subject[5]
            }, termNo, null, null);
        }

        public byte[] CreateTermSearchMsg()
        {
            // Encoded directly, without the ID/password filling and size rewriting that _CreateMsg
            // applies.
            return IxCmdEncoder.Instance.CmdToBinary(new IxCmdTermSearchReq());
        }

        /// <summary>
        /// ネットワーク設定要求。アドレスは端末の基本データの値、無ければ検索応答の値を使う(subnetは使った値に書き換える)
        /// </summary>
        public byte[] CreateNetworkSettingMsg(string termNo, string mac, string ipAddress, ref string subnet, string gateway, TransConst.FirmwareVersion firmVersion, TerminalDataList netSetting)
        {
            // tb stays null for an unknown terminal number, so every Value call then falls back to
            // its argument.
            MainDataList.TerminalBaseList.TryGetValue(termNo, out var tb);
            bool ipv6 = MainDataList.SystemData.Transmission == "IPv6";
            // A stored entry wins only when it is non-empty; e.g. with no NE_SUBNET_MASK stored,
            // subnet keeps the caller's value, and the caller's ref variable receives whichever
            // value is used.
            string Value(string key, string def) => tb == null || string.IsNullOrEmpty(SSCommon.TBDataListRead(tb, key)) ? def : SSCommon.TBDataListRead(tb, key);
            subnet = Value("NE_SUBNET_MASK", subnet);
            // Like the search request, this skips _CreateMsg. MAC separators are stripped and
            // letters uppercased, so "aa:bb:cc:dd:ee:ff" and "AA-BB-CC-DD-EE-FF" both parse. The
            // IP and subnet use IPAddress.Parse and throw on bad text, while an unparsable gateway
            // becomes Any (IPv4) or IPv6Any.
            return IxCmdEncoder.Instance.CmdToBinary(new IxCmdNetworkSetReq
            {
                IpVersion = ipv6 ? EIpVersion.Ipv6 : EIpVersion.Ipv4,
                ListenPortNo = MainDataList.SupportData.iTCPPortNumber,
                MacAddress = PhysicalAddress.Parse(mac.Replace(":", "").Replace("-", "").ToUpper()),
                IpAddress = IPAddress.Parse(Value(ipv6 ? "NE_IPV6_SRC_ADDR" : "NE_IPV4_SRC_ADDR", ipAddress)),
                SubNetMask = IPAddress.Parse(subnet),
                GatewayIpAddress = IPAddress.TryParse(Value(ipv6 ? "NE_IPV6_DEFAULT_GATEWAY" : "NE_IPV4_DEFAULT_GATEWAY", gateway), out var gw) ? gw : ipv6 ? IPAddress.IPv6Any : IPAddress.Any,
                TermName = Value("BI_DEVICE_NAME", string.Empty)
            });
        }

        /// <summary>要求電文を作る。ID/パスワードの指定が無い時は、成功したID/パスワード、無ければ端末の通信用ID/パスワード</summary>
        private static byte[] _CreateMsg(IxCmdReqBase req, string termNo, string id, string password)
        {
            // Only a null id triggers the lookup, and the password is then replaced along with it.
            // An explicit id, even an empty one, is used as given.
            if (id == null)
            {
                if (SSCommon.g_TcpMsgIdPw.TryGetValue(termNo, out var idPw))
                {
                    id = idPw[0];
                    password = idPw[1];
                }
                else if (MainDataList.TerminalBaseList.TryGetValue(termNo, out var tb))
                {
                    tb.GetCommunicationIdPassword(out id, out password, out _, out _);
                }
            }
            // If neither source knows the terminal, empty strings are sent.
            req.Id = id ?? string.Empty;
            req.Password = password ?? string.Empty;
            return _SetMessageSize(IxCmdEncoder.Instance.CmdToBinary(req));
        }

        /// <summary>
        /// 電文を送信順(種別・ID・パスワード・メッセージサイズ・データ)に並べ、メッセージサイズに電文長を書く。
        /// エンコーダーはメッセージサイズを種別の直後(2バイト目)に置く。
        /// </summary>
        private static byte[] _SetMessageSize(byte[] msg)
        {
            // Example: a 120-byte encoder output with the size at bytes 2–5 becomes bytes 0–1,
            // then bytes 6–93, then the 4-byte value 120, then bytes 94–119. The length is
            // unchanged, so the size written equals the final message length.
            return msg.Take(2).Concat(msg.Skip(6).Take(88)).Concat(CmdEncoder.ToBinaryInt(msg.Length, 4)).Concat(msg.Skip(94)).ToArray();
        }
        #endregion

        #region ファームウェア
        /// <summary>通信電文の版(NewIX以降の機種はVER2)</summary>
        public TransConst.FirmwareVersion GetFarmVersion(string deviceType, string firmVersion)
        {
            // NewIX-or-later device types, with NULs removed, give VER2; all others give VER1.
            return Device.IsReleaseNewixOrAfter(deviceType.Replace("\0", "")) ? TransConst.FirmwareVersion.VER2 : TransConst.FirmwareVersion.VER1;
        }

        /// <summary>関連付けできるファームウェアか(IXGは規定版以上)</summary>
        public bool CheckFirmVersion(string firmVersion, string deviceType)
        {
            // Series before IxgPhase1 pass regardless of version. Later series need an ordinal
            // version of at least the IXG threshold, so null or "0599" fails and "0600" passes.
            return Device.ReleaseSeries(Device.DeviceTypeNameToEnum(deviceType)) < QuaviLin.IxgConsts.EVersion.IxgPhase1
                || string.CompareOrdinal(firmVersion ?? string.Empty, IXG_ASSOC_FIRM_VERSION) >= 0;
        }

        public bool isMacAddress(string mac)
        {
            // Only uppercase hex pairs joined by colons match; e.g. "00:1A:2B:3C:4D:5E" is
            // accepted, while lowercase letters, hyphens or null are not.
            return Regex.IsMatch(mac ?? string.Empty, "^[0-9A-F]{2}(:[0-9A-F]{2}){5}$");
        }
        #endregion

        #region TCP送受信
        /// <summary>
        /// 電文を送り応答を受け取る。応答は [0]応答種別(16進4桁) [1～]応答コマンドの項目 の文字列配列。実行結果が成功の時true
        /// </summary>
        public bool IsSendRecieveTcpMsgRetry(string ipAddress, byte[] sendMsg, TransConst.MessageType messageType, string resCmd, ref string[] recvMsg, object option = null)
        {
            var res = _SendReceiveRetry(ipAddress, sendMsg);
            // The first two reply bytes are read as a 16-bit command number and formatted as four
            // hex digits (e.g. 0x010C becomes "010C"), then compared with resCmd ignoring case. No
            // reply or a mismatch returns false and leaves recvMsg unchanged.
            if (res == null || !((short)CmdEncoder.FromBinaryInt(res, 0, 2)).ToString("X4").Equals(resCmd, StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }
            // messageType must be a key of _resTypes, otherwise the lookup throws
            // KeyNotFoundException.
            var cmd = (IxCmdResBase)IxCmdEncoder.Instance.CmdFromBinary(_resTypes[messageType], res);
            // The array is filled even when the result is a failure. Items start at index 1 after
            // the first three command parameters are skipped, and Base64 fields stay encoded for
            // the caller to decode.
            recvMsg = new[] { resCmd }.Concat(_Items(cmd, 3)).ToArray();
            return cmd.Result == ECmdResult.Success;
        }

        /// <summary>
        /// コマンドを送り応答を受け取る。ID/パスワード不一致の時は2番目のID/パスワードで送り直す。応答を受信できた時true(実行結果は res.Result)
        /// </summary>
        public bool TcpCmdSendAndReceiveRetry<TRes>(out TRes res, string termNo, string ipAddress, IxCmdReqBase req) where TRes : IxCmdResBase
        {
            res = null;
            if (!MainDataList.TerminalBaseList.TryGetValue(termNo, out var tb))
            {
                return false;
            }
            tb.GetCommunicationIdPassword(out var id, out var password, out var id2, out var password2);
            // The primary pair is tried first. The secondary pair is used only when the terminal
            // answers IdPasswordMissing and a secondary ID exists, so at most two exchanges are
            // made.
            foreach (var idPw in new[] { new[] { id, password }, new[] { id2, password2 } })
            {
                var bytes = _SendReceiveRetry(ipAddress, _CreateMsg(req, termNo, idPw[0], idPw[1]));
                if (bytes == null)
                {
                    // A transport failure on either attempt ends with false.
                    return false;
                }
                res = IxCmdEncoder.Instance.CmdFromBinary<TRes>(bytes);
                // A reply whose command number differs from the one TRes declares is rejected
                // rather than misread.
                if ((short)CmdEncoder.FromBinaryInt(bytes, 0, 2) != res.CmdNo)
                {
                    res = null;
                    return false;
                }
                if (res.Result != ECmdResult.IdPasswordMissing || string.IsNullOrEmpty(id2))
                {
                    break;
                }
            }
            // true means a reply of the right type arrived; callers must still check res.Result,
            // which can be IdPasswordMissing or another failure.
            return true;
        }

        /// <summary>応答コマンドの項目を文字列にする(Base64項目は電文上の文字列のまま)</summary>
        private static IEnumerable<string> _Items(ICmd cmd, int skip)
        {
            // skip drops the leading parameter properties in encoder order, and each remaining
            // value becomes text through its attribute.
            return IxCmdEncoder.Instance.CmdParamPropertiesGet(cmd.GetType()).Skip(skip).Select(p =>
            {
                var value = p.Property.GetValue(cmd);
                // Base64 properties hold decoded text after CmdFromBinary, so they are re-encoded
                // as UTF-8 Base64 to hand callers the wire form, which SSCommon.Base64Decode in
                // FTPCommon reverses.
                return p.CmdParamAttribute is CmdParamFixedStringBase64Attribute
                    ? Convert.ToBase64String(Encoding.UTF8.GetBytes((string)value))
                    : p.CmdParamAttribute.ToString(p.Property, value);
            });
        }

        /// <summary>TCPで送受信する(通信失敗は規定回数まで繰り返す)。失敗時null</summary>
        private static byte[] _SendReceiveRetry(string host, byte[] msg)
        {
            // A non-positive configured wait falls back to 60000 ms, used for the connect and for
            // each read and write.
            int timeout = MainDataList.SupportData.iGetWaitTcpTransmissionTime > 0 ? MainDataList.SupportData.iGetWaitTcpTransmissionTime : 60000;
            // Makes up to RETRY_COUNT (3) attempts. Any exception, including a timeout or short
            // read, is logged, and the next attempt opens a new connection.
            for (int i = 0; i < RETRY_COUNT; i++)
            {
                try
                {
                    // A literal address is used directly; otherwise the first DNS result is taken.
                    var address = IPAddress.TryParse(host, out var a) ? a : Dns.GetHostAddresses(host)[0];
                    using (var client = new TcpClient(address.AddressFamily))
                    {
                        // Wait returns false when the connect has not finished within timeout;
                        // throwing hands that case to the retry loop.
                        if (!client.ConnectAsync(address, MainDataList.SupportData.iTCPPortNumber).Wait(timeout))
                        {
                            throw new TimeoutException("Connect");
                        }
                        var ns = client.GetStream();
                        ns.ReadTimeout = timeout;
                        ns.WriteTimeout = timeout;
                        ns.Write(msg, 0, msg.Length);
                        // The 8-byte header carries the total reply length in bytes 4–7; e.g. a
                        // value of 100 means 92 more bytes are read, and both parts are returned
                        // together.
                        var head = _Read(ns, 8);
                        return head.Concat(_Read(ns, (int)CmdEncoder.FromBinaryInt(head, 4, 4) - 8)).ToArray();
                    }
                }
                catch (Exception ex)
                {
                    AppCommon.Logger.Error(ex, $"Host[{host}] try[{i + 1}]");
                }
            }
            return null;
        }

        private static byte[] _Read(Stream stream, int length)
        {
            // A negative length, e.g. from a header value under 8, yields an empty buffer and no
            // read.
            var buf = new byte[Math.Max(length, 0)];
            for (int read = 0, n; read < buf.Length; read += n)
            {
                // Stream.Read can return fewer bytes than asked, so reading repeats until the
                // buffer is full; a return of 0 means the peer closed early.
                if ((n = stream.Read(buf, read, buf.Length - read)) == 0)
                {
                    throw new EndOfStreamException();
                }
            }
            return buf;
        }
        #endregion

        #region UDPブロードキャスト
        /// <summary>ブロードキャスト(IPv6はマルチキャスト)で送る。ipVersionの指定が無い時はシステムの通信方式</summary>
        public bool IsSendUDPBroadcastSearch(byte[] sendData, string ipVersion = null)
        {
            try
            {
                // Any earlier client is closed first, which also makes a receiver thread still
                // polling it stop without raising m_TimeOut.
                CloseUDPBroadcastSearch();
                int port = MainDataList.SupportData.iUDPPortNumber;
                string nic = MainDataList.SupportData.BroadcastNicName;
                // An explicit ipVersion overrides the system setting. Only the exact text "IPv6"
                // selects multicast; anything else uses IPv4 broadcast.
                if ((ipVersion ?? MainDataList.SystemData.Transmission) == "IPv6")
                {
                    m_UdpRemote = new IPEndPoint(IPAddress.Parse(MainDataList.SupportData.IPv6MulticastAddress), port);
                    m_Udp = UdpClientUtil.CreateMultiCastUdpClient(m_UdpRemote, nic);
                }
                else
                {
                    m_UdpRemote = new IPEndPoint(IPAddress.Broadcast, port);
                    m_Udp = UdpClientUtil.CreateBroadCastUdpClient(m_UdpRemote, nic);
                }
                // m_Udp stays open after sending so ReceiveUDPBroadcastSearch can read replies on
                // the same socket, which is why this method must be called first.
                m_Udp.Send(sendData, sendData.Length, m_UdpRemote);
                return true;
            }
            catch (Exception ex)
            {
                // Any failure, e.g. a malformed multicast address in the settings, is logged and
                // reported as false.
                AppCommon.Logger.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// 応答の受信を始める。受信した応答は MainDataList.TerminalSearchRecieve に追加し、waitTime[ms]後に m_TimeOut をtrueにする
        /// </summary>
        public void ReceiveUDPBroadcastSearch(int waitTime)
        {
            // Reset before the thread starts, so a caller polling m_TimeOut does not see the
            // previous run's value.
            m_TimeOut = false;
            // The client is captured so the thread keeps reading the socket it started with, even
            // if m_Udp is later replaced or nulled.
            var udp = m_Udp;
            new Thread(() =>
            {
                // Polls every 10 ms until waitTime elapses or the client is closed; e.g. waitTime
                // 3000 gives about three seconds of listening.
                for (var end = DateTime.Now.AddMilliseconds(waitTime); DateTime.Now < end && udp.Client != null;)
                {
                    try
                    {
                        if (udp.Available == 0)
                        {
                            Thread.Sleep(10);
                            continue;
                        }
                        IPEndPoint remote = null;
                        // Replies that ToReceiveMsg does not recognise come back null and are
                        // dropped.
                        var msg = ToReceiveMsg(udp.Receive(ref remote));
                        if (msg != null)
                        {
                            // Locked on the collection itself, so readers taking the same lock see
                            // whole entries. Each reply is stored under the current count as its
                            // key, e.g. keys 0, 1 and 2 for three replies added to an empty
                            // collection.
                            lock (MainDataList.TerminalSearchRecieve)
                            {
                                MainDataList.TerminalSearchRecieve[MainDataList.TerminalSearchRecieve.Count] = msg;
                            }
                        }
                    }
                    catch (ObjectDisposedException)
                    {
                        // 受信中にCloseUDPBroadcastSearchされた時
                        break;
                    }
                    catch (Exception ex)
                    {
                        AppCommon.Logger.Error(ex);
                    }
                }
                // 閉じた後に終わった前回の受信は、次の受信の時間切れにしない
                if (udp == m_Udp)
                {
                    m_TimeOut = true;
                }
            }) { IsBackground = true }.Start();
        }

        public void CloseUDPBroadcastSearch()
        {
            m_Udp?.Close();
            m_Udp = null;
        }

        /// <summary>
        /// UDP応答を文字列配列にする。検索応答は [0]"0101" [1]MAC [2]IP版 [3]IP [4]サブネット [5]機種 [6]ポート [7]名称
        /// [8]ゲートウェイ [9]端末番号 [10]設置場所 [11]ファーム [12]任意項目JSON、ネットワーク設定応答は [0]"0102" [1]MAC。自分の送信等はnull
        /// </summary>
        public static string[] ToReceiveMsg(byte[] data)
        {
            int cmdNo = (short)CmdEncoder.FromBinaryInt(data, 0, 2);
            // A network-setting reply is recognised by both its command number and its exact
            // encoded length, and yields only [0] and the MAC.
            if (cmdNo == new IxCmdNetworkSetRes().CmdNo && data.Length == IxCmdEncoder.Instance.CmdBinaryLengthGet<IxCmdNetworkSetRes>())
            {
                return new[] { cmdNo.ToString("X4"), _Mac(IxCmdEncoder.Instance.CmdFromBinary<IxCmdNetworkSetRes>(data).MacAddress) };
            }
            // Search replies are told apart by total length only, taking the first of the four
            // types, in the listed order, whose encoded length equals data.Length.
            var type = new[] { typeof(IxCmdTermSearchIxgPhase1ARes), typeof(IxCmdTermSearchIxgDm7Res), typeof(IxCmdTermSearchNewixRes), typeof(IxCmdTermSearchIxRes) }
                .FirstOrDefault(x => IxCmdEncoder.Instance.CmdBinaryLengthGet(x) == data.Length);
            // Both conditions must hold: a known length with another command number returns null,
            // and so does 0x101 with an unknown length.
            if (cmdNo != 0x101 || type == null)
            {
                return null;
            }
            return ToReceiveMsg((IxCmdTermSearchResBase)IxCmdEncoder.Instance.CmdFromBinary(type, data));
        }

        /// <summary>検索応答コマンドを文字列配列にする</summary>
        public static string[] ToReceiveMsg(IxCmdTermSearchResBase res)
        {
            // TermNo, Location and FirmwareVersion are read through the IX type first and the
            // NewIX type second. A reply that is neither type, nor derived from either, leaves
            // those items null.
            var ix = res as IxCmdTermSearchIxRes;
            var nx = res as IxCmdTermSearchNewixRes;
            var opt = new TermSearchResOptionalParams
            {
                VersionSubCpu = (res as IxCmdTermSearchIxgDm7Res)?.FirmwareVersionSub,
                TouNo = (res as IxCmdTermSearchIxgPhase1ARes)?.TouNo,
                RoomNo = (res as IxCmdTermSearchIxgPhase1ARes)?.RoomNo
            };
            return new string[]
            {
                "0101", _Mac(res.MacAddress), ((int)res.IpVersion).ToString("D2"), res.IpAddress.ToString(), res.SubNetMask.ToString(), res.DeviceType,
                res.ListenPortNo.ToString(), res.TermName, (res.GatewayIpAddress.Equals(IPAddress.Any) ? string.Empty : res.GatewayIpAddress.ToString()), ix?.TermNo ?? nx?.TermNo, ix?.Location ?? nx?.Location, ix?.FirmwareVersion ?? nx?.FirmwareVersion,
                JsonConvert.SerializeObject(opt)
            };
        }

        private static string _Mac(PhysicalAddress mac)
        {
            // Produces uppercase colon-separated pairs, e.g. "00:1A:2B:3C:4D:5E", which is the
            // form isMacAddress accepts.
            return string.Join(":", mac.GetAddressBytes().Select(b => b.ToString("X2")));
        }
        #endregion

        #region ファイル転送を伴う処理
        /// <summary>SIF設定ファイルを端末から取得してfilePathに保存する</summary>
        public bool SIFDownLoad(string termNo, string deviceType, string kind, string filePath)
        {
            return _DownloadSetting(termNo, deviceType, kind, filePath);
        }

        /// <summary>SIF設定ファイルを端末へ送る</summary>
        public bool SIFUpLoad(string termNo, string kind, string filePath)
        {
            // kind is hexadecimal text, e.g. "0B" becomes update type 11.
            return _Upload(termNo, Convert.ToInt32(kind, 16), filePath);
        }

        /// <summary>HTTPS証明書の更新(option "01":登録 それ以外:削除)</summary>
        public bool HTTPSSecurityUpdate(string termNo, string option, string caFilePath, string clientFilePath)
        {
            return _SecurityUpdate(termNo, option, caFilePath, clientFilePath);
        }

        /// <summary>IEEE802.1X認証情報の更新(option "01":登録 それ以外:削除)</summary>
        public bool IEEESecurityUpdate(string termNo, string option, string caFilePath, string clientFilePath, string clientPrivateKeyFilePath)
        {
            return _SecurityUpdate(termNo, option, caFilePath, clientFilePath, clientPrivateKeyFilePath);
        }

        private bool _SecurityUpdate(string termNo, string option, params string[] files)
        {
            // With option "01", each file is uploaded in order and the first failure stops the
            // rest; any other option uploads nothing.
            foreach (var file in option == "01" ? files : new string[0])
            {
                if (!_Upload(termNo, (int)EUpdateDataType.NetworkSetting, file))
                {
                    return false;
                }
            }
            // Registration returns true once all uploads succeed, because each _Upload already
            // sent its own update request. Any other option, e.g. "00", ignores the file paths and
            // sends one update request with an empty file name.
            return option == "01" || _Upload(termNo, (int)EUpdateDataType.NetworkSetting, null);
        }

        /// <summary>設定取得要求でファイル名を受け、ファイル転送で取得して完了通知を送る</summary>
        private bool _DownloadSetting(string termNo, string deviceType, string kind, string filePath)
        {
            // The address comes from the terminal's base data, and the request, the download and
            // the notice all go to it.
            string ip = MainDataList.TerminalBaseList[termNo].Ipv4AddressOrIpv6AddressOrHostNameGet();
            string[] recv = null;
            // The reply's recv[1] is the file name on the terminal, used for both the download and
            // the completion notice.
            if (!IsSendRecieveTcpMsgRetry(ip, CreateSettingDlMsg(termNo, kind, null, null), TransConst.MessageType.SettingDownload, "010B", ref recv))
            {
                return false;
            }
            string s1 = string.Empty, s2 = string.Empty, s3 = string.Empty;
            short count = 0;
            // A null id and password make FTPCommon's credential request fall back to the pair
            // chosen in _CreateMsg; the counter and status strings are discarded.
            bool ok = new FTPCommon().DownloadFileFTP(recv[1], filePath, termNo, deviceType, null, null, ref s1, ref s2, ref s3, ip, false, ref count);
            // The completion notice is sent even when the download failed, and the result is true
            // only when both succeeded.
            return IsSendRecieveTcpMsgRetry(ip, CreateSettingDlFixMsg(termNo, recv[1], null, null), TransConst.MessageType.SettingDownloadFix, "010C", ref recv) && ok;
        }

        /// <summary>ファイル転送で送ってから設定更新要求を送る(filePathがnullの時は更新要求のみ)</summary>
        private bool _Upload(string termNo, int updateDataType, string filePath)
        {
            string ip = MainDataList.TerminalBaseList[termNo].Ipv4AddressOrIpv6AddressOrHostNameGet();
            string[] recv = null;
            if (filePath != null)
            {
                // For a file, SFTP credentials are requested first, and the single file is sent
                // uncompressed from its own directory under its own name.
                if (!IsSendRecieveTcpMsgRetry(ip, CreateFtpGetMsg(termNo, null, null), TransConst.MessageType.FtpGet, "0103", ref recv)
                    || !new FTPCommon().UploadFilesFTP(Path.GetDirectoryName(filePath), new[] { Path.GetFileName(filePath) }, termNo,
                        SSCommon.Base64Decode(recv[1]), SSCommon.Base64Decode(recv[2]), recv[3], false, IXFileTransfer.FileKind.None))
                {
                    return false;
                }
            }
            // The update request carries only the file name without its directory, and it is empty
            // when filePath is null.
            var res = _SendReceiveRetry(ip, _CreateMsg(new IxCmdSettingUpdateReq { UpdateDataType = (EUpdateDataType)updateDataType, FileName = Path.GetFileName(filePath ?? string.Empty) }, termNo, null, null));
            // No reply returns false; otherwise the decoded result must be Success.
            return res != null && IxCmdEncoder.Instance.CmdFromBinary<IxCmdSettingUpdateRes>(res).Result == ECmdResult.Success;
        }
        #endregion
    }
}
