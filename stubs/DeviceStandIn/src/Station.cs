// Stands in for one intercom station: its search answer, network setting, TCP commands and firmware
// multicast, each answered from what the station holds (number, type, MAC, firmware, ID/password,
// the files it was sent, its log).
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using DravoDex.Net.System.Net.Cmd;
using Newtonsoft.Json;
using QuaviLin;
using QuaviLin.Commons;
using QuaviLin.Network.TcpCommand.Cmd;
using QuaviLin.Security;
using QuaviLin.SupportTool;

namespace DeviceStandIn
{
    public class Station
    {
        public const int MCAST_PORT = 8730;

        /// <summary>要求コマンド(コマンド番号ごと)と応答コマンド(要求のコマンド番号ごと)</summary>
        private static readonly ILookup<int, Type> _reqTypes = typeof(IxCmdReqBase).Assembly.GetTypes()
            .Where(x => !x.IsAbstract && typeof(IxCmdReqBase).IsAssignableFrom(x)).ToLookup(x => ((IxCmdBase)Activator.CreateInstance(x)).CmdNo);
        private static readonly Dictionary<int, Type> _resTypes = typeof(IxCmdResBase).Assembly.GetTypes()
            .Where(x => !x.IsAbstract && typeof(IxCmdResBase).IsAssignableFrom(x)).ToDictionary(x => ((IxCmdBase)Activator.CreateInstance(x)).CmdNo - 0x100);

        private class Firmware
        {
            public string File;
            public DateTime? UnzipAt, UpdateAt;
        }

        private readonly object _lock = new object();
        private TcpListener _tcp;
        private UdpClient _udp, _mcast;
        private SftpServer _sftp;
        private string _dir;
        private int _tcpPort, _udpPort;
        private readonly Firmware[] _fw = new Firmware[2];
        private byte[][] _blocks;
        private byte[] _blocksHash;
        private string _blocksFile;
        private int _blocksCpu;
        private DateTime? _gwSyncAt;
        private TimeSpan _timeOffset;
        private int _accessLogStart, _pinFails, _pukFails;
        private string _pin = "0000", _puk = "12345678";
        private ETypeSimCardStatus _sim = ETypeSimCardStatus.Unlocked;
        private readonly List<string> _log = new List<string>();
        private readonly Dictionary<EUpdateDataType, string> _settings = new Dictionary<EUpdateDataType, string>();
        private readonly Dictionary<int, string> _messages = new Dictionary<int, string>();
        private readonly PhoneInfo _phones = new PhoneInfo { Status = EPhoneInfoStatus.Success, RegistrationPhoneNumber = IxCmdEncryptor.EncryptString(string.Empty) };

        /// <summary>端末番号: 持っている設定ファイルの番号(BI_NODE_NO)、設定が無い時は起動時の番号</summary>
        public string TermNo { get; private set; }
        private readonly string _factoryNo;
        public string Model { get; }
        public IxgConsts.EDeviceKbn? Kbn { get; }
        public IPAddress Ip { get; private set; }
        public IPAddress SubnetMask { get; private set; } = IPAddress.Parse("255.0.0.0");
        public IPAddress Gateway { get; private set; } = IPAddress.Any;
        public PhysicalAddress Mac { get; }
        public string FirmwareVersion { get; private set; }
        public string FirmwareVersionSub { get; private set; }
        public string Name { get; private set; }
        public string Id { get; private set; }
        public string Password { get; private set; }
        public string Id2 { get; private set; }
        public string Password2 { get; private set; }
        /// <summary>ファイル転送のユーザー・パスワード・フォルダ(SFTPのホーム)</summary>
        public string FtpUser { get; set; }
        public string FtpPassword { get; set; }
        public string TransferDir { get; set; }

        /// <summary>NO:MODEL:ADDRESS[:FIRMWARE]</summary>
        public Station(string spec)
        {
            var p = spec.Split(':');
            TermNo = _factoryNo = p[0];
            Model = p[1];
            Kbn = Device.DeviceTypeNameToEnum(Model) ?? throw new ArgumentException("unknown model " + Model);
            Ip = IPAddress.Parse(p[2]);
            if (!IPAddress.IsLoopback(Ip))
            {
                throw new ArgumentException("a station listens on a loopback address only: " + p[2]);
            }
            FirmwareVersion = p.Length > 3 ? p[3] : "0700";
            FirmwareVersionSub = FirmwareVersion;
            // 02-00 (locally administered) and the first address
            Mac = new PhysicalAddress(new byte[] { 2, 0 }.Concat(Ip.GetAddressBytes()).ToArray());
            Name = Model + "-" + TermNo;
        }

