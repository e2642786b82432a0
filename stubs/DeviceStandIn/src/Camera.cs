// Stands in for a network camera on the LAN: answers the WS-Discovery probe (multicast 239.255.255.250,
// UDP 3702) and ONVIF Media GetProfiles over HTTP, checking the WS-Security digest against its ID/password
// and answering from the profiles it holds.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml;

namespace DeviceStandIn
{
    public class Camera
    {
        public const int DISCOVERY_PORT = 3702;
        public const string SERVICE_PATH = "/onvif/device_service";
        private static readonly IPAddress Group = IPAddress.Parse("239.255.255.250");
        private const string S = "http://www.w3.org/2003/05/soap-envelope", A = "http://schemas.xmlsoap.org/ws/2004/08/addressing",
            D = "http://schemas.xmlsoap.org/ws/2005/04/discovery", TRT = "http://www.onvif.org/ver10/media/wsdl",
            WSSE = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd",
            WSU = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-utility-1.0.xsd";

        private readonly Guid _uuid = Guid.NewGuid();
        private int _port;
        private UdpClient _udp;

        public string Name { get; }
        public IPAddress Ip { get; }
        public string Id { get; }
        public string Password { get; }
        public List<(string Token, int Width, int Height, string Encoding)> Profiles { get; }

        /// <summary>NAME:ADDRESS:ID:PASSWORD[:TOKEN=WIDTHxHEIGHT/ENCODING,...]</summary>
        public Camera(string spec)
        {
            var p = spec.Split(':');
            if (p.Length < 4)
            {
                throw new ArgumentException("--camera NAME:127.0.0.x:ID:PASSWORD[:PROFILES]: " + spec);
            }
            (Name, Ip, Id, Password) = (p[0], IPAddress.Parse(p[1]), p[2], p[3]);
            // Unlike a camera on a LAN, this one takes a loopback address only, so its probes and
            // requests can come only from the same host or network namespace.
            if (!IPAddress.IsLoopback(Ip))
            {
                throw new ArgumentException("a camera listens on a loopback address only: " + p[1]);
            }
            Profiles = (p.Length > 4 ? p[4] : "Profile_1=1920x1080/H264,Profile_2=640x480/JPEG").Split(',').Select(x =>
            {
                var m = Regex.Match(x, @"^(.+)=(\d+)x(\d+)/(JPEG|MPEG4|H264)$");
                return m.Success ? (m.Groups[1].Value, int.Parse(m.Groups[2].Value), int.Parse(m.Groups[3].Value), m.Groups[4].Value)
                    : throw new ArgumentException("profile TOKEN=WIDTHxHEIGHT/ENCODING: " + x);
            }).ToList();
        }

        /// <summary>自分のアドレスで HTTP を待ち、探索のマルチキャストに加わる</summary>
        public void Listen(int port)
        {
            _port = port;
            Station.TcpServe(Ip, port, _Serve);
            _udp = Station.UdpBind(new IPEndPoint(Ip, DISCOVERY_PORT));
            var mcast = Station.UdpBind(new IPEndPoint(IPAddress.Any, DISCOVERY_PORT));
            mcast.JoinMulticastGroup(Group, Ip);
            new Thread(() => Program.ReceiveLoop(mcast, _OnProbe)) { IsBackground = true }.Start();
            Program.Print($"{Name} camera {Ip}: HTTP {port}, WS-Discovery {Group}:{DISCOVERY_PORT}, "
                + string.Join(" ", Profiles.Select(x => $"{x.Token}={x.Width}x{x.Height}/{x.Encoding}")));
        }

        private static XmlDocument _Load(string xml)
        {
            var doc = new XmlDocument();
            try
            {
                doc.LoadXml(xml);
            }
            catch (XmlException)
            {
            }
            return doc;
        }

        private static string _Text(XmlDocument doc, string name, string ns) => doc.GetElementsByTagName(name, ns).Cast<XmlNode>().FirstOrDefault()?.InnerText;

