using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using SupportTool.Commons;
using SupportTool.ConfigFiles;
using SupportTool.Displays;
using SupportTool.Ixg.Displays;
using Xunit;

namespace SupportTool.Tests
{
    public class StartTests
    {
        static string Run(string file, string args)
        {
            var p = Process.Start(new ProcessStartInfo(file, args) { UseShellExecute = false, RedirectStandardOutput = true });
            var output = p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            return output;
        }

        static readonly string Exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SupportTool.exe");
        // The program's log, in the data folder of the last Start.
        string Log;
        long _start;

        // The log written since the last Mark.
        void Mark() => _start = File.Exists(Log) ? new FileInfo(Log).Length : 0;

        string LogText()
        {
            using (var stream = new FileStream(Log, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                stream.Seek(_start, SeekOrigin.Begin);
                return new StreamReader(stream).ReadToEnd();
            }
        }

        void Wait(string text)
        {
            var end = DateTime.Now.AddSeconds(60);
            while (!(File.Exists(Log) && LogText().Contains(text)) && DateTime.Now < end) Thread.Sleep(200);
            Assert.Contains(text, File.Exists(Log) ? LogText() : "");
        }

        // The program as the user starts it, on its own display, in the data folder <dir>/Valbeto/Ixg/SupportTool, with <dir> as its home.
        Process Start(string dir)
        {
            Log = Path.Combine(dir, "Valbeto", "Ixg", "SupportTool", "Log", "WelleBex.log");
            var info = new ProcessStartInfo("mono", "\"" + Exe + "\"") { UseShellExecute = false, WorkingDirectory = dir };
            info.EnvironmentVariables["HOME"] = dir;
            return Process.Start(info);
        }

        // Every window opens centred, so the pointer stays over the one in front.
        static void LogIn(string id, string password)
        {
            var size = Run("xdotool", "getdisplaygeometry").Split();
            Run("xdotool", $"mousemove {int.Parse(size[0]) / 2} {int.Parse(size[1]) / 2} type --delay 30 {id}");
            Run("xdotool", $"key Tab type --delay 30 {password}");
            Run("xdotool", "key Return");
        }

        // The password change that the first login admin/admin forces.
        void ChangePassword()
        {
            Wait("Name=[PassChange]");
            Thread.Sleep(1000);
            Run("xdotool", "type --delay 30 Passw0rd1");
            Run("xdotool", "key Tab type --delay 30 Passw0rd1");
            Run("xdotool", "key Return");
        }

        // A new folder whose data folder holds system <name>.
        static string FolderWithSystem(string name)
        {
            var dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(Path.Combine(dir, "Valbeto", "Ixg"));
            using (TestSystem.Create(name)) { }
            Directory.Move(SSCommon.g_ProgramDataPath, Path.Combine(dir, "Valbeto", "Ixg", "SupportTool"));
            return dir;
        }

        // admin/admin with the password change, then the system that the choice of systems offers (with no last system it opens; Tab moves to OK).
        void LogInToSystem()
        {
            Wait("Name=[Login]");
            Thread.Sleep(1000);
            LogIn("admin", "admin");
            ChangePassword();
            Wait("Name=[SystemSelect]");
            Thread.Sleep(1000);
            Run("xdotool", "key Tab space");
            Wait("Close screen");
        }

        // The program as the user starts it (its start reads its files beside the exe, so it runs as its
        // own process on the test's display), driven by the keyboard, on a clean data folder: a wrong
        // password is refused, admin/admin forces the password change, then the main window opens its
        // menu bar and tree, and with no system yet the new-system wizard.
        [Fact]
        public void ProgramLogsInToTheMainWindow()
        {
            Mark();
            using (var program = Start(Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName))
            {
                try
                {
                    Wait("Name=[Login]");
                    Thread.Sleep(1000);
                    LogIn("admin", "wrong");
                    Run("xdotool", "sleep 2 key Return");
                    Wait("User [admin] failed to login.");
                    Run("xdotool", "key Tab End BackSpace BackSpace BackSpace BackSpace BackSpace type --delay 30 admin");
                    Run("xdotool", "key Return");
                    ChangePassword();
                    Wait("Name=[NewSystemCreate]");
                    var text = LogText();
                    Assert.Contains("User [admin] has successfully logged in.", text);
                    Assert.Contains("MenuBarCaption_", text);
                    Assert.Contains("TreeMenuCaption_", text);
                    Assert.DoesNotContain("ERROR", text);
                }
                finally
                {
                    program.Kill();
                }
            }
        }

        // On a system, View > Manager Mode ends the program and starts it anew in manager mode, where user/user logs in.
        [Fact]
        public void ViewMenuRestartsInManagerMode()
        {
            var dir = FolderWithSystem("StartMode");
            // The program's processes, found by their command line.
            Func<int[]> running = () => Directory.GetDirectories("/proc").Select(Path.GetFileName).Where(x => x.All(char.IsDigit)).Where(x =>
            {
                try { return File.ReadAllText("/proc/" + x + "/cmdline").Contains(Exe); } catch (IOException) { return false; }
            }).Select(int.Parse).ToArray();
            Mark();
            using (var program = Start(dir))
            {
                try
                {
                    LogInToSystem();
                    Assert.DoesNotContain("ERROR", LogText());
                    Mark();
                    Thread.Sleep(2000);
                    // The main window lies at the screen's top left: View in its menu bar, then its fourth item.
                    Run("xdotool", "mousemove 252 19 click 1 sleep 1 mousemove 318 113 click 1");
                    Assert.True(program.WaitForExit(30000));
                    Wait("Name=[Login]");
                    Thread.Sleep(1000);
                    LogIn("user", "user");
                    Wait("User [user] has successfully logged in.");
                    Assert.Single(running());
                    Assert.DoesNotContain("ERROR", LogText());
                }
                finally
                {
                    foreach (var id in running()) Process.GetProcessById(id).Kill();
                }
            }
        }

        // Help > Support Tool Log zips the program's log into the folder chosen (the folder dialog opens on the
        // desktop), says so, and leaves the main window usable: Help opens it again.
        [Fact]
        public void SupportToolLogZipsTheProgramLog()
        {
            var dir = FolderWithSystem("StartLog");
            var desktop = Directory.CreateDirectory(Path.Combine(dir, "Desktop"));
            using (var program = Start(dir))
            {
                try
                {
                    LogInToSystem();
                    Mark();
                    Thread.Sleep(2000);
                    // Help in the menu bar of the main window at the screen's top left, its second item; then Browse and the dialog's OK.
                    Run("xdotool", "mousemove 399 19 click 1 sleep 1 mousemove 472 70 click 1");
                    Wait("Menu: END[HELP_SUPPORT_TOOL_LOG_GET]");
                    Run("xdotool", "sleep 1 mousemove 1097 217 click 1");
                    Run("xdotool", "search --sync --onlyvisible --name \"Browse For Folder\"");
                    Run("xdotool", "sleep 1 key Return sleep 1 mousemove 1158 321 click 1");
                    Wait("Output file:");
                    // The completion message, a second window named as the main one, closed with Enter.
                    var end = DateTime.Now.AddSeconds(60);
                    while (Run("xdotool", "search --onlyvisible --name \"^Support Tool$\"").Split('\n').Length < 3 && DateTime.Now < end) Thread.Sleep(200);
                    Run("xdotool", "sleep 1 key Return");
                    var zip = desktop.GetFiles("WelleBex_log_*.zip").Single();
                    using (var entries = new ICSharpCode.SharpZipLib.Zip.ZipFile(zip.FullName))
                    {
                        var entry = entries.GetEntry("WelleBex.log");
                        Assert.NotNull(entry);
                        Assert.Contains("User [admin] has successfully logged in.", new StreamReader(entries.GetInputStream(entry)).ReadToEnd());
                    }
                    Mark();
                    Run("xdotool", "sleep 1 mousemove 399 19 click 1 sleep 1 mousemove 472 70 click 1");
                    Wait("Menu: START[HELP_SUPPORT_TOOL_LOG_GET]");
                    Assert.DoesNotContain("ERROR", LogText());
                }
                finally
                {
                    program.Kill();
                }
            }
        }

        // The main window opens on a system; a tree node of _ixgDisplayList opens its screen class.
        [Fact]
        public void TreeOpensIxgScreen()
        {
            using (var conn = TestSystem.Create("StartTree"))
            {
                Assert.True(SSCommon.ReplaceXMLFileVerstion(SSCommon.SetSystemLanguage()));
                SSCommon.LoadFileSupportSoft();
                Assert.True(SSCommon.IsLoadFileSystemData());
                LanguageCommon.ChangeLanguage();
            }
            // Message boxes are closed as they open, and kept.
            var boxes = new List<string>();
            using (var timer = new System.Windows.Forms.Timer { Interval = 100 })
            using (var parent = new Parent())
            {
                timer.Tick += (s, e) =>
                {
                    foreach (var box in Application.OpenForms.Cast<Form>().Where(x => x.GetType().Name == "MessageBoxForm" && x.Visible).ToList())
                    {
                        boxes.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
                        box.Close();
                    }
                };
                timer.Start();
                parent.Show();
                Application.DoEvents();
                var tree = (TreeView)parent.Controls.Find("SysConfTreeMenu", true).Single();
                tree.SelectedNode = tree.Nodes.Find("TOU", true).Single();
                Application.DoEvents();
                Assert.IsType<ListTou>(parent.MdiChildren.Single());
                parent.Close();
            }
            Assert.Empty(boxes);
        }
    }
}