        public void Setup(string id, string password, string id2, string password2, int tcpPort, int udpPort, SftpServer sftp, string dir)
        {
            (Id, Password, Id2, Password2, _tcpPort, _udpPort, _sftp) = (id, password, id2, password2, tcpPort, udpPort, sftp);
            _dir = Path.Combine(dir, "station-" + TermNo);
            Directory.CreateDirectory(_dir);
            TransferDir = Path.Combine(_dir, "transfer");
        }

        public void AddPhone(string tou, string room, string number)
        {
            _phones.RoomInfo.Add(new PhoneInfo.PhoneRoomInfo { BuildingNo = tou, RoomNo = room, PhoneNumber = IxCmdEncryptor.EncryptString(number), CanInstallPhone = true });
        }

        /// <summary>Listens on the address and serves every connection on the thread pool until the listener is stopped</summary>
        public static TcpListener TcpServe(IPAddress ip, int port, Action<TcpClient> serve)
        {
            var tcp = new TcpListener(ip, port);
            tcp.Server.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            tcp.Start();
            new Thread(() =>
            {
                while (true)
                {
                    TcpClient client;
                    try
                    {
                        client = tcp.AcceptTcpClient();
                    }
                    catch (Exception)
                    {
                        return;
                    }
                    ThreadPool.QueueUserWorkItem(_ => serve(client));
                }
            }) { IsBackground = true }.Start();
            return tcp;
        }

        public static UdpClient UdpBind(IPEndPoint endPoint)
        {
            var udp = new UdpClient(endPoint.AddressFamily);
            udp.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            udp.EnableBroadcast = true;
            udp.Client.Bind(endPoint);
            return udp;
        }

        /// <summary>自分のアドレスで TCP と UDP を待つ</summary>
        public void Listen()
        {
            Directory.CreateDirectory(TransferDir);
            _tcp = TcpServe(Ip, _tcpPort, _Serve);
            _udp = UdpBind(new IPEndPoint(Ip, _udpPort));
            var udp = _udp;
            new Thread(() => Program.UdpLoop(udp, new[] { this })) { IsBackground = true }.Start();
            Program.Print($"{TermNo} {Model} {Ip} MAC {Mac} firmware {FirmwareVersion}: TCP {_tcpPort}, UDP {_udpPort}");
        }

        #region UDP
        public void OnUdp(byte[] data, IPEndPoint remote)
        {
            if (Program.IsCmd<IxCmdTermSearchReq>(data))
            {
                Program.Print($"{TermNo} <- {remote} MESSAGETYPE_TERMSEARCH");
                _UdpSend(IxCmdEncoder.Instance.CmdToBinary(_SearchRes()), remote);
            }
            else if (Program.IsCmd<IxCmdNetworkSetReq>(data))
            {
                var req = IxCmdEncoder.Instance.CmdFromBinary<IxCmdNetworkSetReq>(data);
                if (!req.MacAddress.Equals(Mac))
                {
                    return;
                }
                Program.Print($"{TermNo} <- {remote} {req}");
                _UdpSend(IxCmdEncoder.Instance.CmdToBinary(new IxCmdNetworkSetRes { MacAddress = Mac }), remote);
                lock (_lock)
                {
                    _Log($"NETWORKSET {req.IpAddress} {req.SubNetMask} {req.GatewayIpAddress} {req.TermName}");
                    (SubnetMask, Gateway, Name, _tcpPort) = (req.SubNetMask, req.GatewayIpAddress, req.TermName, req.ListenPortNo > 0 ? req.ListenPortNo : _tcpPort);
                    if (!req.IpAddress.Equals(Ip) && IPAddress.IsLoopback(req.IpAddress))
                    {
                        Ip = req.IpAddress;
                        _tcp.Stop();
                        _udp.Close();
                        Listen();
                        _sftp?.Restart();
                    }
                    else if (!req.IpAddress.Equals(Ip))
                    {
                        Program.Print($"{TermNo}: {req.IpAddress} is not a loopback address, the station stays on {Ip}");
                    }
                }
            }
        }

        private void _UdpSend(byte[] data, IPEndPoint remote)
        {
            _udp.Send(data, data.Length, remote);
        }

