/*
 * Maps the integer KBN columns of the notification tables to enums and turns destination rows into
 * display states. Header rows carry a room's mobile-app target and detail rows carry one terminal
 * each. The aggregation methods merge both kinds into one list of flags and classify it, counting
 * a header only when its mobile flag is Yes. The dictionaries and result helpers give the image,
 * text and color for each state, and the result color also decides which result a room reports in
 * NotificationDestinationHistory.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using QuaviLin.Entities.Setting;
using SupportTool.Commons;
using SupportTool.Ixg.Controls;

namespace SupportTool.Ixg.Dialogs
{
    /// <summary>送信種別（T_NOTIFICATION.SEND_KIND_KBN）</summary>
    public enum ENotificationSendKindKbn { Tou = 1, Room = 2 }

    /// <summary>送信区分（SEND_KBN / MOBILE_SEND_KBN）</summary>
    public enum ENotificationSendKbn { Unsent, Sent }

    /// <summary>削除区分（DELETE_KBN / MOBILE_DELETE_KBN）</summary>
    public enum ENotificationDeleteKbn { None, Complete }

    /// <summary>モバイル送信有無（T_DESTINATION_HEADER.MOBILE_KBN）</summary>
    public enum ENotificationMobileKbn { No, Yes }

    /// <summary>送信状態の集計</summary>
    public enum ENotificationSendStatusKbn { WaitSend, Completed, PartialFailure, Fail }

    /// <summary>既読状態の集計</summary>
    public enum ENotificationReadStatusKbn { None, PartiallyUnread, Read }

    /// <summary>送信・確認・削除の処理結果</summary>
    public enum ENotificationStatusKbn { WaitForNotifyOfOn, SendComplete, SendComplete_MessageNotSupported, WaitReceive, ReceiveReadComplete, ReceiveUnderProcess, DeletionConfirmed, DeletionCanceled }

    /// <summary>
    /// お知らせ送信の共通処理
    /// </summary>
    public static class NotificationCommon
    {
        /// <summary>
        /// Read date-times are stored as 14-digit year-to-second text. GetMinReadDateTime parses
        /// them with this pattern, and NotificationSend writes SEND_DATETIME with the same pattern.
        /// </summary>
        private const string _DATETIME_FORMAT = "yyyyMMddHHmmss";

        /// <summary>送信状態の集計ごとの画像と文言</summary>
        public static Dictionary<ENotificationSendStatusKbn, ImageAndTextLink> SendStatusDic_PartiallyUnsent => new Dictionary<ENotificationSendStatusKbn, ImageAndTextLink>
        {
            { ENotificationSendStatusKbn.WaitSend, new ImageAndTextLink(SSCommon.g_ImgTaskWait, string.Empty) },
            { ENotificationSendStatusKbn.Completed, new ImageAndTextLink(SSCommon.g_ImgTaskSuccess, SSConstLanguage.LanguageData.Get("NOTIFICATION_LBL_STATUS_SEND_COMP")) },
            { ENotificationSendStatusKbn.PartialFailure, new ImageAndTextLink(SSCommon.g_ImgTaskWarn, SSConstLanguage.LanguageData.Get("NOTIFICATION_LBL_STATUS_SEND_PARTIALLY_FAILED")) },
            { ENotificationSendStatusKbn.Fail, new ImageAndTextLink(SSCommon.g_ImgTaskFail, SSConstLanguage.LanguageData.Get("NOTIFICATION_LBL_STATUS_SEND_FAILURE")) },
        };

        /// <summary>送信区分ごとの画像と文言</summary>
        public static Dictionary<ENotificationSendKbn, ImageAndTextLink> SendStatusDic => new Dictionary<ENotificationSendKbn, ImageAndTextLink>
        {
            { ENotificationSendKbn.Unsent, SendStatusDic_PartiallyUnsent[ENotificationSendStatusKbn.Fail] },
            { ENotificationSendKbn.Sent, SendStatusDic_PartiallyUnsent[ENotificationSendStatusKbn.Completed] },
        };

        /// <summary>削除区分ごとの画像と文言</summary>
        public static Dictionary<ENotificationDeleteKbn, ImageAndTextLink> DeleteStatusDic => new Dictionary<ENotificationDeleteKbn, ImageAndTextLink>
        {
            { ENotificationDeleteKbn.Complete, new ImageAndTextLink(SSCommon.g_ImgTaskSuccess, SSConstLanguage.LanguageData.Get("NOTIFICATION_LBL_STATUS_DELETE")) },
        };

        /// <summary>
        /// Every dictionary property above is an expression body, so each access builds a new
        /// dictionary and fetches its texts in the current language. WaitSend maps to the waiting
        /// image with empty text.
        /// </summary>
        public static Image GetSendTotalStatusIcon(ENotificationSendStatusKbn kbn) => SendStatusDic_PartiallyUnsent[kbn].LinkImage;

        public static Image GetReadTotalStatusIcon(ENotificationReadStatusKbn kbn)
        {
            // Read gives the success image and PartiallyUnread the warning image. None returns
            // null, so callers must handle a missing icon.
            return kbn == ENotificationReadStatusKbn.Read ? SSCommon.g_ImgTaskSuccess : kbn == ENotificationReadStatusKbn.PartiallyUnread ? SSCommon.g_ImgTaskWarn : null;
        }

        /// <summary>
        /// 端末とモバイル（送信対象のもの）の送信区分から送信状態を集計する
        /// </summary>
        public static ENotificationSendStatusKbn GetSendTotalStatusKbn(IEnumerable<T_DESTINATION_HEADER> headers, IEnumerable<T_DESTINATION_DETAILS> details)
        {
            // Gives one flag per terminal detail, then one per header whose mobile flag is Yes. A
            // header without a mobile target adds nothing.
            var sent = details.Select(x => x.SEND_KBN == (int)ENotificationSendKbn.Sent)
                .Concat(headers.Where(x => x.MOBILE_KBN == (int)ENotificationMobileKbn.Yes).Select(x => x.MOBILE_SEND_KBN == (int)ENotificationSendKbn.Sent)).ToList();
            // With no terminals and no mobile target the list is empty, and the result is WaitSend
            // rather than Fail.
            if (!sent.Any()) return ENotificationSendStatusKbn.WaitSend;
            // Example: three terminals sent and the mobile unsent give [true, true, true, false],
            // which is mixed and so PartialFailure. All false gives Fail.
            return sent.All(x => x) ? ENotificationSendStatusKbn.Completed : sent.Any(x => x) ? ENotificationSendStatusKbn.PartialFailure : ENotificationSendStatusKbn.Fail;
        }

        /// <summary>
        /// 送信済みの端末とモバイルの既読日時から既読状態を集計する
        /// </summary>
        public static ENotificationReadStatusKbn GetReadTotalStatusKbn(IEnumerable<T_DESTINATION_HEADER> headers, IEnumerable<T_DESTINATION_DETAILS> details)
        {
            // Only sent targets take part, and a target counts as read when its read date-time is
            // non-empty.
            var read = _SentReadDateTimes(headers, details).Select(x => !string.IsNullOrEmpty(x)).ToList();
            // No read target gives None; this includes the case where nothing has been sent.
            if (!read.Any(x => x)) return ENotificationReadStatusKbn.None;
            // Example: two sent terminals with one read give [true, false], which is
            // PartiallyUnread.
            return read.All(x => x) ? ENotificationReadStatusKbn.Read : ENotificationReadStatusKbn.PartiallyUnread;
        }

        /// <summary>
        /// 最初に既読になった日時（表示用、無ければ "-"）
        /// </summary>
        public static string GetMinReadDateTime(IEnumerable<T_DESTINATION_HEADER> headers, IEnumerable<T_DESTINATION_DETAILS> details)
        {
            // Fixed-width digit strings sort as text in time order, so the first one is the
            // earliest. When nothing is read, FirstOrDefault yields null.
            var min = _SentReadDateTimes(headers, details).Where(x => !string.IsNullOrEmpty(x)).OrderBy(x => x).FirstOrDefault();
            // Null, or text that does not match the pattern exactly, fails the parse and shows
            // "-". Otherwise the value is shown as the current culture's short date and time.
            return DateTime.TryParseExact(min, _DATETIME_FORMAT, null, System.Globalization.DateTimeStyles.None, out var dt) ? dt.ToString("g") : "-";
        }

        private static IEnumerable<string> _SentReadDateTimes(IEnumerable<T_DESTINATION_HEADER> headers, IEnumerable<T_DESTINATION_DETAILS> details)
        {
            // Unread sent targets keep their empty values here, so the read aggregation counts
            // them as unread.
            return details.Where(x => x.SEND_KBN == (int)ENotificationSendKbn.Sent).Select(x => x.READ_DATETIME)
                .Concat(headers.Where(x => x.MOBILE_KBN == (int)ENotificationMobileKbn.Yes && x.MOBILE_SEND_KBN == (int)ENotificationSendKbn.Sent).Select(x => x.MOBILE_READ_DATETIME));
        }

        /// <summary>
        /// 既読確認が要る端末か（送信済み・未削除・未読）
        /// </summary>
        public static bool IsRunReadCheckTerm(T_DESTINATION_DETAILS detail)
        {
            // A deleted terminal is never checked, even while it is still unread.
            return detail.SEND_KBN == (int)ENotificationSendKbn.Sent && detail.DELETE_KBN != (int)ENotificationDeleteKbn.Complete && string.IsNullOrEmpty(detail.READ_DATETIME);
        }

        /// <summary>
        /// 既読確認が要るモバイルか（モバイル宛・送信済み・未削除・未読）
        /// </summary>
        public static bool IsRunReadCheckMobile(T_DESTINATION_HEADER header)
        {
            // Applies the same tests as IsRunReadCheckTerm to the header's mobile columns, and
            // also requires the room to have a mobile target.
            return header.MOBILE_KBN == (int)ENotificationMobileKbn.Yes && header.MOBILE_SEND_KBN == (int)ENotificationSendKbn.Sent
                && header.MOBILE_DELETE_KBN != (int)ENotificationDeleteKbn.Complete && string.IsNullOrEmpty(header.MOBILE_READ_DATETIME);
        }

        /// <summary>
        /// 処理結果の文言（未処理は空）
        /// </summary>
        public static string GetResultStatusMessage(ENotificationStatusKbn? kbn)
        {
            // The language key is the prefix plus the enum name in upper case. For example,
            // SendComplete_MessageNotSupported looks up
            // "NOTIFICATION_STATUS_SENDCOMPLETE_MESSAGENOTSUPPORTED".
            return kbn == null ? string.Empty : SSConstLanguage.LanguageData.Get("NOTIFICATION_STATUS_" + kbn.ToString().ToUpper());
        }

        /// <summary>
        /// 処理結果の文字色（完了以外は赤）
        /// </summary>
        public static Color GetResultStatusTextColor(ENotificationStatusKbn? kbn)
        {
            // Only null, SendComplete, ReceiveReadComplete and DeletionConfirmed keep the default
            // color. Every other value is red, including SendComplete_MessageNotSupported and the
            // waiting states.
            return kbn == null || kbn == ENotificationStatusKbn.SendComplete || kbn == ENotificationStatusKbn.ReceiveReadComplete || kbn == ENotificationStatusKbn.DeletionConfirmed
                ? SSConst.m_ColorDefault : Color.Red;
        }
    }
}
