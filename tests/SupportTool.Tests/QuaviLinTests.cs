/*
 * Calls the QuaviLin library directly, with no screens: it writes and reads back setting files,
 * round-trips entities through prepared SQLite commands, encodes and decodes network commands,
 * runs the UDP station search and the per-station key/value table helpers, and restores master
 * rows from station setting files. Db and Create build throwaway SQLite databases in temp files.
 * Create derives each table's columns from the entity's own column metadata, so the facts need no
 * schema scripts. Each fact makes its own database, file or socket and checks only what it built.
 */
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using DravoDex.Net.System.Data.Common;
using QuaviLin;
using QuaviLin.Commons;
using QuaviLin.Entities.Setting;
using QuaviLin.Network.Common;
using QuaviLin.Network.TcpCommand.Cmd;
using QuaviLin.Network.TermSearch;
using QuaviLin.SettingData;
using Xunit;

namespace SupportTool.Tests
{
    public class QuaviLinTests
    {
        /// <summary>
        /// Opens a connection on a new temp file; SQLite takes the empty file as a new database.
        /// The caller owns the connection and disposes it.
        /// </summary>
        static SQLiteConnection Db()
        {
            var conn = new SQLiteConnection($"Data Source={Path.GetTempFileName()}");
            conn.Open();
            return conn;
        }

        /// <summary>
        /// Builds the table for entity T from its column properties. The serial column becomes the
        /// autoincrement key, string properties become TEXT and every other property INTEGER. So an
        /// entity with a long serial and two strings gets one key column and two TEXT columns.
        /// </summary>
        static void Create<T>(SQLiteConnection conn) where T : INorveviaDbEntityLight, new()
        {
            var e = new T();
            // Column names come from RealColumnName, so the SQL names can differ from the property
            // names the tests set.
            var cols = e.ColumnProperties().Select(p => e.RealColumnName(p) + (p == e.SerialColumnProperty() ? " INTEGER PRIMARY KEY AUTOINCREMENT" : p.PropertyType == typeof(string) ? " TEXT" : " INTEGER"));
            new SQLiteCommand($"CREATE TABLE {e.RealTableName()} ({string.Join(", ", cols)})", conn).ExecuteNonQuery();
        }

        [Fact]
        public void SettingFileWrittenAndReadBack()
        {
            // The building key is reported as multi-row, which is why several lines in the file
            // below may share that key.
            var info = SettingKeys.KeyNameGetInfo(SettingFileName.BK_BUILD_INFO_SG);
            Assert.True(info.IsMultiRow);
            Assert.True(SettingKeys.KeyNameContains("BK", info.KeyName));
            // The first building's name holds a CR/LF pair, to prove that a line break inside a
            // value survives being written as one text line. The second leaves the kana name
            // unset.
            var tous = new[] { new SettingFile.BK_BUILD_INFO_SG { TouNo = "01", TouName = "A\r\nB", TouKanaName = "a" }, new SettingFile.BK_BUILD_INFO_SG { TouNo = "02", TouName = "C" } };
            string file = Path.GetTempFileName();
            // DatasToSettingValueLines yields one line even for an empty room array; Single would
            // throw otherwise. That one line is written under the room key next to the building
            // and node-number lines.
            File.WriteAllLines(file, SettingFile.DatasToSettingValueLines(tous).Select(x => SettingFile.KeyValueCombine(info.KeyName, x))
                .Append(SettingFile.KeyValueCombine(SettingFileName.BI_NODE_NO, "0001"))
                .Append(SettingFile.KeyValueCombine(SettingFileName.BK_ROOM_INFO_SG, SettingFile.DatasToSettingValueLines(new SettingFile.BK_ROOM_INFO_SG[0]).Single())), SettingFile.TextEncoding);
            // Each loaded line is a key/value pair: x[0] is the key and x[1] the raw value.
            var lines = SettingFile.LoadFromFile(file).ToArray();
            Assert.Equal("0001", SettingFile.SingleValueGet(lines, SettingFileName.BI_NODE_NO));
            // Only the building lines are decoded; the other keys are filtered out before
            // decoding.
            var back = SettingFile.SettingValueLinesToDatas<SettingFile.BK_BUILD_INFO_SG>(lines.Where(x => x[0] == info.KeyName).Select(x => x[1])).ToArray();
            // Unset string properties come back as empty strings, not null, as the second tuple
            // shows.
            Assert.Equal(new[] { ("01", "A\r\nB", "a", ""), ("02", "C", "", "") }, back.Select(x => (x.TouNo, x.TouName, x.TouKanaName, x.TouNameOtherLang)));
            // The single line written for zero rooms decodes back to no rooms.
            Assert.Empty(SettingFile.SettingValueLinesToDatas<SettingFile.BK_ROOM_INFO_SG>(lines.Where(x => x[0] == SettingFileName.BK_ROOM_INFO_SG).Select(x => x[1])));
        }