        /// <summary>機種の世代に合う検索応答</summary>
        private IxCmdTermSearchResBase _SearchRes()
        {
            IxCmdTermSearchResBase res;
            var series = Device.ReleaseSeries(Kbn);
            if (series == IxgConsts.EVersion.Ix)
            {
                res = new IxCmdTermSearchIxRes { TermNo = TermNo, FirmwareVersion = FirmwareVersion };
            }
            else if (series < IxgConsts.EVersion.IxgPhase1)
            {
                res = new IxCmdTermSearchNewixRes { TermNo = TermNo, FirmwareVersion = FirmwareVersion };
            }
            else
            {
                var room = _phones.RoomInfo.FirstOrDefault();
                res = string.CompareOrdinal(FirmwareVersion, "0700") >= 0
                    ? new IxCmdTermSearchIxgPhase1ARes { TouNo = room?.BuildingNo ?? string.Empty, RoomNo = room?.RoomNo ?? string.Empty }
                    : new IxCmdTermSearchIxgDm7Res();
                var dm7 = (IxCmdTermSearchIxgDm7Res)res;
                (dm7.TermNo, dm7.FirmwareVersion, dm7.FirmwareVersionSub) = (TermNo, FirmwareVersion, FirmwareVersionSub);
            }
            res.IpVersion = EIpVersion.Ipv4;
            res.ListenPortNo = _tcpPort;
            res.MacAddress = Mac;
            res.IpAddress = Ip;
            res.SubNetMask = SubnetMask;
            res.DeviceType = Model;
            res.TermName = Name;
            res.GatewayIpAddress = Gateway;
            return res;
        }
        #endregion

        #region TCP
        private void _Serve(TcpClient client)
        {
            using (client)
            {
                try
                {
                    var ns = client.GetStream();
                    byte[] msg;
                    while ((msg = _ReadRequest(ns)) != null)
                    {
                        byte[] res;
                        lock (_lock)
                        {
                            res = _Handle(msg);
                        }
                        ns.Write(res, 0, res.Length);
                    }
                }
                catch (Exception ex)
                {
                    Program.Print($"{TermNo}: {ex.GetType().Name} {ex.Message}");
                }
            }
        }

        /// <summary>
        /// 要求(コマンド番号・ID・パスワード・メッセージサイズ・項目、TcpCommandClient の電文)を読み、
        /// 要求コマンドクラスの並び(コマンド番号・メッセージサイズ・ID・パスワード・項目)にして返す
        /// </summary>
        private static byte[] _ReadRequest(Stream s)
        {
            var msg = _Read(s, 94, true);
            if (msg == null)
            {
                return null;
            }
            int size = (int)CmdEncoder.FromBinaryInt(msg, 90, 4);
            return msg.Take(2).Concat(msg.Skip(90)).Concat(msg.Skip(2).Take(88)).Concat(_Read(s, Math.Max(size - 94, 0))).ToArray();
        }

        private static byte[] _Read(Stream s, int length, bool endOk = false)
        {
            var buf = new byte[length];
            for (int read = 0, n; read < length; read += n)
            {
                if ((n = s.Read(buf, read, length - read)) == 0)
                {
                    return endOk && read == 0 ? null : throw new EndOfStreamException();
                }
            }
            return buf;
        }

        private static string _Base64Field(byte[] msg, int offset)
        {
            try
            {
                return Encoding.UTF8.GetString(Convert.FromBase64String(Encoding.UTF8.GetString(msg, offset, 44).TrimEnd('\0')));
            }
            catch (FormatException)
            {
                return null;
            }
        }

        private byte[] _Handle(byte[] msg)
        {
            int code = Program.CmdNo(msg);
            // サブCPU向けのファームウェアコマンド(0x23～0x26)はメインCPU向け(0x06～0x09)と同じ項目
            int main = code >= 0x23 && code <= 0x26 ? code - 0x1D : code;
            // 長さの合う要求コマンドクラス(無い時は TcpCommandClient だけが送るコマンド)
            var type = _reqTypes[main].FirstOrDefault(x => IxCmdEncoder.Instance.CmdBinaryLengthGet(x) is int n && (n == msg.Length || n == 0));
            IxCmdReqBase req = null;
            try
            {
                req = type == null ? null : (IxCmdReqBase)IxCmdEncoder.Instance.CmdFromBinary(type, msg);
            }
            catch (Exception)
            {
            }
            string id = _Base64Field(msg, 6), password = _Base64Field(msg, 50);
            Program.Print($"{TermNo} <- {code:X4} {req?.ToString() ?? BitConverter.ToString(msg.Skip(94).ToArray())}");
            _current = req;
            var ok = id != null && (id == Id && password == Password || !string.IsNullOrEmpty(Id2) && id == Id2 && password == Password2);
            var res = ok ? _Execute(main, main == code ? 0 : 1, req, msg) : _Res<IxCmdResBase>(main, ECmdResult.IdPasswordMissing);
            res[0] = 1;
            res[1] = (byte)code;
            var result = (ECmdResult)Convert.ToInt32(CmdEncoder.FromBinaryInt(res, 2, 2));
            _Log($"{req?.DefinitionName ?? code.ToString("X4")} {result}");
            Program.Print($"{TermNo} -> {0x100 | code:X4} {result}" + (ok ? string.Empty : $" (ID[{id}] refused)"));
            return res;
        }

