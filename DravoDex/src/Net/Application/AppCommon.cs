/*
 * Sets up application logging and reporting of unhandled exceptions. The static constructor starts
 * with a logger that discards everything, so Logger can be used before LoggerInit runs. It also
 * registers a handler with UnhandledExceptionManager that logs the exception and shows it in a
 * message box. LoggerInit registers the truncating layout renderer and loads an NLog XML
 * configuration from the first of four places that has one. It then lets the caller adjust that
 * configuration, replaces Logger, and writes a banner of version and OS details.
 * UnhandledExceptionManager keeps a stack of handlers and passes AppDomain unhandled exceptions to
 * the one on top.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows;
using System.Xml;
using NLog;
using NLog.Config;


namespace DravoDex.Net.Application
{
    /// <summary>
    /// Every member is static, and the static constructor runs before the first use of Logger or
    /// any method, so the fallback logger and the exception handler are in place from that point
    /// on.
    /// </summary>
    public static class AppCommon
    {
        /// <summary>
        /// NLog Singleton Logger
        /// </summary>
        public static NLog.Logger Logger;

        static AppCommon()
        {
            // A NullLogger drops every event, so log calls made before LoggerInit do nothing
            // instead of hitting a null field.
            Logger = new NullLogger(new LogFactory());

            // Visual styles only affect WinForms controls created after this call, which is why it
            // runs this early.
            global::System.Windows.Forms.Application.EnableVisualStyles();

            // This becomes the bottom handler on the manager's stack; any handler pushed later
            // with SetHandler takes over until it is unset.
            UnhandledExceptionManager.SetHandler(_UnhandledExceptionHandler);
        }

        private static void _UnhandledExceptionHandler(object sender, Exception ex)
        {
            const string message = "Unhandled exception";
            // The manager passes null when the AppDomain exception object is not an Exception, and
            // the null-conditional calls plus the fixed message still give output in that case.
            Logger?.Error(ex, message);
            MessageBox.Show(ex?.ToString() ?? message);
        }

        /// <summary>
        /// LOGの初期化
        /// USERが独自の設定を行いたい場合は、userSetupActionにて処理を記載して下さい。
        /// </summary>
        /// <param name="userSetupAction"></param>
        public static void LoggerInit(Action<LoggingConfiguration> userSetupAction = null)
        {
            // The renderer must be registered before the XML is loaded, so that a layout such as
            // ${NLogMessageLimitLayoutRender:Length=200} in the config resolves.
            NLog.LayoutRenderers.LayoutRenderer.Register("NLogMessageLimitLayoutRender", typeof(NLogMessageLimitLayoutRender));
            // Logging stays off while the configuration is loaded, adjusted by the caller and
            // assigned, so nothing is written against a half-built setup.
            LogManager.DisableLogging();
            var config = _LoggerLoadConfig();
            // The caller gets the loaded configuration before it is assigned, so any targets or
            // rules it adds take effect in the same assignment.
            userSetupAction?.Invoke(config);
            LogManager.Configuration = config;
            LogManager.EnableLogging();

            // The logger is named after the entry assembly's simple name, without path or
            // extension.
            Logger = LogManager.GetLogger(Assembly.GetEntryAssembly().GetName().Name);

            Logger.Info(">>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>");
            Logger.Info("----------");
            // CodeBase is a URI, and Uri.LocalPath turns it into the file path that
            // FileVersionInfo needs.
            Logger.Info("FileVersion        :[{0}]", FileVersionInfo.GetVersionInfo(new Uri(Assembly.GetEntryAssembly().CodeBase).LocalPath).FileVersion);
            Logger.Info(".NET CLR Build     :[{0}]", Assembly.GetExecutingAssembly().ImageRuntimeVersion);

            Logger.Info("----------");
            // Mono has no WMI: its ManagementClass throws NotImplementedException.
            try
            {
            // One block of lines is written for each OS instance that WMI returns.
            using (var wmi = new global::System.Management.ManagementClass("Win32_OperatingSystem"))
            using (var instances = wmi.GetInstances())
            {
                foreach (var info in instances)
                {
                    Logger.Info("Operating System   :[{0}]", info["Caption"]);
                    Logger.Info("OS Service Pack    :[{0}]", info["CSDVersion"]);
                    Logger.Info("OS Version         :[{0}]", info["Version"]);
                    Logger.Info("OS Architecture    :[{0}]", info["OSArchitecture"]);
                    Logger.Info("OS Language        :[{0}]", info["OSLanguage"]);
                    Logger.Info("CodeSet            :[{0}]", info["CodeSet"]);
                    Logger.Info("CountryCode        :[{0}]", info["CountryCode"]);
                    // The "#,0" format groups thousands, so 16777216 is written as "16,777,216".
                    Logger.Info("V.Memory Size      :[{0:#,0}]", info["TotalVirtualMemorySize"]);
                    Logger.Info("P.Memory Size      :[{0:#,0}]", info["TotalVisibleMemorySize"]);
                }
            }
            }
            catch (NotImplementedException) { }

            Logger.Info(".NET CLR Runtime   :[{0}]", Environment.Version);

            Logger.Info("----------");
        }

        #region private
        /// <summary>
        /// 設定を読み込む
        /// 
        /// 設定ファイルは、以下で検索されます。
        /// </summary>
        private static XmlLoggingConfiguration _LoggerLoadConfig()
        {
            // Candidates are tried in a fixed order, and the first file or resource found wins.
            var configPath = "";

            // 1. exeファイルのパスから検索
            configPath = Assembly.GetEntryAssembly().Location + ".NLog.config";
            // For an entry assembly at C:\app\Tool.exe this checks C:\app\Tool.exe.NLog.config.
            if (File.Exists(configPath)) return new XmlLoggingConfiguration(configPath);

            // 2. exeファイルがある場所から検索
            configPath = Path.Combine(
                                    Path.GetDirectoryName(Assembly.GetEntryAssembly().Location)
                                    , "NLog.config"
                                    );
            // The next check is a plain NLog.config in the same folder as the executable.
            if (File.Exists(configPath)) return new XmlLoggingConfiguration(configPath);

            // 3. 組み込みリソースから検索
            var appassembly = Assembly.GetEntryAssembly();
            // The resource name is built from the namespace of the class that holds the entry
            // point, not from the assembly name, and the stream is null when there is no such
            // resource.
            var stream = appassembly.GetManifestResourceStream(appassembly.EntryPoint.DeclaringType.Namespace + ".NLog.config");
            if (stream != null) return new XmlLoggingConfiguration(XmlReader.Create(stream), null);

            // 4. ライブラリ内の設定を使用する
            var config = new XmlLoggingConfiguration(
                XmlReader.Create(
                Assembly.GetExecutingAssembly().GetManifestResourceStream(typeof(AppCommon).Namespace + ".NLog.config")), null);
            // The last fallback is the config embedded in this library under AppCommon's
            // namespace; if that resource is also absent, XmlReader.Create throws on the null
            // stream.
            return config;
        }
        #endregion

        /// <summary>
        /// コードにデバッグのためだけに実装したい事柄に利用する
        /// リリース時には無条件に除外される。
        /// </summary>
        /// <param name="action"></param>
        [Conditional("DEBUG")]
        public static void ConditionalDebugAction(Action action)
        {
            // Because of ConditionalAttribute, calls are left out at compile time when DEBUG is
            // not defined, and their lambda argument is never built or run.
            action();
        }

        /// <summary>
        /// コードにトレースのためだけに実装したい事柄に利用する
        /// リリース時には無条件に除外される。
        /// </summary>
        /// <param name="action"></param>
        [Conditional("TRACE")]
        public static void ConditionalTraceAction(Action action)
        {
            // The same rule applies here, keyed on TRACE.
            action();
        }
    }


    /// <summary>
    /// NLog用レイアウト文字表示レンダラ
    /// 出力する文字長を制限する
    /// </summary>
    [NLog.LayoutRenderers.LayoutRenderer("NLogMessageLimitLayoutRender")]
    public class NLogMessageLimitLayoutRender : NLog.LayoutRenderers.LayoutRenderer
    {
        /// <summary>
        /// NLog rejects a layout that uses this renderer without a Length value.
        /// </summary>
        [NLog.Config.RequiredParameter]
        public int Length { get; set; }

        protected override void Append(StringBuilder builder, NLog.LogEventInfo logEvent)
        {
            // A zero or negative Length turns truncation off and writes the whole message.
            if (!(Length > 0))
            {
                builder.Append(logEvent.FormattedMessage);
                return;
            }
            // Only a message strictly shorter than Length is written unchanged. With Length 10, a
            // 25-character message becomes its first 10 characters plus " (truncated:
            // actual-length:25)", and an exactly 10-character message also gets the suffix, with
            // actual-length:10.
            if (logEvent.FormattedMessage?.Length < Length)
            {
                builder.Append(logEvent.FormattedMessage);
            }
            else
            {
                builder.Append(logEvent.FormattedMessage.Substring(0, Length) + $" (truncated: actual-length:{logEvent.FormattedMessage.Length})");
            }
        }
    }


    /// <summary>
    /// 両方のtry-catch-finallyを削除して、処理を一元化する
    /// </summary>
    public sealed class UnhandledExceptionManager
    {
        public delegate void ExceptionHandler(object sender, Exception e);

        /// <summary>
        /// The top of the stack is the active handler, and the AppDomain event is subscribed only
        /// while the stack is not empty.
        /// </summary>
        private static Stack<ExceptionHandler> _stack = new Stack<ExceptionHandler>();

        public static void SetHandler(ExceptionHandler handler)
        {
            // Unsubscribing before the push and resubscribing after it keeps exactly one
            // subscription of the static dispatcher, however many handlers are pushed. On the
            // first push the stack is empty, so only the subscribe step does anything.
            if (handler == null) throw new ArgumentNullException("handler");
            _UnsetHandler();
            _stack.Push(handler);
            _SetHandler();
        }

        public static void UnsetHandler()
        {
            // Popping brings back the previous handler, and once the stack is empty the event
            // stays unsubscribed.
            if (_stack.Count == 0) return;
            _UnsetHandler();
            _stack.Pop();
            if (_stack.Count > 0) _SetHandler();
        }

        private static void _SetHandler()
        {
            if (_stack.Count == 0) return;
            // Adding the same static method twice would call it twice per exception, which is why
            // it is always paired with the removal in _UnsetHandler.
            AppDomain.CurrentDomain.UnhandledException += _UnhandlexExceptionHandler;
        }

        private static void _UnsetHandler()
        {
            if (_stack.Count == 0) return;
            AppDomain.CurrentDomain.UnhandledException -= _UnhandlexExceptionHandler;
        }

        private static void _DispatcherUnhandledException(object sender, global::System.Windows.Threading.DispatcherUnhandledExceptionEventArgs e)
        {
            // Marking the exception handled keeps the WPF dispatcher running; the exception is
            // then passed to the current top handler.
            e.Handled = true;
            _stack.Peek()(sender, e.Exception);
        }

        private static void _UnhandlexExceptionHandler(object sender, UnhandledExceptionEventArgs e)
        {
            // ExceptionObject can be a non-Exception object, and the as-cast then hands the
            // handler null.
            _stack.Peek()(sender, e.ExceptionObject as Exception);
        }
    }
}
