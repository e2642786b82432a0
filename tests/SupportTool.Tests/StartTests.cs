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

        // The program as the user starts it (its start reads its files beside the exe, so it runs as its
        // own process on the test's display), driven by the keyboard, on a clean data folder: a wrong
        // password is refused, admin/admin forces the password change, then the main window opens its
        // menu bar and tree, and with no system yet the new-system wizard.
        [Fact]
        public void ProgramLogsInToTheMainWindow()
        {
            var exeDir = AppDomain.CurrentDomain.BaseDirectory;
            var log = Path.Combine(exeDir, "Logs", "SupportTool.log");
            var start = File.Exists(log) ? new FileInfo(log).Length : 0;
            Func<string> logText = () =>
            {
                using (var stream = new FileStream(log, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    stream.Seek(start, SeekOrigin.Begin);
                    return new StreamReader(stream).ReadToEnd();
                }
            };
            Action<string> wait = text =>
            {
                var end = DateTime.Now.AddSeconds(60);
                while (!(File.Exists(log) && logText().Contains(text)) && DateTime.Now < end) Thread.Sleep(200);
                Assert.Contains(text, File.Exists(log) ? logText() : "");
            };
            var size = Run("xdotool", "getdisplaygeometry").Split();
            var data = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            using (var program = Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(exeDir, "SupportTool.exe") + "\"") { UseShellExecute = false, WorkingDirectory = data }))
            {
                try
                {
                    wait("Name=[Login]");
                    Thread.Sleep(1000);
                    // Every window opens centred, so the pointer stays over the one in front.
                    Run("xdotool", $"mousemove {int.Parse(size[0]) / 2} {int.Parse(size[1]) / 2} type --delay 30 admin");
                    Run("xdotool", "key Tab type --delay 30 wrong");
                    Run("xdotool", "key Return sleep 2 key Return");
                    wait("User [admin] failed to login.");
                    Run("xdotool", "key Tab End BackSpace BackSpace BackSpace BackSpace BackSpace type --delay 30 admin");
                    Run("xdotool", "key Return");
                    wait("Name=[PassChange]");
                    Thread.Sleep(1000);
                    Run("xdotool", "type --delay 30 Passw0rd1");
                    Run("xdotool", "key Tab type --delay 30 Passw0rd1");
                    Run("xdotool", "key Return");
                    wait("Name=[NewSystemCreate]");
                    var text = logText();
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