        /// <summary>応答。応答コマンドクラスがあればそれで、無い時は見出し8バイトと項目</summary>
        private IxCmdReqBase _current;

        private byte[] _Res<T>(int main, ECmdResult result, Action<T> set = null, byte[] payload = null) where T : IxCmdResBase
        {
            if (_current != null && _resTypes.TryGetValue(main, out var type) && typeof(T).IsAssignableFrom(type))
            {
                var res = (T)Activator.CreateInstance(type);
                res.Result = result;
                set?.Invoke(res);
                return IxCmdEncoder.Instance.CmdToBinary(res);
            }
            payload = payload ?? new byte[0];
            return new byte[] { 1, (byte)main }.Concat(CmdEncoder.ToBinaryInt(result, 2)).Concat(CmdEncoder.ToBinaryInt(8 + payload.Length, 4)).Concat(payload).ToArray();
        }

        private byte[] _Ok<T>(int main, Action<T> set = null) where T : IxCmdResBase => _Res(main, ECmdResult.Success, set);

        private byte[] _Result(int main, bool ok) => _Res<IxCmdResBase>(main, ok ? ECmdResult.Success : ECmdResult.Failed);

        private byte[] _Execute(int main, int cpu, IxCmdReqBase req, byte[] msg)
        {
            switch (req)
            {
                case IxCmdFtpGetReq _:
                    return _Res<IxCmdFtpGetRes>(main, FtpUser == null ? ECmdResult.Failed : ECmdResult.Success,
                        r => (r.FtpUserName, r.FtpPassword, r.IpAddress) = (FtpUser, FtpPassword, Ip));
                case IxCmdLogGetReq _:
                    var logGz = new MemoryStream(); // the program keeps it as <no>_<time>_log.gz
                    using (var gz = new GZipStream(logGz, CompressionMode.Compress)) { var b = Encoding.UTF8.GetBytes(string.Join("\r\n", _log) + "\r\n"); gz.Write(b, 0, b.Length); }
                    return _Ok<IxCmdLogGetRes>(main, r => r.FileName = _WriteTransfer($"log_{TermNo}.gz", logGz.ToArray()));
                case IxCmdFirmwareUnzipReq r:
                    if (r.UpdateMode == EFirmwareUpdateMode.Cancel)
                    {
                        File.Delete(Path.Combine(TransferDir, r.FileName));
                        _fw[cpu] = null;
                        return _Result(main, true);
                    }
                    var found = File.Exists(Path.Combine(TransferDir, r.FileName));
                    _fw[cpu] = found ? new Firmware { File = r.FileName, UnzipAt = DateTime.Now } : null;
                    return _Result(main, found);
                case IxCmdFirmwareUnzipConfirmReq r:
                    if (r.UpdateMode == EFirmwareUpdateMode.Cancel || _fw[cpu]?.UnzipAt == null)
                    {
                        _fw[cpu] = null;
                        return _Result(main, r.UpdateMode == EFirmwareUpdateMode.Cancel);
                    }
                    // Nothing is unpacked here. The status depends only on time: it reads Complete
                    // once a second has passed since the unzip request, and the file is only
                    // checked for existence.
                    return _Ok<IxCmdFirmwareUnzipConfirmRes>(main, x => x.Status = DateTime.Now - _fw[cpu].UnzipAt >= TimeSpan.FromSeconds(1) ? EUpdateStatus.Complete : EUpdateStatus.InProgress);
                case IxCmdFirmwareUpdateReq _:
                    var unzipped = _fw[cpu]?.UnzipAt != null && DateTime.Now - _fw[cpu].UnzipAt >= TimeSpan.FromSeconds(1);
                    if (unzipped)
                    {
                        _fw[cpu].UpdateAt = DateTime.Now;
                    }
                    return _Result(main, unzipped);
                case IxCmdFirmwareUpdateConfirmReq r:
                    if (r.UpdateMode == EFirmwareUpdateMode.Cancel || _fw[cpu]?.UpdateAt == null)
                    {
                        _fw[cpu] = null;
                        return _Result(main, r.UpdateMode == EFirmwareUpdateMode.Cancel);
                    }
                    var progress = (int)Math.Min(100, (DateTime.Now - _fw[cpu].UpdateAt.Value).TotalSeconds * 20);
                    if (progress == 100 && File.Exists(Path.Combine(TransferDir, _fw[cpu].File)))
                    {
                        // 新しい版はファイル名の4桁の数字
                        var version = Regex.Match(_fw[cpu].File, @"\d{4}");
                        File.Delete(Path.Combine(TransferDir, _fw[cpu].File));
                        if (version.Success && cpu == 0)
                        {
                            FirmwareVersion = version.Value;
                        }
                        else if (version.Success)
                        {
                            FirmwareVersionSub = version.Value;
                        }
                        _Log($"FIRMWARE {(cpu == 0 ? "main" : "sub")} {_fw[cpu].File} -> {(cpu == 0 ? FirmwareVersion : FirmwareVersionSub)}");
                    }
                    return _Ok<IxCmdFirmwareUpdateConfirmRes>(main, x => x.ProgressPercent = progress);
                case IxCmdSettingUpdateReq r:
                    if (string.IsNullOrEmpty(r.FileName))
                    {
                        return _Result(main, true);
                    }
                    var data = _TakeTransfer(r.FileName);
                    if (data != null)
                    {
                        var path = Path.Combine(_dir, $"setting_{(int)r.UpdateDataType}_{r.FileName}");
                        File.WriteAllBytes(path, data);
                        _settings[r.UpdateDataType] = path;
                        if (r.UpdateDataType == EUpdateDataType.AllInfo)
                        {
                            var no = SettingFile.SingleValueGet(SettingFile.LoadFromFile(path), "BI_NODE_NO");
                            TermNo = string.IsNullOrEmpty(no) ? _factoryNo : no;
                        }
                    }
                    return _Result(main, data != null);
                case IxCmdSettingDownloadReq r:
                    var held = _settings.TryGetValue(r.UpdateDataType, out var held1) ? held1 : _settings.Values.LastOrDefault();
                    return held == null ? _Result(main, false)
                        : _Ok<IxCmdSettingDownloadRes>(main, x => x.FileName = _WriteTransfer(Path.GetFileName(held).Split(new[] { '_' }, 3)[2], File.ReadAllBytes(held)));
                case IxCmdDownloadFinishNoticeReq r:
                    var sent = Path.Combine(TransferDir, Path.GetFileName(r.ImageFileName));
                    var existed = File.Exists(sent);
                    File.Delete(sent);
                    return _Result(main, existed);
                case IxCmdTerminalIniReq _:
                case IxCmdTerminalIniReqNewix _:
                    _settings.Clear();
                    TermNo = _factoryNo;
                    if ((req as IxCmdTerminalIniReqNewix)?.InitType != ETermInitType.UserSettingInit)
                    {
                        _messages.Clear();
                        _timeOffset = TimeSpan.Zero;
                        _accessLogStart = _log.Count;
                        Name = Model + "-" + TermNo;
                    }
                    return _Result(main, true);
                case IxCmdSetTimeReq r:
                    try
                    {
                        _timeOffset = new DateTime(r.Year, r.Month, r.Day, r.Hours, r.Minutes, r.Seconds) - DateTime.Now;
                        return _Result(main, true);
                    }
                    catch (ArgumentException)
                    {
                        return _Result(main, false);
                    }
                case IxCmdSoundFileListDownloadReq _:
                    var sounds = _settings.Values.Where(x => new[] { ".wav", ".mp3", ".ogg", ".au" }.Contains(Path.GetExtension(x).ToLower())).Select(x => Path.GetFileName(x).Split(new[] { '_' }, 3)[2]);
                    return _Ok<IxCmdSoundFileListDownloadRes>(main, x => x.FileName = _WriteTransfer($"soundlist_{TermNo}.txt", Encoding.UTF8.GetBytes(string.Join("\r\n", sounds))));
                case IxCmdPngUploadReq r:
                    var image = Path.Combine(_dir, $"image_{(int)r.ImageUpdateDataType}.png");
                    if (r.DataUpdateType == EDataUpdateType.Update)
                    {
                        var png = _TakeTransfer(r.FileName);
                        if (png != null)
                        {
                            File.WriteAllBytes(image, png);
                        }
                        return _Result(main, png != null);
                    }
                    File.Delete(image);
                    return _Result(main, true);
                case IxCmdCsrCreateReq r:
                    var csr = $"csr_{TermNo}.csr";
                    var subject = $"/C={r.Country}/ST={r.StateOrProvince}/L={r.Locality}/O={r.Organization}/OU={r.Department}/CN={r.CommonName}".Replace("\"", "");
                    var made = Run("openssl", $"req -new -newkey rsa:2048 -nodes -keyout \"{Path.Combine(_dir, "csr.key")}\" -out \"{Path.Combine(TransferDir, csr)}\" -subj \"{subject}\"") != null;
                    if (made)
                    {
                        _sftp?.GiveToUser(this, Path.Combine(TransferDir, csr));
                    }
                    return made ? _Ok<IxCmdCsrCreateRes>(main, x => x.FileName = csr) : _Result(main, false);
                case IxCmdMessageSendReq r:
                    _messages[r.MessageId] = r.DataList.OfType<IxCmdMessageSendReqDataSubject>().FirstOrDefault()?.Subject ?? string.Empty;
                    return _Ok<IxCmdMessageSendRes>(main, x => x.SendResult = EMessageSendResult.Success);
                case IxCmdMessageConfirmReq r:
                    return _Ok<IxCmdMessageConfirmRes>(main, x => x.ReadStatus = _messages.ContainsKey(r.MessageId) ? EMessageReadStatus.UnRead : EMessageReadStatus.NotExist);
                case IxCmdMessageOperationReq r:
                    var removed = _messages.Remove(r.MessageId);
                    return _Ok<IxCmdMessageOperationRes>(main, x => (x.Operation, x.OperationResult) = (r.Operation, removed ? EMessageOperationResult.Success : EMessageOperationResult.NotFound));
                case IxCmdAccessControlLogGetReq _:
                    var lines = _log.Skip(_accessLogStart).Select(x => x.Replace(' ', ',')).ToList();
                    return _Ok<IxCmdAccessControlLogGetRes>(main, x => (x.Status, x.LogFileName) = lines.Count == 0 ? (EAccessControlLogGetStatus.NotFound, string.Empty)
                        : (EAccessControlLogGetStatus.Success, _WriteTransfer($"accesslog_{TermNo}.tar", _Tar($"accesslog_{TermNo}.csv", IxCmdEncryptor.Encrypt(Encoding.UTF8.GetBytes(string.Join("\r\n", lines) + "\r\n"))))));
                case IxCmdAccessControlLogDeleteReq _:
                    _accessLogStart = _log.Count;
                    return _Result(main, true);
                case IxCmdTypeSimStatusReq _:
                    return Kbn != IxgConsts.EDeviceKbn.IxgwGw ? _Result(main, false) : _Ok<IxCmdTypeSimStatusRes>(main, x => x.Status = _sim);
                case IxCmdTypePinUpdateReq r:
                    return Kbn != IxgConsts.EDeviceKbn.IxgwGw ? _Result(main, false) : _Ok<IxCmdTypePinUpdateRes>(main, x => (x.CertificationResult, x.Status) = (_PinUpdate(r), _sim));
                case IxCmdTypePhoneMoveOutReq r:
                    var rooms = _phones.RoomInfo.Where(x => x.BuildingNo == r.TouNo && x.RoomNo == r.RoomNo).ToList();
                    var registered = rooms.Where(x => IxCmdEncryptor.DecryptString(x.PhoneNumber) != string.Empty).ToList();
                    registered.ForEach(x => x.PhoneNumber = IxCmdEncryptor.EncryptString(string.Empty));
                    return _Ok<IxCmdTypePhoneMoveOutRes>(main, x => x.Status = rooms.Count == 0 ? ETypePhoneMoveOutStatus.NotFound
                        : registered.Count == 0 ? ETypePhoneMoveOutStatus.NotPhoneRegister : ETypePhoneMoveOutStatus.Success);
                case IxCmdPhoneInfoGetReq _:
                    return _Ok<IxCmdPhoneInfoGetRes>(main, x => x.JsonFileName = _WriteTransfer($"phoneinfo_{TermNo}.json", Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(_phones))));
            }
            switch (main)
            {
                case 0x1A: // スケジュールデータ更新要求: 種別はビットの和(解錠カード 64 は列挙に無く、要求クラスに読めない)
                    var schedules = Directory.GetFiles(TransferDir).Where(x => !_IsOwnFile(x)).ToList();
                    foreach (var file in schedules)
                    {
                        File.Copy(file, Path.Combine(_dir, $"schedule_{msg[94]}_{Path.GetFileName(file)}"), true);
                        File.Delete(file);
                    }
                    return _Result(main, schedules.Count > 0);
                case 0x22: // データ取得要求(GW): 1 更新要求 2 待機要求
                    if (msg[94] == 1)
                    {
                        _gwSyncAt = DateTime.Now;
                    }
                    var status = _gwSyncAt == null ? 2 : DateTime.Now - _gwSyncAt >= TimeSpan.FromSeconds(2) ? 1 : 0;
                    return _Res<IxCmdResBase>(main, ECmdResult.Success, null, CmdEncoder.ToBinaryInt(status, 2));
                case 0x29: // GW設定データ削除要求
                    _settings.Clear();
                    TermNo = _factoryNo;
                    _gwSyncAt = null;
                    return _Res<IxCmdResBase>(main, ECmdResult.Success, null, CmdEncoder.ToBinaryInt(0, 2));
                case 0x34: // ファームウェアのマルチキャスト配信開始
                    return _Result(main, _MCastStart(msg));
                case 0x36: // 受信終了確認
                    return _Res<IxCmdResBase>(main, ECmdResult.Success, null, _MCastConfirm(_Int(msg, 94), _Int(msg, 98), _Int(msg, 102)));
                case 0x37: // 配信中止
                    _MCastStop();
                    _blocks = null;
                    return _Result(main, true);
            }
            return _Result(main, false);
        }

