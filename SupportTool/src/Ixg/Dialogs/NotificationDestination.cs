/*
 * Holds notification destinations per room. NotificationDestination pairs a room ID with the
 * terminals that can receive, as chosen in the send dialog. NotificationDestinationHistory wraps
 * one room's stored header and terminal details and passes them to NotificationCommon for the send
 * state, read state and earliest read time. It also keeps per-target processing results, which
 * callers set after each operation and clear with InitStatus.
 */
using System.Collections.Generic;
using System.Linq;
using QuaviLin.Entities.Setting;
using SupportTool.Commons;
using SupportTool.ConfigFiles;
using SupportTool.Transmissions;

namespace SupportTool.Ixg.Dialogs
{
    /// <summary>
    /// お知らせの宛先部屋（部屋の送信可能端末を持つ）
    /// </summary>
    public class NotificationDestination : TouRoomJoinInfo<List<M_TERM>>
    {
        /// <summary>
        /// The term list becomes the base Data, which NotificationSend iterates to insert one
        /// detail row per non-mobile terminal.
        /// </summary>
        public NotificationDestination(long roomId, List<M_TERM> termList) : base(termList, roomId)
        {
        }
    }

    /// <summary>
    /// 宛先部屋の送信履歴（T_DESTINATION_HEADER と端末ごとの T_DESTINATION_DETAILS）
    /// </summary>
    public class NotificationDestinationHistory : TouRoomJoinInfo<T_DESTINATION_HEADER>
    {
        public T_DESTINATION_HEADER Header => Data;
        public List<NotificationDestinationDetails> DetailList { get; }
        /// <summary>モバイルへの処理結果（未処理は null）</summary>
        public ENotificationStatusKbn? MobileStatus { get; set; }

        /// <summary>
        /// The room ID comes from the header itself. Each detail is wrapped so that it resolves its
        /// terminal name and firmware info.
        /// </summary>
        public NotificationDestinationHistory(T_DESTINATION_HEADER header, List<T_DESTINATION_DETAILS> detailList) : base(header, header.ROOM_ID)
        {
            DetailList = detailList.Select(x => new NotificationDestinationDetails(x)).ToList();
        }

        /// <summary>
        /// These one-room views let the shared NotificationCommon aggregations run on just this
        /// room's rows.
        /// </summary>
        private IEnumerable<T_DESTINATION_HEADER> _Headers => new[] { Header };
        private IEnumerable<T_DESTINATION_DETAILS> _Details => DetailList.Select(x => x.Detail);

        /// <summary>
        /// Recomputed from the rows on every read, so changed KBN values show at once.
        /// </summary>
        public ENotificationSendStatusKbn SendStatusKbn => NotificationCommon.GetSendTotalStatusKbn(_Headers, _Details);
        public ENotificationReadStatusKbn ReadStatusKbn => NotificationCommon.GetReadTotalStatusKbn(_Headers, _Details);
        public string GetDispReadDateTime => NotificationCommon.GetMinReadDateTime(_Headers, _Details);

        /// <summary>部屋の処理結果（完了以外の結果があればそれを優先）</summary>
        public ENotificationStatusKbn? HeaderStatus
        {
            get
            {
                // Gathers the non-null terminal results first, then the mobile result.
                var statuses = DetailList.Select(x => x.DetailsStatus).Concat(new[] { MobileStatus }).Where(x => x != null).ToList();
                // The first red result takes priority over completed ones. For example,
                // [SendComplete, WaitReceive] gives WaitReceive. With no results at all it returns
                // null.
                return statuses.FirstOrDefault(x => NotificationCommon.GetResultStatusTextColor(x) != SSConst.m_ColorDefault) ?? statuses.FirstOrDefault();
            }
        }

        /// <summary>送信済みのものがすべて削除済みか</summary>
        public bool IsAllDeleteSuccess => !(Header.MOBILE_SEND_KBN == 1 && Header.MOBILE_DELETE_KBN == 0) && DetailList.All(x => !(x.Detail.SEND_KBN == 1 && x.Detail.DELETE_KBN == 0));

        /// <summary>処理結果を未処理に戻す</summary>
        public void InitStatus()
        {
            // Clearing both makes HeaderStatus null again until new results are set.
            MobileStatus = null;
            DetailList.ForEach(x => x.DetailsStatus = null);
        }
    }

    /// <summary>
    /// 宛先端末の送信履歴
    /// </summary>
    public class NotificationDestinationDetails
    {
        public T_DESTINATION_DETAILS Detail { get; }
        /// <summary>端末への処理結果（未処理は null）</summary>
        public ENotificationStatusKbn? DetailsStatus { get; set; }
        /// <summary>ファームウェア情報（システムに無い端末は null）</summary>
        public TermFirmVersionInfo TermFirmVersionInfo { get; }
        /// <summary>端末名称（システムに無い端末は空）</summary>
        public string TERM_NM { get; } = string.Empty;

        public NotificationDestinationDetails(T_DESTINATION_DETAILS detail)
        {
            Detail = detail;
            // A terminal missing from the system list keeps an empty name and null firmware info,
            // so IsCanSend returns false for it.
            if (MainDataList.TerminalBaseList.TryGetValue(detail.TERM_NO_CD, out var termBase))
            {
                TERM_NM = SSCommon.TBDataListRead(termBase, "BI_DEVICE_NAME");
                // The device type is read as text, parsed to an integer and cast to EDeviceKbn.
                TermFirmVersionInfo = new TermFirmVersionInfo(detail.TERM_NO_CD, termBase.Ipv4AddressOrIpv6AddressOrHostNameGet(), (QuaviLin.IxgConsts.EDeviceKbn)SSCommon.TryParseInt32(SSCommon.TBDataListRead(termBase, "BI_DEVICE_TYPE")));
            }
        }

        /// <summary>お知らせを受け取れるファームウェアか</summary>
        public bool IsCanSend() => TermFirmVersionInfo != null && TermFirmVersionInfo.IsPhase1ATerm();
    }
}
