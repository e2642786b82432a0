/*
 * Extension methods on NLog loggers that write Info events. Two of them mark the start and end of
 * the calling member. The third is a masked variant that hides most of each argument before
 * formatting. Each event is logged with NLogExtensions as the wrapper type, so NLog reports the
 * caller as the call site instead of these methods.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Runtime.CompilerServices;

namespace DravoDex.Net.Application
{
    static public class NLogExtensions
    {
        #region PrivateConst

        private const char MASK_TEXT = '*';
        private const string API_URL_HTTP = "http://";
        private const string API_URL_HTTPS = "https://";
        /// <summary>
        /// This many characters stay visible: the last four of a plain value, or the four right
        /// after the scheme of an http/https value.
        /// </summary>
        private const int NOT_MASK_LENGTH = 4;

        #endregion

        static public void MethodStartLog(this NLog.ILogger logger,
            [CallerMemberName] string callerMemberName = "",
            [CallerFilePath] string callerFilePath = "",
            [CallerLineNumber] int callerLineNumber = 0
            )
        {
            var fileName = Path.GetFileName(callerFilePath);
            // The compiler fills in callerMemberName, so a call from a method named Load logs
            // "Load Start".
            var theEvent = new NLog.LogEventInfo(NLog.LogLevel.Info, logger.Name, callerMemberName + " Start");
            logger.Log(typeof(NLogExtensions), theEvent);
        }

        static public void MethodEndLog(this NLog.ILogger logger,
            [CallerMemberName] string callerMemberName = "",
            [CallerFilePath] string callerFilePath = "",
            [CallerLineNumber] int callerLineNumber = 0
            )
        {
            var fileName = Path.GetFileName(callerFilePath);
            var theEvent = new NLog.LogEventInfo(NLog.LogLevel.Info, logger.Name, callerMemberName + " End");
            logger.Log(typeof(NLogExtensions), theEvent);
        }

        /// <summary>
        /// logに出力するメソッドのラッパー（マスク版）
        /// パスワードなど非常に重要な文字列の出力は避ける。
        /// どうしても出力が必要な場合はこのメソッドを利用して下さい。
        /// </summary>
        /// <param name="format">出力するメッセージ</param>
        /// <param name="args">出力値一覧(マスク対象はここに設定する。この値のマスクは除かれる）</param>
        static public void OutputLogMaskValue(this NLog.ILogger logger, string format, params object[] args)
        {
            try
            {
                // Every argument is turned into its masked string before formatting. A null
                // element makes ToString throw, which goes to the catch block, and nothing is
                // logged for the call.
                args = args.Select(x => GetMaskValue(x.ToString())).ToArray();
                // string.Format only sees strings, so numeric format specifiers in the format
                // string have no effect on the masked values.
                logger.Log(typeof(NLogExtensions), new NLog.LogEventInfo(NLog.LogLevel.Info, logger.Name, string.Format(format, args)));
            }
            catch (Exception ex)
            {
                // The error goes to the global AppCommon.Logger, not to the logger this method was
                // called on.
                AppCommon.Logger.Error(ex, ex.Message);
            }
        }

        /// <summary>
        /// マスク文字を算定する
        /// </summary>
        /// <param name="maskTargetText"></param>
        /// <returns></returns>
        static private string GetMaskValue(string maskTargetText)
        {
            if (maskTargetText.StartsWith(API_URL_HTTP) || maskTargetText.StartsWith(API_URL_HTTPS))
            {
                int unMaskLength = maskTargetText.StartsWith(API_URL_HTTP)
                    ? API_URL_HTTP.Length
                    : API_URL_HTTPS.Length;
                // The visible prefix is the scheme plus four characters: 12 for https and 11 for
                // http. A 20-character https value keeps its first 12 characters and has the
                // remaining 8 replaced by '*'.
                unMaskLength += NOT_MASK_LENGTH;
                if (maskTargetText.Length > unMaskLength)
                {
                    maskTargetText = maskTargetText.Substring(0, unMaskLength) + new string(MASK_TEXT, maskTargetText.Length - unMaskLength);
                }
            }
            else
            {
                // Values of four characters or fewer come back unchanged. "abcdefghij" (10
                // characters) becomes "******ghij".
                if (maskTargetText.Length > NOT_MASK_LENGTH)
                {
                    int maskLength = maskTargetText.Length - NOT_MASK_LENGTH;
                    maskTargetText = new string(MASK_TEXT, maskLength) + maskTargetText.Substring(maskLength);
                }
            }
            return maskTargetText;
        }
    }
}