        private ETypeCertificationResult _PinUpdate(IxCmdTypePinUpdateReq r)
        {
            bool puk = r.OperationClassification == EOperationClassification.PukCode;
            if (_sim == ETypeSimCardStatus.FullLock || !puk && _sim == ETypeSimCardStatus.Lock)
            {
                return ETypeCertificationResult.Failed;
            }
            if (r.CurrentPinPukCode != (puk ? _puk : _pin))
            {
                if (puk && ++_pukFails >= 10)
                {
                    _sim = ETypeSimCardStatus.FullLock;
                }
                else if (!puk && ++_pinFails >= 3)
                {
                    _sim = ETypeSimCardStatus.Lock;
                }
                return ETypeCertificationResult.Failed;
            }
            (_pin, _pinFails, _pukFails, _sim) = (r.NewPinCode, 0, 0, ETypeSimCardStatus.Unlocked);
            return ETypeCertificationResult.Success;
        }

        private static int _Int(byte[] msg, int offset) => (int)CmdEncoder.FromBinaryInt(msg, offset, 4);

        private void _Log(string text)
        {
            _log.Add((DateTime.Now + _timeOffset).ToString("yyyy/MM/dd HH:mm:ss ") + text);
        }

        /// <summary>端末が自分で置いたファイル(取得待ち)か</summary>
        private bool _IsOwnFile(string path) => Regex.IsMatch(Path.GetFileName(path), $"^(log|soundlist|accesslog|phoneinfo|csr)_{Regex.Escape(TermNo)}\\.");

