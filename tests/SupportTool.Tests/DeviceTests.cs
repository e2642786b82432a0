/*
 * Tests that run the tool's network, transfer and screen code against DeviceStandIn processes
 * listening on loopback addresses. xUnit creates the DeviceStandIn fixture once for the class: it
 * starts the process with two stations, waits for its ready line and kills it after the last test.
 * Tests read the files the process stores under Dir and its console lines in Output. A new
 * DeviceTests is made for each test; its constructor points the static tool settings and the
 * terminal list at those stations, and Dispose removes them again. Tests that need gateways or a
 * camera start a process of their own with other arguments and kill it within the same test.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Threading;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using DravoDex.Net.System.Data.Common;
using QuaviLin;
using QuaviLin.Entities.Setting;
using QuaviLin.Network.FWUpdate;
using QuaviLin.Network.TcpCommand;
using QuaviLin.Network.TcpCommand.Cmd;
using SupportTool.Commons;
using SupportTool.ConfigFiles;
using SupportTool.Transmissions;
using Xunit;

namespace SupportTool.Tests
{
    // Two stations of stubs/DeviceStandIn (0001 IXG-2C7 on 127.0.0.11, 0002 IXG-DM7 on 127.0.0.12; ID admin/admin,
    // second pair admin2/pass2), started for these tests and killed after them. Run inside a network namespace (.ci/run).
    public sealed class DeviceStandIn : IDisposable
    {
        /// <summary>
        /// The running process, killed in Dispose.
        /// </summary>
        readonly Process _p;
        /// <summary>
        /// Every line the process prints is added from the output event's thread, so the list is
        /// read and written under a lock on itself.
        /// </summary>
        public readonly List<string> Output = new List<string>();
        // The stations' folder: one per run, so that runs side by side don't share it (sshd chroots through it, so not under /tmp).
        public readonly string Dir = "/var/lib/device-standin-tests-" + Path.GetRandomFileName();

        public DeviceStandIn()
        {
            // Any interface other than "lo" stops the fixture before the process starts.
            if (NetworkInterface.GetAllNetworkInterfaces().Any(x => x.Name != "lo"))
            {
                throw new Exception("the device tests run only in a network namespace with loopback alone (.ci/run)");
            }
            // Climbs one folder per pass from the test output folder until it reaches the one
            // holding SupportTool.sln, below which the process's build output is found.
            var root = AppContext.BaseDirectory;
            while (!File.Exists(Path.Combine(root, "SupportTool.sln")))
            {
                root = Path.GetDirectoryName(root.TrimEnd('/'));
            }
            // Only the second ID pair is given, so the first pair stays at the program's
            // admin/admin default. The TCP and UDP ports stay at 8715 and 8700, as the test
            // settings expect.
            _p = new Process { StartInfo = new ProcessStartInfo("mono", Path.Combine(root, "stubs/DeviceStandIn/bin/Debug/DeviceStandIn.exe")
                + " --station 0001:IXG-2C7:127.0.0.11 --station 0002:IXG-DM7:127.0.0.12 --id2 admin2 --password2 pass2 --dir " + Dir)
                { UseShellExecute = false, RedirectStandardOutput = true } };
            var up = new ManualResetEventSlim();
            // e.Data is null once the output ends, and the null check keeps the ready test from
            // throwing then. The ready line is the one the process prints after all its listeners
            // are set up.
            _p.OutputDataReceived += (s, e) =>
            {
                lock (Output) Output.Add(e.Data);
                if (e.Data?.Contains(" up; Ctrl+C stops") == true) up.Set();
            };
            _p.Start();
            _p.BeginOutputReadLine();
            // The process gets 30 seconds to start; the exception carries whatever it printed so
            // far.
            if (!up.Wait(30000)) throw new Exception("the device stand-in did not start: " + string.Join("\n", Output));
        }

        public void Dispose()
        {
            // The process is waited for after Kill, so it no longer writes to Dir when Dir is
            // deleted.
            _p.Kill();
            _p.WaitForExit();
            Directory.Delete(Dir, true);
        }
    }

    public class DeviceTests : IClassFixture<DeviceStandIn>, IDisposable
    {
        readonly DeviceStandIn _dev;

        // The tool settings and terminal data pointed at the stand-in (0002 starts with a communication pair the station refuses).
        public DeviceTests(DeviceStandIn dev)
        {
            _dev = dev;
            // This runs before every test. The ports match the process's defaults: 8700 for UDP,
            // 8715 for TCP and 22 for file transfers.
            var s = MainDataList.SupportData;
            (s.iUDPPortNumber, s.iTCPPortNumber, s.iTCPFileTransferPortNumber, s.BroadcastNicName) = (8700, 8715, 22, "");
            (s.iBroadCastWaitTime, s.iGetWaitTcpTransmissionTime, s.iGetWaitFtpConnectionTime) = (1500, 5000, 5000);
            MainDataList.SystemData.Transmission = "IPv4";
            MainDataList.TerminalBaseList["0001"] = Term("127.0.0.11", "admin", "admin", "", "");
            // 0002 gets the second ID pair and a communication pair the station refuses;
            // RefusedPasswordIsRetriedWithTheSecondPair depends on both.
            MainDataList.TerminalBaseList["0002"] = Term("127.0.0.12", "admin2", "pass2", "installer", "wrong");
            // Emptied so each test starts without pairs left here by an earlier test, and with the
            // cancel flag cleared.
            SSCommon.g_TcpMsgIdPw.Clear();
            SSCommon.g_isProcessCancel = false;
        }

        public void Dispose()
        {
            MainDataList.TerminalBaseList.Remove("0001");
            MainDataList.TerminalBaseList.Remove("0002");
        }

        /// <summary>
        /// Builds the terminal data from the IPv4 address, the admin pair and the two communication
        /// memo fields.
        /// </summary>
        static TerminalBaseDataList Term(string ip, string id, string pw, string commId, string commPw) => new TerminalBaseDataList
        {
            TerminalData = { ["NE_IPV4_SRC_ADDR"] = ip, ["BI_ADMIN_ID"] = id, ["BI_ADMIN_PASS"] = pw, ["BI_COMMUNICATION_MEMO_A"] = commId, ["BI_COMMUNICATION_MEMO_B"] = commPw }
        };

        [Fact]
        public void SearchListsBothStations()
        {
            var found = new List<string[]>();
            using (var form = new Form())
            {
                // Reading Handle creates the window, so calls the search thread marshals to the
                // form have a target.
                Assert.NotEqual(IntPtr.Zero, form.Handle);
                (TerminalSearchCommon.gdTerm, TerminalSearchCommon.m_dForm, TerminalSearchCommon.m_mForm) = (new C1FlexGrid(), form, null);
                TerminalSearchCommon.m_SearchType = TerminalSearchCommon.SearchType.Search;
                // Each row the search reports is collected as the message array it arrives in.
                TerminalSearchCommon.UpdateListProc = (msg, row) => found.Add(msg);
                var thread = new Thread(new TerminalSearchCommon().TermSearchThread);
                thread.Start();
                // The search runs on its own thread. Pumping messages here lets any call it
                // marshals to this thread run, instead of blocking the search.
                while (thread.IsAlive)
                {
                    Application.DoEvents();
                    Thread.Sleep(10);
                }
            }
            // Fields 3, 1 and 5 of each answer are address, MAC and model. Sorting by address
            // removes the order in which the two answers arrived.
            Assert.Equal(new[] { ("127.0.0.11", "02:00:7F:00:00:0B", "IXG-2C7"), ("127.0.0.12", "02:00:7F:00:00:0C", "IXG-DM7") },
                found.Select(x => (x[3], x[1], x[5])).OrderBy(x => x.Item1));
        }

        [Fact]
        public void UploadedSettingsComeBackOnDownload()
        {
            var dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            File.WriteAllText(Path.Combine(dir, "sif_conf.ini"), "[SIF]\r\nPORT=1\r\n");
            var net = new NetworkCommon();
            // A round trip: the file uploaded for 0001 under number 01 must come back unchanged
            // when downloaded to another name.
            Assert.True(net.SIFUpLoad("0001", "01", Path.Combine(dir, "sif_conf.ini")));
            Assert.True(net.SIFDownLoad("0001", "IXG-2C7", "01", Path.Combine(dir, "back.ini")));
            Assert.Equal("[SIF]\r\nPORT=1\r\n", File.ReadAllText(Path.Combine(dir, "back.ini")));
        }

        // The download screen with one download thread allowed (SIFFILE_DL_THREAD_MAX 1) still downloads the ticked station.
        [Fact]
        public void SifDownloadScreenRunsWithOneThreadAllowed()
        {
            var dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            File.WriteAllText(Path.Combine(dir, "up.ini"), "[SIF]\r\nPORT=1\r\n");
            // Uploaded first, so the station has a file for the screen to download.
            Assert.True(new NetworkCommon().SIFUpLoad("0001", "01", Path.Combine(dir, "up.ini")));
            using (var conn = TestSystem.Create("SifDl"))
            {
                Assert.True(SSCommon.ReplaceXMLFileVerstion(SSCommon.SetSystemLanguage()));
                SSCommon.DeviceTypeFileLoad();
                LanguageCommon.ChangeLanguage();
                new M_TERM { TERM_NO_CD = "0001", TERM_KBN = (int)IxgConsts.EDeviceKbn.Ixg2c7 }.Insert(conn);
            }
            MainDataList.TerminalBaseList["0001"] = Term("127.0.0.11", "admin", "admin", "", "");
            foreach (var kv in new[] { ("BI_DEVICE_TYPE", ((int)IxgConsts.EDeviceKbn.Ixg2c7).ToString()), ("BI_ASSOCIATION_KEY", "1"), ("NE_IP_VERSION", "1") })
                MainDataList.TerminalBaseList["0001"].TerminalData[kv.Item1] = kv.Item2;
            // The configured count is saved here and put back in finally, because the field is
            // static and shared by all tests.
            int max = MainDataList.SupportData.iSiffileDlThreadMax;
            var texts = new List<string>();
            bool late = false;
            var clock = Stopwatch.StartNew();
            MainDataList.SupportData.iSiffileDlThreadMax = 1;
            try
            {
                using (var timer = new System.Windows.Forms.Timer { Interval = 50 })
                using (var screen = new SupportTool.Displays.ListSIFFileDownload())
                {
                    // Message boxes are answered OK; a download still running after a minute counts as hung and is let go with the shipped 10.
                    timer.Tick += (s, e) =>
                    {
                        // Only visible boxes not yet answered are taken, so a box already given OK
                        // but still closing is not recorded twice.
                        foreach (var box in Application.OpenForms.Cast<Form>().Where(x => x.GetType().Name == "MessageBoxForm" && x.Visible && x.DialogResult == DialogResult.None).ToList())
                        {
                            texts.Add((string)box.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(box));
                            box.DialogResult = DialogResult.OK;
                        }
                        // After a minute, the limit is raised to 10 so a hung download can finish
                        // and the test can end; late then fails the assert below.
                        if (clock.Elapsed > TimeSpan.FromMinutes(1) && !late)
                        {
                            late = true;
                            MainDataList.SupportData.iSiffileDlThreadMax = 10;
                        }
                    };
                    timer.Start();
                    screen.Show();
                    Assert.NotEqual(IntPtr.Zero, screen.Handle);
                    // The asserts after this block need the completion message recorded before
                    // PerformClick returns, because the timer that records it is disposed with the
                    // block.
                    screen.Controls.Find("txtFile", true).Single().Text = dir;
                    ((RadioButton)screen.Controls.Find("rbSifConf", true).Single()).Checked = true;
                    ((C1FlexGrid)screen.Controls.Find("gdBase", true).Single()).SetCellCheck(1, 0, CheckEnum.Checked);
                    ((Button)screen.Controls.Find("btnSIFFileDownload", true).Single()).PerformClick();
                }
            }
            finally { MainDataList.SupportData.iSiffileDlThreadMax = max; }
            Assert.False(late, "the download hung");
            Assert.Contains(MessageCommon.MsgCompTermSIFDownload, texts);
            // The download lands in a subfolder named after the terminal number.
            Assert.Equal("[SIF]\r\nPORT=1\r\n", File.ReadAllText(Path.Combine(dir, "0001", "sif_conf.ini")));
        }

        [Fact]
        public void ImagesOfTheDoorStationUploadAsOneArchive()
        {
            using (var conn = TestSystem.Create("Images"))
            {
                SSCommon.DeviceTypeFileLoad();
                var term = new M_TERM { TERM_NO_CD = "0002", TERM_KBN = (int)IxgConsts.EDeviceKbn.IxgDm7 };
                term.Insert(conn);
                // Thumbnail number 3, named Lobby, with two bytes; the archive must hold those
                // bytes as thm_3_Lobby.png.
                new M_THUMBNAIL { TERM_ID = term.InsertedSerialNoGet(conn), THUMBNAIL_NO = 3, THUMBNAIL_FILE_NAME_PATH = "Lobby", THUMBNAIL_BIN = new byte[] { 1, 2 } }.Insert(conn);
                MainDataList.TerminalBaseList["0002"] = Term("127.0.0.12", "admin", "admin", "", "");
                MainDataList.TerminalBaseList["0002"].TerminalData["BI_DEVICE_TYPE"] = ((int)IxgConsts.EDeviceKbn.IxgDm7).ToString();
                Assert.Equal("", MethodCommon.FileUploadOneBase(conn, 2, "0002"));
            }
            // What the station was sent: one archive holding the image under the name the setting files give it.
            var dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            // The process keeps each received file under station-<number> in the fixture's folder,
            // under the name checked here.
            DravoDex.Net.System.IO.FileSystem.Tar.ExtractToFile(_dev.Dir + "/station-0002/setting_6_images.tar.gz",
                new DravoDex.Net.System.IO.FileSystem.Tar.Param { Compression = DravoDex.Net.System.IO.FileSystem.Tar.ECompression.Gzip }, dir);
            Assert.Equal(new byte[] { 1, 2 }, File.ReadAllBytes(Path.Combine(dir, "thm_3_Lobby.png")));
        }

        // A station made without an address, then associated: the upload of the same session reaches the address association gave it.
        [Fact]
        public void UploadRightAfterAssociationReachesTheStation()
        {
            var file = Path.GetRandomFileName();
            using (var conn = TestSystem.Create("Assoc"))
            {
                SupportTool.Sql.SQLCommon.TermTableCreate(conn, "0001");
                conn.ExecuteNonQuery("INSERT INTO TermNoList (TERMNO, TABLENAME) VALUES ('0001', 'Tbl0001')");
                MainDataList.TerminalBaseList["0001"] = Term("", "admin", "admin", "", "");
                // A random load folder name makes the stored file name unique to this run, so the
                // assert cannot match a file from another test.
                MainDataList.TerminalBaseList["0001"].TerminalData["LoadDirectory"] = Path.Combine(Path.GetTempPath(), file);
                SSCommon.WriteSettingFileIP(conn, "0001", "127.0.0.11", "255.0.0.0", "0.0.0.0", "NE_IPV4_SRC_ADDR");
                MethodCommon.FileUploadOneBase(conn, 0, "0001");
            }
            // The stored name is setting_, then the number of the AllInfo update type, then the
            // load folder name.
            Assert.True(File.Exists($"{_dev.Dir}/station-0001/setting_{(int)EUpdateDataType.AllInfo}_{file}"));
        }

        [Fact]
        public void FirmwareUpdateBySftpSucceeds()
        {
            var file = Path.Combine(Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName, "IXG-DM7_0710.bin");
            File.WriteAllBytes(file, new byte[5000]);
            var term = new FWUpdater.SftpUpdateTerm("0002", IPAddress.Parse("127.0.0.12"), "admin", "admin", "", "", IxgConsts.EDeviceKbn.IxgDm7, file, TcpCommandClient.CpuType.Main);
            // .Result blocks the test until the async update ends.
            var result = new FWUpdater(System.Net.Sockets.AddressFamily.InterNetwork, null).UpdateFWWithSFTPAsync(new[] { term }, TcpCommandClient.CpuType.Main, CancellationToken.None).Result;
            Assert.Equal(FWUpdater.FWUpdateStatus.UpdateSuccessful, result.Single().Status);
        }

        // A file of one block, multicast to the IXG-2C7 with no adapter named: the station gets the whole file.
        [Fact]
        public void FirmwareUpdateByMulticastSucceeds()
        {
            var file = Path.Combine(Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName, "IXG-2C7_0710.bin");
            File.WriteAllBytes(file, new byte[1000]);
            var term = new FWUpdater.MCastUpdateTerm("0001", IxgConsts.EDeviceKbn.Ixg2c7, IPAddress.Parse("127.0.0.11"), "admin", "admin", "", "");
            var result = new FWUpdater(System.Net.Sockets.AddressFamily.InterNetwork, null).UpdateFWWithMCastAsync(new[] { term }, file, 1024, TcpCommandClient.CpuType.Main, CancellationToken.None).Result;
            Assert.Equal(FWUpdater.FWUpdateStatus.UpdateSuccessful, result.Single().Status);
        }

        [Fact]
        public void RefusedPasswordIsRetriedWithTheSecondPair()
        {
            var net = new NetworkCommon();
            // The first request goes out with 0002's communication pair installer/wrong, which the
            // station refuses and logs.
            string[] recv = null;
            // The screens: a refused request, then SetAdminIdPw and the same request with the admin pair
            Assert.False(net.IsSendRecieveTcpMsgRetry("127.0.0.12", net.CreateFtpGetMsg("0002", null, null), TransConst.MessageType.FtpGet, "0103", ref recv));
            // Output is shared with the event thread, so it is searched under its lock. Null lines
            // come from the end of the output.
            lock (_dev.Output) Assert.Contains(_dev.Output, x => x != null && x.Contains("ID[installer] refused"));
            // SetAdminIdPw gives 0002 its admin pair, admin2/pass2, for the requests that follow.
            Assert.True(SSCommon.SetAdminIdPw(MainDataList.TerminalBaseList["0002"], "0002", ref recv));
            Assert.True(net.IsSendRecieveTcpMsgRetry("127.0.0.12", net.CreateFtpGetMsg("0002", null, null), TransConst.MessageType.FtpGet, "0103", ref recv));
            // The second field of the reply is Base64, and decoded it must read st0002.
            Assert.Equal("st0002", SSCommon.Base64Decode(recv[1]));
            // NetworkCommon's own retry with the second pair
            SSCommon.g_TcpMsgIdPw.Clear();
            // The pairs were cleared just before, so this call cannot reuse the pair just set:
            // TcpCmdSendAndReceiveRetry must fall back to the second pair on its own.
            Assert.True(net.TcpCmdSendAndReceiveRetry(out IxCmdLogGetRes res, "0002", "127.0.0.12", new IxCmdLogGetReq()));
            Assert.Equal(ECmdResult.Success, res.Result);
        }

        // Gateways 0003 and 0004 (IXGW-GW on 127.0.0.13 and .14, SIM PIN 0000, PUK 12345678) of a stand-in of their own; a SIM of lockedNo is
        // locked by three wrong PINs first. The SIM PIN screen is shown as the program shows it (the SIM states read) and act runs with its
        // grid and run (Execute clicked, the message that ends the run returned); message boxes are answered OK. Returns the grid changes
        // made off the screen's thread.
        int SimPinScreen(string name, string lockedNo, Action<C1FlexGrid, Func<string>> act)
        {
            var dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            // With --no-sftp, this process starts no SFTP server. The program is found by a fixed
            // relative path from the output folder, not by the fixture's search.
            var gw = Process.Start(new ProcessStartInfo("mono", Path.Combine(AppContext.BaseDirectory, "../../../../stubs/DeviceStandIn/bin/Debug/DeviceStandIn.exe")
                + " --no-sftp --station 0003:IXGW-GW:127.0.0.13 --station 0004:IXGW-GW:127.0.0.14 --dir " + dir) { UseShellExecute = false, RedirectStandardOutput = true });
            // The current synchronization context is saved here and restored in finally, because a
            // WinForms context is installed below.
            var context = SynchronizationContext.Current;
            int offThread = 0;
            try
            {
                // Reads lines until one holds " up". At the end of the output ReadLine gives null,
                // the comparison with false is then false, and the loop stops too.
                while (gw.StandardOutput.ReadLine()?.Contains(" up") == false) { }
                using (var conn = ScreenTests.Open(name))
                {
                    MainDataList.SystemData.SystemName = name;
                    foreach (var no in new[] { 3, 4 })
                    {
                        var term = new M_TERM { TERM_NO_CD = "000" + no, TERM_KBN = (int)IxgConsts.EDeviceKbn.IxgwGw, TERM_NM = "GW" + no };
                        term.Insert(conn);
                        new M_GWA { GWA_ID = term.InsertedSerialNoGet(conn), GWA_NO = no }.Insert(conn);
                        MainDataList.TerminalBaseList[term.TERM_NO_CD] = Term("127.0.0.1" + no, "admin", "admin", "", "");
                        foreach (var kv in new[] { ("BI_DEVICE_TYPE", ((int)IxgConsts.EDeviceKbn.IxgwGw).ToString()), ("BI_ASSOCIATION_KEY", "1"), ("NE_IP_VERSION", "1") })
                            MainDataList.TerminalBaseList[term.TERM_NO_CD].TerminalData[kv.Item1] = kv.Item2;
                    }
                    // When lockedNo is given, three PIN changes with the wrong current PIN 9999
                    // are sent to that gateway before the screen reads the SIM states.
                    for (int i = 0; lockedNo != null && i < 3; i++)
                        new NetworkCommon().TcpCmdSendAndReceiveRetry(out IxCmdTypePinUpdateRes _, lockedNo, MainDataList.TerminalBaseList[lockedNo].TerminalData["NE_IPV4_SRC_ADDR"],
                            new IxCmdTypePinUpdateReq { OperationClassification = EOperationClassification.PinCode, CurrentPinPukCode = "9999", NewPinCode = "1234" });
                    // With a WinForms context current, await continuations in the screen that
                    // capture it return to this thread; offThread counts the grid changes that
                    // don't.
                    SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
                    var texts = new List<string>();
                    using (var timer = new System.Windows.Forms.Timer { Interval = 50 })
                    using (var main = new Form { IsMdiContainer = true })
                    using (var screen = new SupportTool.Ixg.Displays.ListSimPinCodeChange(conn) { MdiParent = main })
                    {
                        timer.Tick += (s, e) =>
                        {
                            foreach (var box in Application.OpenForms.Cast<Form>().Where(x => x.GetType().Name == "MessageBoxForm" && x.Visible && x.DialogResult == DialogResult.None).ToList())
                            {
                                texts.Add((string)box.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(box));
                                box.DialogResult = DialogResult.OK;
                            }
                        };
                        timer.Start();
                        var grid = (C1FlexGrid)screen.Controls.Find("gdTerminalList", true).Single();
                        var ui = Thread.CurrentThread;
                        // The handler may run on several threads at once, so the count is raised
                        // with Interlocked.
                        grid.CellChanged += (s, e) => { if (Thread.CurrentThread != ui) Interlocked.Increment(ref offThread); };
                        // Pumps messages for up to a minute until exactly count messages have been
                        // recorded, then returns the last one. One message too many or too few
                        // fails the assert.
                        string Wait(int count)
                        {
                            for (var end = DateTime.Now.AddMinutes(1); texts.Count < count && DateTime.Now < end; Thread.Sleep(10)) Application.DoEvents();
                            Assert.True(texts.Count == count, "no message ended the run");
                            return texts.Last();
                        }
                        main.Show();
                        screen.Show();
                        // Showing the screen starts the SIM state read, whose end is the first
                        // message.
                        Assert.Equal(SSConstLanguage.LanguageData.Get("MSG_COMP_GET_SIM_CARD_STATUS"), Wait(1));
                        // run clicks Execute and waits for one message more than have been seen so
                        // far, the one that ends that run.
                        act(grid, () =>
                        {
                            ((Button)screen.Controls.Find("btnDTL_CMN_BTN_EXE", true).Single()).PerformClick();
                            return Wait(texts.Count + 1);
                        });
                    }
                }
            }
            finally
            {
                // The context, the gateway process, its folder and the two terminals are undone
                // even when an assert fails.
                SynchronizationContext.SetSynchronizationContext(context);
                gw.Kill();
                gw.WaitForExit();
                Directory.Delete(dir, true);
                MainDataList.TerminalBaseList.Remove("0003");
                MainDataList.TerminalBaseList.Remove("0004");
            }
            return offThread;
        }

        // The SIM PIN screen row of a gateway, ticked, with its current code and new PIN typed.
        static int SimPin(C1FlexGrid grid, int gwaNo, string current, string pin)
        {
            // Searches only the rows below the fixed ones, comparing column 1 as text with the
            // gateway number. Single fails if the number is on no row or on several.
            int row = Enumerable.Range(grid.Rows.Fixed, grid.Rows.Count - grid.Rows.Fixed).Single(r => grid[r, 1]?.ToString() == gwaNo.ToString());
            // Column 0 takes the tick, column 3 the current PIN or the PUK, and column 4 the new
            // PIN.
            grid.SetCellCheck(row, 0, CheckEnum.Checked);
            (grid[row, 3], grid[row, 4]) = (current, pin);
            return row;
        }

        // A gateway whose SIM was read locked is unlocked with its PUK after another gateway's PIN was changed.
        [Fact]
        public void LockedSimTakesItsPukAfterAnotherGatewaysPinChange()
        {
            SimPinScreen("SimPuk", "0004", (grid, run) =>
            {
                // 0003 changes its PIN from 0000 to 1111 first.
                SimPin(grid, 3, "0000", "1111");
                Assert.Equal(SSConstLanguage.LanguageData.Get("MSG_COMP_CHANGING_SIM_PIN_CODE"), run());
                // 0004 was locked, so its current code is the PUK 12345678. After the run, its
                // status column must show the finished text.
                int row = SimPin(grid, 4, "12345678", "2222");
                Assert.Equal(SSConstLanguage.LanguageData.Get("MSG_COMP_CHANGING_SIM_PIN_CODE"), run());
                Assert.Equal(SSConstLanguage.LanguageData.StGridFin, grid[row, 5]);
            });
        }

        // Reading the SIM states and changing a PIN change the screen's grid on the screen's thread only.
        [Fact]
        public void SimPinScreenChangesItsGridOnItsThread()
        {
            // No gateway is locked here, and the count of grid changes made off the screen's
            // thread must be zero.
            Assert.Equal(0, SimPinScreen("SimUi", null, (grid, run) =>
            {
                SimPin(grid, 3, "0000", "1111");
                Assert.Equal(SSConstLanguage.LanguageData.Get("MSG_COMP_CHANGING_SIM_PIN_CODE"), run());
            }));
        }

        // Leave, its station step (InitializeTerms) on the list the cloud step leaves: room 101 (station 0005) failed there, room 102's station
        // 0001 is initialized. The initialized station's received notifications are still marked deleted.
        [Fact]
        public void LeaveResetsTheInitializedStationAfterAnotherRoomFailed()
        {
            using (var conn = ScreenTests.Open("Leave"))
            {
                MainDataList.SystemData.SystemName = "Leave";
                long termId = 0;
                foreach (var (roomNo, termNo, ip) in new[] { ("101", "0005", "127.0.0.15"), ("102", "0001", "127.0.0.11") })
                {
                    var room = new M_ROOM { TOU_ID = conn.SelectFetchToNewInstances<M_TOU>().Single().TOU_ID, ROOM_KBN = 4, ROOM_NO_CD = roomNo };
                    room.Insert(conn);
                    var term = new M_TERM { TERM_NO_CD = termNo, TERM_KBN = (int)IxgConsts.EDeviceKbn.Ixg2c7, ROOM_ID = room.InsertedSerialNoGet(conn) };
                    term.Insert(conn);
                    termId = term.InsertedSerialNoGet(conn);
                    MainDataList.TerminalBaseList[termNo] = Term(ip, "admin", "admin", "", "");
                    foreach (var kv in new[] { ("BI_DEVICE_TYPE", ((int)IxgConsts.EDeviceKbn.Ixg2c7).ToString()), ("BI_ASSOCIATION_KEY", "1") })
                        MainDataList.TerminalBaseList[termNo].TerminalData[kv.Item1] = kv.Item2;
                }
                // This is the destination row of 0001 whose DELETE_KBN is checked at the end.
                new T_DESTINATION_DETAILS { DESTINATION_HEADER_ID = 1, TERM_ID = termId, TERM_NO_CD = "0001", SEND_KBN = 1 }.Insert(conn, false);
                // 0005 is removed in finally because Dispose removes only 0001 and 0002.
                try
                {
                    using (var screen = new SupportTool.Ixg.Displays.ListLeave(conn))
                    {
                        screen.Show();
                        var grid = (C1FlexGrid)screen.Controls.Find("gdBase", true).Single();
                        // Writing "True" to column 3 ticks every row.
                        for (int row = grid.Rows.Fixed; row < grid.Rows.Count; row++) grid[row, 3] = "True";
                        var flags = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
                        // The private methods are called in the screen's order: first the list is
                        // built, then the station step runs on it.
                        var list = (System.Collections.IList)screen.GetType().GetMethod("CreateLeaveTermList", flags).Invoke(screen, null);
                        var failed = list.Cast<object>().Single(x => (string)x.GetType().GetProperty("TermNo").GetValue(x) == "0005");
                        var status = failed.GetType().GetProperty("Status");
                        // 0005 is marked Error through reflection, by the enum value's name, as a
                        // failed cloud step leaves it.
                        status.SetValue(failed, Enum.Parse(status.PropertyType, "Error"));
                        var init = (System.Threading.Tasks.Task)screen.GetType().GetMethod("InitializeTerms", flags).Invoke(screen, new object[] { list });
                        // Messages are pumped while waiting, for up to a minute, so work the task
                        // queues on this thread can run.
                        for (var end = DateTime.Now.AddMinutes(1); !init.IsCompleted && DateTime.Now < end; Thread.Sleep(10)) Application.DoEvents();
                        Assert.True(init.IsCompleted, "the initialization hung");
                    }
                }
                finally { MainDataList.TerminalBaseList.Remove("0005"); }
                Assert.Equal(1, conn.SelectFetchToNewInstances<T_DESTINATION_DETAILS>().Single().DELETE_KBN);
            }
        }

        [Fact]
        public void NoStationAnswerEndsInTimeout()
        {
            var net = new NetworkCommon();
            string[] recv = null;
            Assert.False(net.IsSendRecieveTcpMsgRetry("127.0.0.99", net.CreateFtpGetMsg("0001", null, null), TransConst.MessageType.FtpGet, "0103", ref recv));
            // A network setting for a MAC no station has: the wait ends with no answer
            MainDataList.TerminalSearchRecieve.Clear();
            string subnet = "255.0.0.0";
            // The MAC and terminal 0009 belong to no station, but the send itself must still
            // succeed.
            Assert.True(net.IsSendUDPBroadcastSearch(net.CreateNetworkSettingMsg("0009", "02:00:7F:00:00:63", "127.0.0.99", ref subnet, "0.0.0.0", TransConst.FirmwareVersion.VER2, null)));
            net.ReceiveUDPBroadcastSearch(1000);
            // Waits up to five seconds for the receive started with 1000 to set m_TimeOut.
            Assert.True(SpinWait.SpinUntil(() => NetworkCommon.m_TimeOut, 5000));
            net.CloseUDPBroadcastSearch();
            // Nothing was received.
            Assert.Empty(MainDataList.TerminalSearchRecieve);
        }

        // A camera found by the search, its profiles read with its ID/password, registered: every master type (the IXG-2C7 too) can use them.
        [Fact]
        public void SearchedCameraRegisteredWithItsProfiles()
        {
            TestSystem.Create("Cam").Dispose();
            Assert.True(SSCommon.ReplaceXMLFileVerstion(SSCommon.SetSystemLanguage()));
            SSCommon.LoadFileSupportSoft();
            SupportTool.Ixg.ConfigFiles.TreeMenuUtil.TreeMenuCaptionFileLoad(SupportTool.Ixg.ConfigFiles.TreeMenuUtil.ETreeMenuType.IxgAdvanced);
            // This process runs one camera and no station; --no-sftp keeps it from starting an
            // SFTP server.
            var cam = Process.Start(new ProcessStartInfo("mono", Path.Combine(AppContext.BaseDirectory, "../../../../stubs/DeviceStandIn/bin/Debug/DeviceStandIn.exe") + " --no-sftp --camera Cam1:127.0.0.21:admin:cam12345") { UseShellExecute = false, RedirectStandardOutput = true });
            using (var dlg = new SupportTool.Dialogs.NetworkCameraSearchRegistration())
            using (var screen = new SupportTool.Displays.ListRegisteredNetworkCamera())
            {
                // The camera process is killed in finally once the dialog has read from it, even
                // if a step fails.
                try
                {
                    // The same wait for the ready line as in SimPinScreen.
                    while (cam.StandardOutput.ReadLine()?.Contains(" up") == false) { }
                    dlg.Show();
                    // The ID and password boxes are private fields, filled by reflection before
                    // the search runs.
                    foreach (var f in new[] { ("txtId", "admin"), ("txtPassword", "cam12345") }) ((TextBox)dlg.GetType().GetField(f.Item1, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(dlg)).Text = f.Item2;
                    // The search runs directly; ticking row 1, column 0 then picks the first
                    // camera found for registration.
                    dlg.GetType().GetMethod("_Search", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(dlg, null);
                    ((C1FlexGrid)dlg.Controls.Find("gdList", true).Single())[1, 0] = true;
                    ((Button)dlg.Controls.Find("btnExe", true).Single()).PerformClick();
                }
                finally { cam.Kill(); }
                // The first two entries of the registered camera are its name and address.
                Assert.Equal(new[] { "Cam1", "127.0.0.21" }, dlg.AddCameraList.Single().Take(2));
                screen.RefRegistedData(dlg.AddCameraList, dlg.ProfileList, dlg.InternalProfileList, dlg.HostNameList);
                string msg = null;
                Assert.True(screen.IsSaveNetworkCamera(null, ref msg, true));
                // The master type is picked by its KeyName, and index 1 of its stored internal
                // profile list must hold both profiles.
                Assert.Equal(new[] { "Profile_1", "Profile_2" }, SSCommon.ReadInternalProfileList(MainDataList.DeviceTypes.Single(x => x.Value.KeyName == "IXG-2C7").Key)[1]);
            }
        }
    }
}