        private static string _Envelope(string header, string body)
            => "<?xml version=\"1.0\" encoding=\"UTF-8\"?>" + $"<s:Envelope xmlns:s=\"{S}\" xmlns:a=\"{A}\" xmlns:d=\"{D}\" xmlns:dn=\"http://www.onvif.org/ver10/network/wsdl\""
            + $" xmlns:trt=\"{TRT}\" xmlns:tt=\"http://www.onvif.org/ver10/schema\" xmlns:ter=\"http://www.onvif.org/ver10/error\"><s:Header>{header}</s:Header><s:Body>{body}</s:Body></s:Envelope>";

        #region WS-Discovery
        /// <summary>
        /// Only Probe is answered, at once and from the camera's unicast socket; a WS-Discovery
        /// target on a LAN also announces itself with Hello and Bye and answers Resolve, and none
        /// of those happen here.
        /// </summary>
        private void _OnProbe(byte[] data, IPEndPoint remote)
        {
            var doc = _Load(Encoding.UTF8.GetString(data));
            var types = _Text(doc, "Types", D);
            // Scopes in the probe are ignored and only the Types list is matched, so a probe
            // asking for scopes this camera does not hold is still answered, unlike a WS-Discovery
            // target that matches scopes too.
            if (doc.GetElementsByTagName("Probe", D).Count == 0
                || (!string.IsNullOrWhiteSpace(types) && !types.Split((char[])null, StringSplitOptions.RemoveEmptyEntries).Any(x => x.EndsWith(":NetworkVideoTransmitter"))))
            {
                return;
            }
            var id = _Text(doc, "MessageID", A);
            Program.Print($"{Name} <- {remote} Probe {id}");
            var res = Encoding.UTF8.GetBytes(_Envelope(
                $"<a:Action>{D}/ProbeMatches</a:Action><a:MessageID>urn:uuid:{Guid.NewGuid()}</a:MessageID><a:RelatesTo>{SecurityElement.Escape(id)}</a:RelatesTo><a:To>{A}/role/anonymous</a:To>",
                $"<d:ProbeMatches><d:ProbeMatch><a:EndpointReference><a:Address>urn:uuid:{_uuid}</a:Address></a:EndpointReference><d:Types>dn:NetworkVideoTransmitter</d:Types>"
                + $"<d:Scopes>onvif://www.onvif.org/name/{Uri.EscapeDataString(Name)} onvif://www.onvif.org/type/video_encoder</d:Scopes>"
                + $"<d:XAddrs>http://{Ip}:{_port}{SERVICE_PATH}</d:XAddrs><d:MetadataVersion>1</d:MetadataVersion></d:ProbeMatch></d:ProbeMatches>"));
            _udp.Send(res, res.Length, remote);
        }
        #endregion

        #region HTTP
        /// <summary>HTTP/1.1 の要求を一つ読んで答え、接続を閉じる</summary>
        private void _Serve(TcpClient client)
        {
            using (client)
            {
                try
                {
                    var ns = client.GetStream();
                    var head = new StringBuilder();
                    // One request is read per connection and the reply closes it; the body is read
                    // only by Content-Length, so a chunked body counts as empty, where an HTTP/1.1
                    // server would keep the connection and take chunked bodies.
                    while (head.Length < 4 || head.ToString(head.Length - 4, 4) != "\r\n\r\n")
                    {
                        int b = ns.ReadByte();
                        if (b < 0)
                        {
                            return;
                        }
                        head.Append((char)b);
                    }
                    var lines = head.ToString().Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                    var headers = lines.Skip(1).Select(x => x.Split(new[] { ':' }, 2)).Where(x => x.Length == 2)
                        .ToLookup(x => x[0].Trim(), x => x[1].Trim(), StringComparer.OrdinalIgnoreCase);
                    if (headers["Expect"].Any(x => x.Equals("100-continue", StringComparison.OrdinalIgnoreCase)))
                    {
                        ns.Write(Encoding.ASCII.GetBytes("HTTP/1.1 100 Continue\r\n\r\n"), 0, 25);
                    }
                    var body = new byte[int.Parse(headers["Content-Length"].FirstOrDefault() ?? "0")];
                    for (int n = 0, r; n < body.Length; n += r)
                    {
                        if ((r = ns.Read(body, n, body.Length - n)) == 0)
                        {
                            return;
                        }
                    }
                    var req = lines[0].Split(' ');
                    var (status, xml) = req.Length > 1 && req[0] == "POST" && req[1] == SERVICE_PATH ? _Handle(Encoding.UTF8.GetString(body), client.Client.RemoteEndPoint) : (404, "");
                    var res = Encoding.UTF8.GetBytes(xml);
                    var h = Encoding.ASCII.GetBytes($"HTTP/1.1 {status} {(status == 200 ? "OK" : status == 400 ? "Bad Request" : "Not Found")}\r\n"
                        + $"Content-Type: application/soap+xml; charset=utf-8\r\nContent-Length: {res.Length}\r\nConnection: close\r\n\r\n");
                    ns.Write(h, 0, h.Length);
                    ns.Write(res, 0, res.Length);
                }
                catch (Exception ex)
                {
                    Program.Print($"{Name}: {ex.GetType().Name} {ex.Message}");
                }
            }
        }

