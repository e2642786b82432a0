/*
 * Runs SettingXmlUpdate.exe under mono on small settings files and checks its exit codes and what
 * it writes. Settings builds each file as a SupportSoft root holding KEYNAME/VALUE elements, and
 * Run waits for the process and returns its code. An upgrade must add keys found only in the
 * defaults, keep values already set, and change nothing on a second run.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Xml.Linq;
using Xunit;

namespace SupportTool.Tests
{
    public class SettingXmlUpdateTests
    {
        /// <summary>
        /// Static, so every test in the class writes into the same random folder.
        /// </summary>
        private static readonly string Dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

        private static int Run(params string[] args)
        {
            var exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SettingXmlUpdate.exe");
            var start = new ProcessStartInfo("mono", "\"" + exe + "\" " + string.Join(" ", args)) { UseShellExecute = false };
            using (var process = Process.Start(start))
            {
                process.WaitForExit();
                // Exit codes arrive as 0 to 255; the sbyte cast turns 254 into -2 and 255 into -1,
                // the values the tests expect.
                return (sbyte)process.ExitCode;
            }
        }

        private static string Settings(string name, params (string Key, string Value)[] values)
        {
            Directory.CreateDirectory(Dir);
            var path = Path.Combine(Dir, name);
            new XElement("SupportSoft", System.Linq.Enumerable.Select(values, v => new XElement("SUPPORT_SOFT", new XAttribute("KEYNAME", v.Key), new XAttribute("VALUE", v.Value)))).Save(path);
            return path;
        }

        [Theory]
        [InlineData("SupportTool")]
        [InlineData("SupervisionTool")]
        public void UpgradeAddsKeysAndKeepsValues(string tool)
        {
            var file = Settings(tool + ".Config", ("LANGUAGE", "2"));
            var defaults = Settings(tool + ".Default", ("LANGUAGE", "1"), ("TCP_PORT_NUMBER", "8715"));
            // Arguments: settings file, defaults file, "-", tool name.
            Assert.Equal(0, Run(file, defaults, "-", tool));
            var once = File.ReadAllText(file);
            Assert.Contains("KEYNAME=\"TCP_PORT_NUMBER\" VALUE=\"8715\"", once);
            Assert.Contains("KEYNAME=\"LANGUAGE\" VALUE=\"2\"", once);
            // The second run must leave the file byte for byte unchanged.
            Assert.Equal(0, Run(file, defaults, "-", tool));
            Assert.Equal(once, File.ReadAllText(file));
        }

        [Fact]
        public void ExitCodes()
        {
            var file = Settings("Other.Config");
            // A missing settings file still exits with 0.
            Assert.Equal(0, Run(Path.Combine(Dir, "missing.Config"), "a", "b", "SupportTool"));
            // Without the tool name the program exits with -2.
            Assert.Equal(-2, Run(file, "a", "b"));
            // An unknown tool name exits with -1.
            Assert.Equal(-1, Run(file, file, "-", "OtherTool"));
        }
    }
}
