// Stands in for the stations' file transfer service (SFTP): Debian's sshd with internal-sftp on each
// station address, one chrooted user per station with a password made at start. sshd runs in a
// mount namespace of its own whose /etc/passwd, shadow and group carry those users; the host's
// files stay as they are.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text.RegularExpressions;

namespace DeviceStandIn
{
    public class SftpServer
    {
        /// <summary>端末のファイル転送フォルダ(SFTPUtil の送り先)</summary>
        public const string HOME = "/home/root/valbeto/tmp/supportsoft";

        private readonly string _dir;
        private readonly int _port;
        private readonly Dictionary<Station, int> _uids = new Dictionary<Station, int>();
        private Process _sshd;

        public SftpServer(string dir, int port)
        {
            _dir = dir;
            _port = port;
        }

        public void Start(IList<Station> stations)
        {
            var d = Path.Combine(_dir, "sshd");
            Directory.CreateDirectory(d);
            Directory.CreateDirectory("/run/sshd");
            var key = Path.Combine(d, "host_key");
            if (!File.Exists(key))
            {
                Station.Run("ssh-keygen", $"-q -t ed25519 -N \"\" -f \"{key}\"");
            }
            var passwd = File.ReadAllLines("/etc/passwd").ToList();
            var shadow = File.ReadAllLines("/etc/shadow").ToList();
            var group = File.ReadAllLines("/etc/group").ToList();
            var bytes = new byte[6];
            for (int i = 0; i < stations.Count; i++)
            {
                var st = stations[i];
                int uid = 61000 + i;
                _uids[st] = uid;
                st.FtpUser = "st" + Regex.Replace(st.TermNo, "[^A-Za-z0-9]", "");
                using (var rng = RandomNumberGenerator.Create())
                {
                    rng.GetBytes(bytes);
                }
                st.FtpPassword = BitConverter.ToString(bytes).Replace("-", "").ToLower();
                passwd.Add($"{st.FtpUser}:x:{uid}:{uid}::{HOME}:/usr/sbin/nologin");
                shadow.Add($"{st.FtpUser}:{Station.Run("openssl", $"passwd -6 {st.FtpPassword}").Trim()}:19000:0:99999:7:::");
                group.Add($"{st.FtpUser}:x:{uid}:");
                // chroot の各段は root の 755、ホームは端末ユーザー
                st.TransferDir = Path.Combine(_dir, "sftp", st.FtpUser) + HOME;
                Directory.CreateDirectory(st.TransferDir);
                Station.Run("chown", $"-R {uid}:{uid} \"{Path.Combine(_dir, "sftp", st.FtpUser, "home", "root")}\"");
            }
            File.WriteAllLines(Path.Combine(d, "passwd"), passwd);
            File.WriteAllLines(Path.Combine(d, "shadow"), shadow);
            File.WriteAllLines(Path.Combine(d, "group"), group);
            _Stations = stations;
            _Launch();
        }

        private IList<Station> _Stations;

        private void _Launch()
        {
            var d = Path.Combine(_dir, "sshd");
            var config = Path.Combine(d, "sshd_config");
            File.WriteAllLines(config, _Stations.SelectMany(st => new[] { 22, _port }.Distinct().Select(port => $"ListenAddress {st.Ip}:{port}")).Concat(new[]
            {
                $"HostKey {Path.Combine(d, "host_key")}",
                $"PidFile {Path.Combine(d, "sshd.pid")}",
                "UsePAM no", "PermitRootLogin no", "PasswordAuthentication yes", "KbdInteractiveAuthentication no", "PubkeyAuthentication no",
                "StrictModes no", "DisableForwarding yes", "Subsystem sftp internal-sftp", "ForceCommand internal-sftp",
                "AllowUsers " + string.Join(" ", _Stations.Select(x => x.FtpUser)),
                $"ChrootDirectory {Path.Combine(_dir, "sftp")}/%u",
            }));
            var mounts = string.Join(" && ", new[] { "passwd", "shadow", "group" }.Select(x => $"mount --bind {Path.Combine(d, x)} /etc/{x}"));
            // sshd ends with this program: the shell waits on both
            var watch = $"/usr/sbin/sshd -D -e -f {config} & s=$!; while kill -0 {Process.GetCurrentProcess().Id} $s 2>/dev/null; do sleep 1; done; kill $s 2>/dev/null";
            _sshd = Process.Start(new ProcessStartInfo("unshare", $"-m sh -c \"{mounts} && {{ {watch}; }}\"") { UseShellExecute = false });
            Program.Print("sshd (SFTP) on port " + string.Join(", ", new[] { 22, _port }.Distinct()) + ": " + string.Join(", ", _Stations.Select(x => $"{x.TermNo} user {x.FtpUser}")));
            // 端末が接続先を答える前に sshd が待ち受けているように
            for (int i = 0; i < 50 && !_Stations.All(_Listening); i++)
            {
                System.Threading.Thread.Sleep(100);
            }
        }

        private bool _Listening(Station st)
        {
            try
            {
                using (new System.Net.Sockets.TcpClient(st.Ip.ToString(), _port))
                {
                    return true;
                }
            }
            catch (System.Net.Sockets.SocketException)
            {
                return false;
            }
        }

        public void Restart()
        {
            Stop();
            _Launch();
        }

        public void Stop()
        {
            var pidFile = Path.Combine(_dir, "sshd", "sshd.pid");
            if (_sshd != null && File.Exists(pidFile))
            {
                Station.Run("kill", File.ReadAllText(pidFile).Trim());
                File.Delete(pidFile);
                _sshd.WaitForExit();
            }
        }

        /// <summary>端末が置いたファイルを端末ユーザーのものにする(取得後に消せるよう)</summary>
        public void GiveToUser(Station st, string path)
        {
            Station.Run("chown", $"{_uids[st]}:{_uids[st]} \"{path}\"");
        }
    }
}