        private (int, string) _Handle(string body, EndPoint remote)
        {
            var doc = _Load(body);
            var op = doc.GetElementsByTagName("Body", S).Cast<XmlNode>().FirstOrDefault()?.ChildNodes.OfType<XmlElement>().FirstOrDefault();
            string user = _Text(doc, "Username", WSSE), digest = _Text(doc, "Password", WSSE), nonce = _Text(doc, "Nonce", WSSE), created = _Text(doc, "Created", WSU);
            // GetProfiles is the only operation served, and only with a WS-Security UsernameToken
            // digest; a real ONVIF device also answers device-service calls such as
            // GetSystemDateAndTime and GetCapabilities, which here get the same NotAuthorized or
            // ActionNotSupported fault as anything else.
            var (status, xml) = user != Id || digest == null || nonce == null || created == null || digest != _Digest(nonce, created) ? (400, _Fault("NotAuthorized", "Sender not authorized"))
                : op?.LocalName != "GetProfiles" || op.NamespaceURI != TRT ? (400, _Fault("ActionNotSupported", "Optional Action Not Implemented"))
                : (200, _Envelope("", "<trt:GetProfilesResponse>" + string.Concat(Profiles.Select(_ProfileXml)) + "</trt:GetProfilesResponse>"));
            Program.Print($"{Name} <- {remote} {op?.LocalName ?? "(no body)"} user {user}: {status}");
            return (status, xml);
        }

        private static string _ProfileXml((string Token, int Width, int Height, string Encoding) x)
        {
            var t = SecurityElement.Escape(x.Token);
            return $"<trt:Profiles token=\"{t}\" fixed=\"true\"><tt:Name>{t}</tt:Name><tt:VideoEncoderConfiguration token=\"{t}_enc\"><tt:Name>{t}_enc</tt:Name>"
                + $"<tt:Encoding>{x.Encoding}</tt:Encoding><tt:Resolution><tt:Width>{x.Width}</tt:Width><tt:Height>{x.Height}</tt:Height></tt:Resolution></tt:VideoEncoderConfiguration></trt:Profiles>";
        }

        /// <summary>Base64(SHA1(nonce + created + password))、nonce が Base64 でなければ null</summary>
        private string _Digest(string nonce, string created)
        {
            try
            {
                using (var sha = SHA1.Create())
                {
                    return Convert.ToBase64String(sha.ComputeHash(Convert.FromBase64String(nonce).Concat(Encoding.UTF8.GetBytes(created + Password)).ToArray()));
                }
            }
            catch (FormatException)
            {
                return null;
            }
        }

        private static string _Fault(string subcode, string reason)
            => _Envelope("", $"<s:Fault><s:Code><s:Value>s:Sender</s:Value><s:Subcode><s:Value>ter:{subcode}</s:Value></s:Subcode></s:Code>"
                + $"<s:Reason><s:Text xml:lang=\"en\">{reason}</s:Text></s:Reason></s:Fault>");
        #endregion
    }
}
