/*
 * Launches external processes: Exec runs a program and blocks until it exits, returning its exit
 * code, and OpenUrl opens a URL through the shell.
 */
using System.Diagnostics;

namespace DravoDex.Net.System {
    public class ProcessUtil {
        public static int Exec(string fileName, ProcessWindowStyle windowStyle, params string[] args) {
            int exitCode = 1;
            using(var proc = Process.Start(new ProcessStartInfo(fileName) {
                Arguments = (args == null) ? "" : string.Join(" ", args),
                CreateNoWindow = true,
                UseShellExecute = false, // If ture, ExitCoe is null. Unknown reason.
                ErrorDialog = false,
                WindowStyle = windowStyle
            })) {
                proc.WaitForExit();
                exitCode = proc.ExitCode;
                proc.Close();
            }
            return exitCode;
        }
        public static void OpenUrl(string url) {
            try {
                // On any failure this falls back to cmd START. START takes the empty "" as the
                // window title, and quotes in the url become %22 so it stays one argument.
                Process.Start(url);
            }
            catch {
                // hack because of this: https://github.com/dotnet/corefx/issues/10361
                // 上記issueで解決されているが,2019/9/17時点で.NetFramework用の修正されていないっぽい.
                ProcessUtil.Exec("CMD", ProcessWindowStyle.Normal, new string[] { "/C", "START", "\"\"", "\"" + (url ?? "").Replace("\"", "%22") + "\"" });
            }
        }
    }
}
