// Stands in for the intercom stations on the LAN: answers the terminal search and network setting
// (UDP 8700), the TCP commands (8715), the firmware multicast (UDP 8730) and, through Debian's sshd,
// the file transfers; and for network cameras (Camera.cs: WS-Discovery, ONVIF GetProfiles). Every station
// and camera listens on its own 127.0.0.x address; run it in a network namespace with only loopback up
// (see README.md).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using QuaviLin.Network.TcpCommand.Cmd;

namespace DeviceStandIn
{
    public static class Program
    {
        private static readonly object ConsoleLock = new object();

        public static void Print(string text)
        {
            lock (ConsoleLock)
            {
                Console.WriteLine(DateTime.Now.ToString("HH:mm:ss.fff ") + text);
            }
        }

        public static int Main(string[] args)
        {
            var stations = new List<Station>();
            var cameras = new List<Camera>();
            string id = "admin", password = "admin", id2 = "", password2 = "", dir = "/var/lib/device-standin";
            int tcpPort = 8715, udpPort = 8700, sftpPort = 22, cameraPort = 80;
            var phones = new List<string>();
            bool sftp = true;
            for (int i = 0; i < args.Length; i++)
            {
                string Next() => i + 1 < args.Length ? args[++i] : throw new ArgumentException(args[i] + " needs a value");
                switch (args[i])
                {
                    case "--station": stations.Add(new Station(Next())); break;
                    case "--camera": cameras.Add(new Camera(Next())); break;
                    case "--camera-port": cameraPort = int.Parse(Next()); break;
                    case "--id": id = Next(); break;
                    case "--password": password = Next(); break;
                    case "--id2": id2 = Next(); break;
                    case "--password2": password2 = Next(); break;
                    case "--tcp-port": tcpPort = int.Parse(Next()); break;
                    case "--udp-port": udpPort = int.Parse(Next()); break;
                    case "--sftp-port": sftpPort = int.Parse(Next()); break;
                    case "--phone": phones.Add(Next()); break;
                    case "--dir": dir = Next(); break;
                    case "--no-sftp": sftp = false; break;
                    default:
                        Console.Error.WriteLine("usage: DeviceStandIn.exe [--station NO:MODEL:127.0.0.x[:FIRMWARE] ...] [--id ID --password PW] [--id2 ID --password2 PW]"
                            + " [--tcp-port 8715] [--udp-port 8700] [--sftp-port 22] [--phone TERMNO:TOU:ROOM:NUMBER] [--dir DIR] [--no-sftp]"
                            + " [--camera NAME:127.0.0.x:ID:PASSWORD[:TOKEN=WIDTHxHEIGHT/ENCODING,...] ...] [--camera-port 80]");
                        return 2;
                }
            }
            if (stations.Count == 0 && cameras.Count == 0)
            {
                Console.Error.WriteLine("no --station or --camera given");
                return 2;
            }
            Directory.CreateDirectory(dir);
            var server = sftp && stations.Count > 0 ? new SftpServer(Path.GetFullPath(dir), sftpPort) : null;
            foreach (var st in stations)
            {
                st.Setup(id, password, id2, password2, tcpPort, udpPort, server, Path.GetFullPath(dir));
                foreach (var p in phones.Select(x => x.Split(':')).Where(x => x.Length == 4 && x[0] == st.TermNo))
                {
                    st.AddPhone(p[1], p[2], p[3]);
                }
            }
            server?.Start(stations);
            foreach (var st in stations)
            {
                st.Listen();
            }
            foreach (var cam in cameras)
            {
                cam.Listen(cameraPort);
            }
            // Broadcasts that each station on a LAN would take on its own interface arrive here on
            // two shared sockets, and every datagram is handed to every station in turn.
            foreach (var address in new[] { IPAddress.Broadcast, IPAddress.Parse("127.255.255.255") })
            {
                var udp = Station.UdpBind(new IPEndPoint(address, udpPort));
                new Thread(() => UdpLoop(udp, stations)) { IsBackground = true }.Start();
            }
            Print($"{stations.Count} station(s), {cameras.Count} camera(s) up; Ctrl+C stops");
            var stop = new ManualResetEvent(false);
            Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop.Set(); };
            AppDomain.CurrentDomain.ProcessExit += (s, e) => server?.Stop();
            stop.WaitOne();
            server?.Stop();
            return 0;
        }

        /// <summary>Broadcast: every station answers from its own address</summary>
        public static void UdpLoop(UdpClient udp, IEnumerable<Station> stations)
        {
            ReceiveLoop(udp, (data, remote) =>
            {
                foreach (var st in stations.ToList())
                {
                    st.OnUdp(data, remote);
                }
            });
        }

        /// <summary>Hands every datagram to onData until the socket is closed</summary>
        public static void ReceiveLoop(UdpClient udp, Action<byte[], IPEndPoint> onData)
        {
            while (true)
            {
                IPEndPoint remote = null;
                byte[] data;
                try
                {
                    data = udp.Receive(ref remote);
                }
                catch (Exception)
                {
                    return;
                }
                onData(data, remote);
            }
        }

        public static int CmdNo(byte[] data) => data.Length < 2 ? -1 : data[0] << 8 | data[1];

        public static bool IsCmd<T>(byte[] data) where T : IxCmdBase, new()
            => CmdNo(data) == new T().CmdNo && data.Length == IxCmdEncoder.Instance.CmdBinaryLengthGet<T>();
    }
}