        /// <summary>1ファイルの tar(無圧縮)</summary>
        private static byte[] _Tar(string name, byte[] data)
        {
            var ms = new MemoryStream();
            using (var tar = new ICSharpCode.SharpZipLib.Tar.TarOutputStream(ms, Encoding.UTF8))
            {
                var entry = ICSharpCode.SharpZipLib.Tar.TarEntry.CreateTarEntry(name);
                entry.Size = data.Length;
                tar.PutNextEntry(entry);
                tar.Write(data, 0, data.Length);
                tar.CloseEntry();
            }
            return ms.ToArray();
        }

        private string _WriteTransfer(string name, byte[] data)
        {
            File.WriteAllBytes(Path.Combine(TransferDir, name), data);
            _sftp?.GiveToUser(this, Path.Combine(TransferDir, name));
            return name;
        }

        /// <summary>転送フォルダのファイル(gzip の時は解凍)を受け取る。無い時 null</summary>
        private byte[] _TakeTransfer(string name)
        {
            var path = Path.Combine(TransferDir, Path.GetFileName(name));
            if (!File.Exists(path) && File.Exists(path + ".gz"))
            {
                var ms = new MemoryStream();
                using (var gz = new GZipStream(File.OpenRead(path + ".gz"), CompressionMode.Decompress))
                {
                    gz.CopyTo(ms);
                }
                File.Delete(path + ".gz");
                return ms.ToArray();
            }
            if (!File.Exists(path))
            {
                return null;
            }
            var data = File.ReadAllBytes(path);
            File.Delete(path);
            return data;
        }