        [Fact]
        public void EntityRoundTripThroughPreparedCommands()
        {
            using (var conn = Db())
            {
                Create<M_TOU>(conn);
                var tou = new M_TOU();
                // One prepared insert command serves both rows. InsertExecute takes the entity's
                // current property values each time, so changing tou between calls inserts two
                // distinct rows.
                using (var cmd = tou.InsertPrepare(conn))
                {
                    foreach (var no in new[] { "01", "02" })
                    {
                        tou.TOU_NO_CD = no;
                        tou.TOU_NM = "Tou" + no;
                        tou.InsertExecute(cmd);
                    }
                }
                // InsertedSerialNoGet gives the serial of the last insert on this connection, the
                // second row, so the select must read back 02.
                var read = new M_TOU { TOU_ID = tou.InsertedSerialNoGet(conn) };
                using (var cmd = read.SelectPrepare(conn))
                {
                    // SelectLoad returns true when a row with that key was found, and fills read
                    // from it.
                    Assert.True(read.SelectLoad(cmd));
                }
                Assert.Equal(("02", "Tou02"), (read.TOU_NO_CD, read.TOU_NM));
            }
        }

        [Fact]
        public void NetworkSetCommandRoundTripWithBothAddressSizes()
        {
            // IPv6 is chosen while the mask and gateway are IPv4, so one command must carry both
            // address sizes.
            var cmd = new IxCmdNetworkSetReq { IpVersion = EIpVersion.Ipv6, ListenPortNo = 8701, MacAddress = PhysicalAddress.Parse("00-11-22-33-44-55"),
                IpAddress = IPAddress.Parse("fe80::20"), SubNetMask = IPAddress.Parse("255.255.255.0"), GatewayIpAddress = IPAddress.Parse("192.168.1.1"), TermName = "Door" };
            var bytes = IxCmdEncoder.Instance.CmdToBinary(cmd);
            // The encoded length equals the fixed length reported for the command type, so the
            // longer IPv6 address does not change the size.
            Assert.Equal(IxCmdEncoder.Instance.CmdBinaryLengthGet<IxCmdNetworkSetReq>(), bytes.Length);
            var back = IxCmdEncoder.Instance.CmdFromBinary<IxCmdNetworkSetReq>(bytes);
            // PhysicalAddress.ToString formats without separators, hence the expected MAC text.
            Assert.Equal((EIpVersion.Ipv6, 8701, "001122334455", "fe80::20", "255.255.255.0", "192.168.1.1", "Door"),
                (back.IpVersion, back.ListenPortNo, back.MacAddress.ToString(), back.IpAddress.ToString(), back.SubNetMask.ToString(), back.GatewayIpAddress.ToString(), back.TermName));
        }

        [Fact]
        public void TermSearchPicksResponseTypeByLength()
        {
            int port;
            // Binding port 0 lets the system pick a free port; the probe socket is released again
            // so the search can bind that port.
            using (var probe = new UdpClient(0))
            {
                port = ((IPEndPoint)probe.Client.LocalEndPoint).Port;
            }
            var got = new System.Collections.Concurrent.BlockingCollection<IxCmdTermSearchResBase>();
            // The search listens on loopback at that port; the second argument is null.
            using (var search = new TermSearchIpv4(new IPEndPoint(IPAddress.Loopback, port), null))
            using (var device = new UdpClient())
            {
                // Results are handed to a BlockingCollection, so the test thread can wait for them
                // with a timeout whichever thread raises OnReceive.
                search.OnReceive += (s, e) => got.Add(e.ReceiveCmd);
                search.Start();
                // Two responses of different types go out from a separate client socket. Each
                // carries the same MAC.
                foreach (var res in new IxCmdTermSearchResBase[] { new IxCmdTermSearchIxgPhase1ARes { TouNo = "01" }, new IxCmdTermSearchIxRes { TermNo = "000001" } })
                {
                    res.MacAddress = PhysicalAddress.Parse("00-11-22-33-44-55");
                    var data = IxCmdEncoder.Instance.CmdToBinary(res);
                    device.Send(data, data.Length, new IPEndPoint(IPAddress.Loopback, port));
                }
                // Each take waits up to 5000 ms. The assertions then expect the responses in send
                // order, each decoded to its own type.
                Assert.True(got.TryTake(out var first, 5000));
                Assert.True(got.TryTake(out var second, 5000));
                Assert.Equal("01", Assert.IsType<IxCmdTermSearchIxgPhase1ARes>(first).TouNo);
                Assert.Equal("000001", Assert.IsType<IxCmdTermSearchIxRes>(second).TermNo);
            }
        }

