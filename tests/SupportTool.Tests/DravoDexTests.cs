/*
 * Exercises several library features end to end in xUnit tests: entity insert, select, update and
 * delete on a temporary SQLite file, fixed-size binary encoding of a command object and back,
 * generating a SQLite database file from table metadata, and parsing long command-line options.
 * The nested Sample, SampleCmd and Args types give the library the attributed shapes it works on.
 * The last test starts DeviceStandIn, asks a TCP command service at a fixed address for SFTP
 * credentials and opens an SFTP session with them, so it needs both services reachable.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Net;
using DravoDex.Net.System;
using DravoDex.Net.System.Data.Common;
using DravoDex.Net.System.Data.Common.Schema.XlsDocument;
using DravoDex.Net.System.Data.SQLite.Schema.Generator;
using DravoDex.Net.System.Net.Cmd;
using QuaviLin.Network.TcpCommand;
using Renci.SshNet;
using Xunit;

namespace SupportTool.Tests
{
    public class DravoDexTests
    {
        [Table("T_SAMPLE")]
        public class Sample : INorveviaDbEntityLight
        {
            [IgnoreColumn] public string[] PrimaryKeyPropertyNames => new[] { nameof(ID) };
            [Key, DatabaseGenerated(DatabaseGeneratedOption.Identity)] public long ID { get; set; }
            public string NAME { get; set; }
            public int COUNT { get; set; }
        }

        public class SampleCmd : ICmd
        {
            [CmdParamInt(2)] public int No { get; set; }
            [CmdParamFixedString(8)] public string Name { get; set; }
            [CmdParamIpv4Address] public IPAddress Address { get; set; }
        }

        public class Args : AppArgBase
        {
            /// <summary>
            /// Field initializers run before the base constructor, so Verbose and Output already
            /// exist when AppArgBase receives the raw args.
            /// </summary>
            public ArgNo Verbose = new ArgNo("verbose");
            public ArgOption Output = new ArgOption("output");
            public Args(string[] args) : base(args) { }
        }

        [Fact]
        public void EntityInsertSelectUpdateDelete()
        {
            // GetTempFileName creates an empty file, which SQLite opens as a new empty database;
            // the table is then created by hand on the next lines.
            string file = Path.GetTempFileName();
            using (var conn = new SQLiteConnection($"Data Source={file}"))
            {
                conn.Open();
                new SQLiteCommand("CREATE TABLE T_SAMPLE (ID INTEGER PRIMARY KEY AUTOINCREMENT, NAME TEXT, COUNT INTEGER)", conn).ExecuteNonQuery();
                var row = new Sample { NAME = "a", COUNT = 1 };
                row.Insert(conn);
                // Update and the later Select both locate the row by ID, so the generated key is
                // read back and stored on the object first.
                row.ID = row.InsertedSerialNoGet(conn);
                row.COUNT = 5;
                row.Update(conn);
                // A fresh instance carrying only the key, so the NAME and COUNT asserted next come
                // from the database and not from row.
                var read = new Sample { ID = row.ID };
                Assert.True(read.Select(conn));
                Assert.Equal(("a", 5), (read.NAME, read.COUNT));
                Assert.Equal(1, read.Delete(conn));
                Assert.Empty(NorveviaDbEntityLight.SelectFetchToNewInstances<Sample>(conn));
            }
        }

        [Fact]
        public void CommandBinaryRoundTrip()
        {
            var encoder = new CmdEncoder();
            var bytes = encoder.CmdToBinary(new SampleCmd { No = 258, Name = "abc", Address = IPAddress.Parse("127.0.0.5") });
            // The encoded length has to equal the length computed from the type alone, so the
            // layout is fixed size whatever the values.
            Assert.Equal(encoder.CmdBinaryLengthGet<SampleCmd>(), bytes.Length);
            var back = encoder.CmdFromBinary<SampleCmd>(bytes);
            // Name is declared eight characters wide yet has to come back as "abc", so no padding
            // is left after decoding.
            Assert.Equal((258, "abc", "127.0.0.5"), (back.No, back.Name, back.Address.ToString()));
        }

        [Fact]
        public void SchemaGeneratorCreatesDatabase()
        {
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            var table = new TableData { NameEn = "T_GEN", TableSpace = "gen.db" };
            table.Fields.Add(new FieldData { NameEn = "ID", NotNull = true, RealType = new FieldData.FieldDataType { Name = "INT4", FieldType = EFieldType.INT4 } });
            var data = new DbData();
            data.Tables.Add(table);
            new GeneratorSQLiteDB().Generate(data, dir);
            using (var conn = new SQLiteConnection($"Data Source={Path.Combine(dir, "gen.db")}"))
            {
                conn.Open();
                // ExecuteScalar returns the first column of the first row, so this checks the
                // first table listed in sqlite_master.
                Assert.Equal("T_GEN", new SQLiteCommand("SELECT name FROM sqlite_master WHERE type='table'", conn).ExecuteScalar());
            }
        }

        [Fact]
        public void AppArgsParseLongOptions()
        {
            var args = new Args(new[] { "--verbose", "--output=out.txt", "rest" });
            Assert.True(args.Verbose.HasArg);
            Assert.Equal("out.txt", args.Output.OptionValue);
            Assert.Equal(new[] { "rest" }, args.OtherArgs);
            // An option given without its value makes the constructor throw, so construction alone
            // is the check.
            Assert.Throws<System.ArgumentNullException>(() => new Args(new[] { "--output" }));
        }

        // A folder holding a link to a folder beside it, deleted recursively on a stand-in station
        // (network namespace, as DeviceTests): the link's target and its file stay.
        [Fact]
        public void SftpRecursiveDeleteLeavesLinkTargetAlone()
        {
            using (var dev = new DeviceStandIn())
            {
                var ftp = new TcpCommandClient(IPAddress.Parse("127.0.0.11"), 8715, "admin", "admin").SendFtpGetVer1CommandAsync().Result;
                using (var sftp = new SftpClient("127.0.0.11", ftp.FtpUser, ftp.FtpPassword))
                {
                    sftp.Connect();
                    sftp.CreateDirectory("outside");
                    sftp.WriteAllText("outside/keep.txt", "keep");
                    sftp.CreateDirectory("tree");
                    sftp.WriteAllText("tree/a.txt", "a");
                    // Makes tree/link point at outside, so the recursive delete of tree meets a
                    // link to a folder that holds a file.
                    sftp.SymbolicLink("outside", "tree/link");
                    // Record.Exception swallows anything DeleteDirectory throws; the outcome is
                    // judged only by which files remain.
                    Record.Exception(() => sftp.DeleteDirectory("tree", true));
                    Assert.False(sftp.Exists("tree/a.txt"));
                    Assert.True(sftp.Exists("outside/keep.txt"));
                }
            }
        }
    }
}
