/*
 * Caches the property, building and room rows read from SQLite in static members. Reload refreshes
 * one part or all of them, then rebuilds the building-to-room lookup from whichever lists are
 * current. TouRoomInfoGet works apart from that cache. It reads buildings, rooms and terminals
 * afresh on each call and joins each terminal to its room and that room's building. The filtered
 * overloads run the full read and then filter in memory.
 */
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;
using DravoDex.Net.System.Data.Common;
using QuaviLin;
using QuaviLin.Entities.Setting;

namespace SupportTool.Ixg.ConfigFiles
{
    /// <summary>
    /// DB から読み込んだ物件・棟・部屋の一覧 (Reload で読み直す)
    /// </summary>
    public static class SystemDataList
    {
        /// <summary>読み直す対象</summary>
        public enum EReloadData
        {
            All,
            Thing,
            Tou,
            Room,
        }

        /// <summary>
        /// 端末とその部屋・棟。部屋に属さない端末は Room, Tou が null
        /// </summary>
        public class TermTouRoom
        {
            public M_TERM Term { get; }
            public M_TOU Tou { get; }
            public M_ROOM Room { get; }
            public string TERM_NO_CD => Term.TERM_NO_CD;
            /// <summary>
            /// A terminal without a room or building reports 0 and empty strings here instead of
            /// throwing.
            /// </summary>
            public long TOU_ID => Tou?.TOU_ID ?? 0;
            public string TOU_NO_CD => Tou?.TOU_NO_CD ?? string.Empty;
            public string ROOM_NO_CD => Room?.ROOM_NO_CD ?? string.Empty;

            public TermTouRoom(M_TERM term, M_TOU tou, M_ROOM room)
            {
                Term = term;
                Tou = tou;
                Room = room;
            }
        }

        /// <summary>物件</summary>
        public static M_THING Thing { get; private set; }
        /// <summary>棟一覧</summary>
        public static List<M_TOU> TouList { get; private set; } = new List<M_TOU>();
        /// <summary>部屋一覧</summary>
        public static List<M_ROOM> RoomList { get; private set; } = new List<M_ROOM>();
        /// <summary>KEY:TOU_ID</summary>
        public static Dictionary<long, M_TOU> TouDic { get; private set; } = new Dictionary<long, M_TOU>();
        /// <summary>KEY:ROOM_ID</summary>
        public static Dictionary<long, M_ROOM> RoomDic { get; private set; } = new Dictionary<long, M_ROOM>();
        /// <summary>棟ごとの部屋</summary>
        public static ILookup<M_TOU, M_ROOM> TouRoomDic { get; private set; } = new M_ROOM[0].ToLookup(x => (M_TOU)null);

        /// <summary>
        /// 指定したデータを DB から読み直す
        /// </summary>
        public static void Reload(SQLiteConnection sqlConn, EReloadData reloadData)
        {
            bool all = reloadData == EReloadData.All;
            if (all || reloadData == EReloadData.Thing)
            {
                // Only the first property row is kept. Thing becomes null when the table is empty.
                Thing = NorveviaDbEntityLight.SelectFetchToNewInstances<M_THING>(sqlConn).FirstOrDefault();
            }
            if (all || reloadData == EReloadData.Tou)
            {
                TouList = NorveviaDbEntityLight.SelectFetchToNewInstances<M_TOU>(sqlConn, null, nameof(M_TOU.TOU_ID));
                // ToDictionary throws ArgumentException if two buildings share a TOU_ID.
                TouDic = TouList.ToDictionary(x => x.TOU_ID);
            }
            if (all || reloadData == EReloadData.Room)
            {
                RoomList = NorveviaDbEntityLight.SelectFetchToNewInstances<M_ROOM>(sqlConn, null, nameof(M_ROOM.ROOM_ID));
                RoomDic = RoomList.ToDictionary(x => x.ROOM_ID);
            }
            // The lookup is rebuilt after Tou, Room and All reloads. A Room-only reload relies on
            // the TouDic already loaded, so rooms of a building added since the last Tou reload
            // are missing from the lookup until the buildings are reloaded.
            if (reloadData != EReloadData.Thing)
            {
                // Rooms whose TOU_ID has no matching building are left out of the lookup.
                TouRoomDic = RoomList.Where(x => TouDic.ContainsKey(x.TOU_ID)).ToLookup(x => TouDic[x.TOU_ID]);
            }
        }

        /// <summary>
        /// 全端末の部屋・棟を DB から読み込む (端末番号順)
        /// </summary>
        public static IEnumerable<TermTouRoom> TouRoomInfoGet(SQLiteConnection sqlConn)
        {
            var touDic = NorveviaDbEntityLight.SelectFetchToNewInstances<M_TOU>(sqlConn).ToDictionary(x => x.TOU_ID);
            var roomDic = NorveviaDbEntityLight.SelectFetchToNewInstances<M_ROOM>(sqlConn).ToDictionary(x => x.ROOM_ID);
            // The dictionaries are local to this call, so the cached TouDic and RoomDic are
            // neither used nor changed.
            return NorveviaDbEntityLight.SelectFetchToNewInstances<M_TERM>(sqlConn, null, nameof(M_TERM.TERM_NO_CD))
                .Select(x =>
                {
                    // If no room has the terminal's ROOM_ID, room stays null, and the building is
                    // then not looked up at all.
                    roomDic.TryGetValue(x.ROOM_ID, out var room);
                    M_TOU tou = null;
                    if (room != null) touDic.TryGetValue(room.TOU_ID, out tou);
                    return new TermTouRoom(x, tou, room);
                })
                .ToList();
        }

        /// <summary>指定した機器区分の端末のみ</summary>
        public static IEnumerable<TermTouRoom> TouRoomInfoGet(SQLiteConnection sqlConn, IxgConsts.EDeviceKbn termKbn)
        {
            // Each call reads all three tables again and keeps only terminals whose TERM_KBN
            // equals the device type's number.
            return TouRoomInfoGet(sqlConn).Where(x => x.Term.TERM_KBN == (int)termKbn).ToList();
        }

        /// <summary>指定した端末番号の端末のみ</summary>
        public static IEnumerable<TermTouRoom> TouRoomInfoGet(SQLiteConnection sqlConn, string[] termNos)
        {
            // The result keeps the order of the full read, not the order of termNos.
            // Enumerable.Contains throws ArgumentNullException if termNos is null.
            return TouRoomInfoGet(sqlConn).Where(x => termNos.Contains(x.TERM_NO_CD)).ToList();
        }
    }
}