        [Fact]
        public void TermSearchDisposeClosesSocketAfterFailedSend()
        {
            int port;
            using (var probe = new UdpClient(0))
            {
                port = ((IPEndPoint)probe.Client.LocalEndPoint).Port;
            }
            // only loopback is routed here, so sending to 10.x fails after the socket is bound
            var search = new TermSearchIpv4(new IPEndPoint(IPAddress.Parse("10.1.2.3"), port), null);
            // Start binds the socket and then fails when it sends, and this surfaces as a
            // SocketException.
            Assert.ThrowsAny<SocketException>(() => search.Start());
            // Scans the Linux UDP socket table, skipping its header line. Field 1 is the local
            // address as hex IP:PORT, so port 8701 would match a line ending in :21FD.
            System.Func<bool> bound = () => File.ReadLines("/proc/net/udp").Skip(1).Any(l => l.Split(new[] { ' ' }, System.StringSplitOptions.RemoveEmptyEntries)[1].EndsWith(":" + port.ToString("X4")));
            // The failed Start left the socket bound; only then does the later check show that
            // Dispose releases it.
            Assert.True(bound());
            search.Dispose();
            // Polls for up to 5000 ms, giving the release time to show in the table.
            Assert.True(System.Threading.SpinWait.SpinUntil(() => !bound(), 5000));
        }

        [Fact]
        public void IdPassword2SetActiveSwitchesOnce()
        {
            // Two id/password pairs are given; the first is active after construction.
            var info = new CommunicationTermBasicInfo("0001", IxgConsts.EDeviceKbn.IxgDm7, IPAddress.Loopback, "id1", "pw1", "id2", "pw2");
            Assert.Equal(("id1", "pw1"), (info.Id, info.Password));
            // The first call returns false and the next returns true; after that the second pair
            // is the active one.
            Assert.False(info.IdPassword2SetActive());
            Assert.True(info.IdPassword2SetActive());
            Assert.Equal(("id2", "pw2"), (info.Id, info.Password));
        }

        [Fact]
        public void NewixTermTableInsertSelectDelete()
        {
            using (var conn = Db())
            {
                // The table name holds a hyphen, so the SQL must quote it. The helpers get the
                // bare name and must quote it themselves.
                const string table = "TERM-0001";
                new SQLiteCommand("CREATE TABLE \"TERM-0001\" (KEYNAME TEXT, VALUE TEXT)", conn).ExecuteNonQuery();
                using (var cmd = NewixTermTable.InsertPrepare(conn, table))
                {
                    NewixTermTable.InsertExecute(cmd, "A", "1");
                    // A null value is stored and read back as null, not as an empty string.
                    NewixTermTable.InsertExecute(cmd, "B", null);
                    NewixTermTable.InsertExecute(cmd, "C", "3");
                }
                // DeleteByKeyName returns the number of rows removed: one, for C.
                Assert.Equal(1, NewixTermTable.DeleteByKeyName(conn, table, "C"));
                // Asking for A, B and C after the delete yields only A and B; a missing key gives
                // no row. Rows are sorted because the order they come back in is not checked.
                var rows = NewixTermTable.SelectFetchByKeyName(conn, table, "A", "B", "C").OrderBy(x => x.KEYNAME);
                Assert.Equal(new[] { ("A", "1"), ("B", (string)null) }, rows.Select(x => (x.KEYNAME, x.VALUE)));
            }
        }

        [Fact]
        public void RestoreFromTermsRoomWithoutBuildingThrows()
        {
            using (var conn = Db())
            {
                // The thing, building and room tables are created empty, except for one thing row
                // with default values.
                Create<M_THING>(conn);
                Create<M_TOU>(conn);
                Create<M_ROOM>(conn);
                new M_THING().Insert(conn);
                string file = Path.GetTempFileName();
                // The file declares building 01 but holds a room in building 02, which has no
                // master row.
                File.WriteAllLines(file, new[]
                {
                    SettingFile.KeyValueCombine(SettingFileName.BI_NODE_NO, "0001"),
                    SettingFile.KeyValueCombine(SettingFileName.BI_DEVICE_TYPE, ((int)IxgConsts.EDeviceKbn.IxgDm7).ToString()),
                    SettingFile.KeyValueCombine(SettingFileName.BK_BUILD_INFO_SG, "01", "B1", "b1"),
                    SettingFile.KeyValueCombine(SettingFileName.BK_ROOM_INFO_SG, "02", "0101", "1", "R", "r", "F", "L", "2"),
                });
                var restore = new RestoreFromTerms(conn, "Thing", Path.GetTempPath(), new[] { file }, "Bldg");
                // RestoreMaster throws MasterNotFoundException, and its message names the table
                // and the missing building code.
                var ex = Assert.Throws<SettingFileToDb.MasterNotFoundException>(() => restore.RestoreMaster());
                Assert.Contains("M_TOU: TOU_NO_CD[02]", ex.Message);
                // The building parsed before the failure stays in TouList, so buildings are
                // collected before rooms are checked.
                Assert.Equal("01", restore.TouList.Single().TOU_NO_CD);
            }
        }
    }
}