        /// <summary>プログラムを実行して標準出力を返す。失敗時 null</summary>
        public static string Run(string file, string arguments)
        {
            using (var p = Process.Start(new ProcessStartInfo(file, arguments) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true }))
            {
                var output = p.StandardOutput.ReadToEnd();
                var error = p.StandardError.ReadToEnd();
                p.WaitForExit();
                if (p.ExitCode != 0)
                {
                    Program.Print($"{file} failed: {error.Trim()}");
                }
                return p.ExitCode == 0 ? output : null;
            }
        }
        #endregion

        #region マルチキャスト
        private bool _MCastStart(byte[] msg)
        {
            _MCastStop();
            int size = _Int(msg, 94), blockSize = _Int(msg, 98);
            var group = new IPAddress(msg.Skip(135).Take(msg[134] == 0 ? 4 : 16).ToArray());
            if (msg[134] != 0 || blockSize <= 0)
            {
                return false;
            }
            _blocks = new byte[(size + blockSize - 1) / blockSize][];
            _blocksHash = msg.Skip(102).Take(32).ToArray();
            _blocksFile = Encoding.UTF8.GetString(msg, 151, 64).TrimEnd('\0');
            _blocksCpu = msg[215];
            var udp = _mcast = UdpBind(new IPEndPoint(IPAddress.Any, MCAST_PORT));
            udp.JoinMulticastGroup(group, IPAddress.Loopback);
            var blocks = _blocks;
            new Thread(() =>
            {
                while (true)
                {
                    IPEndPoint remote = null;
                    try
                    {
                        var data = udp.Receive(ref remote);
                        int no = data.Length >= 10 && Program.CmdNo(data) == 0x35 ? _Int(data, 6) : 0;
                        if (no >= 1 && no <= blocks.Length)
                        {
                            blocks[no - 1] = data.Skip(10).ToArray();
                        }
                    }
                    catch (Exception)
                    {
                        return;
                    }
                }
            }) { IsBackground = true }.Start();
            Program.Print($"{TermNo}: receiving {_blocksFile} ({size} bytes, {_blocks.Length} blocks) on {group}:{MCAST_PORT}");
            return true;
        }

        private void _MCastStop()
        {
            _mcast?.Close();
            _mcast = null;
        }

        /// <summary>確認結果(0 取りこぼし無し 1 一部取りこぼし 2 許容数超過 3 ハッシュ不一致)・取りこぼし数・取りこぼしたブロック番号</summary>
        private byte[] _MCastConfirm(int start, int end, int admissible)
        {
            if (_blocks == null)
            {
                return CmdEncoder.ToBinaryInt(3, 2).Concat(CmdEncoder.ToBinaryInt(0, 4)).ToArray();
            }
            Thread.Sleep(200);
            var lost = Enumerable.Range(start, Math.Max(end - start + 1, 0)).Where(x => x >= 1 && x <= _blocks.Length && _blocks[x - 1] == null).ToList();
            int result = lost.Count > admissible ? 2 : lost.Count > 0 ? 1 : 0;
            if (result == 0 && _blocks.All(x => x != null))
            {
                var file = _blocks.SelectMany(x => x).ToArray();
                using (var sha = SHA256.Create())
                {
                    result = sha.ComputeHash(file).SequenceEqual(_blocksHash) ? 0 : 3;
                }
                if (result == 0)
                {
                    _WriteTransfer(_blocksFile, file);
                    Program.Print($"{TermNo}: received {_blocksFile} for the {(_blocksCpu == 0 ? "main" : "sub")} CPU");
                }
                _MCastStop();
            }
            return CmdEncoder.ToBinaryInt(result, 2).Concat(CmdEncoder.ToBinaryInt(lost.Count, 4)).Concat(lost.SelectMany(x => CmdEncoder.ToBinaryInt(x, 4))).ToArray();
        }
        #endregion
    }
}
