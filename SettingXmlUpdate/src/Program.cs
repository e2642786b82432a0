/*
 * Upgrades a settings file for one of two tools from the command line and reports the outcome as
 * the process exit code. Main prepares Windows Forms rendering and initializes the logger, which
 * must happen before any logging call. It then logs every argument and passes them to
 * _SettingXmlUpgrade, whose ExitCode becomes Environment.ExitCode. The final exit code is logged
 * in a finally block.
 */
using DravoDex.Net.Application;
using QuaviLin.SupervisionTool;
using QuaviLin.SupportTool;
using NLog;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace SettingXmlUpdate
{
    public static class Program
    {
        [STAThread]
        public static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            AppCommon.LoggerInit();
            AppCommon.Logger.Info($"START: Arguments[{args.Length}]");

            // Pairs each argument with its position, so each log line reads like
            // Argument[0:<path>].
            foreach (var arg in args.Select((arg, index) => new { arg, index }))
                AppCommon.Logger.Info($"START: Argument[{arg.index}:{arg.arg}]");

            try
            {
                Environment.ExitCode = (int)_SettingXmlUpgrade(args);
            }
            finally
            {
                AppCommon.Logger.Info($"EXIT[{Environment.ExitCode}]");
            }
        }

        private static ExitCode _SettingXmlUpgrade(IReadOnlyList<string> args)
        {
            // At least four arguments are needed: index 0 is the file path and index 3 is the tool
            // name. The upgrader receives indexes 1 and 2.
            if (args.Count < 4)
            {
                AppCommon.Logger.Error($"Argument error.");
                return ExitCode.ArgumentError;
            }
            // A missing settings file is logged at Info level and reported as success, not as an
            // error.
            if (!File.Exists(args[0]))
            {
                AppCommon.Logger.Info($"File not found: {args[0]}");
                return ExitCode.Succeeded;
            }
            try
            {
                // The tool name must match exactly, including case. SupervisionTool does not use
                // args[2].
                switch (args[3])
                {
                    case "SupportTool":
                        SupportSoftSettingDictionary.Upgrade(args[0], args[1], args[2]);
                        return ExitCode.Succeeded;
                    case "SupervisionTool":
                        SupervisionToolSettingDictionary.Upgrade(args[0], args[1]);
                        return ExitCode.Succeeded;
                    default:
                        AppCommon.Logger.Error($"Tool not found: {args[3]}");
                        return ExitCode.Failed;
                }
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex);
                return ExitCode.Failed;
            }
        }

        /// <summary>
        /// These values become the process exit code, and every failure value is negative.
        /// </summary>
        public enum ExitCode
        {
            Succeeded = 0,
            Failed = -1,
            ArgumentError = -2
        }
    }
}
