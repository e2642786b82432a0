/*
 * Ranks candidate terminals for automatic address book registration against a source terminal:
 * same room first, then the same building, then the rest. Within each group, entries are ordered
 * by terminal number. Rooms come from the M_TERM rows passed in, and buildings from the system
 * room list.
 */
using System.Collections.Generic;
using System.Linq;
using QuaviLin.Entities.Setting;
using SupportTool.Ixg.ConfigFiles;

namespace SupportTool.Ixg.Displays
{
    /// <summary>
    /// アドレス帳自動登録の優先順位（同じ部屋、同じ棟、その他の順。同順位は端末番号順）
    /// </summary>
    public class AutoRegistPriority
    {
        private readonly IReadOnlyDictionary<string, M_TERM> _termDic;
        private readonly M_TERM _term;

        /// <param name="termNo">登録元の端末番号</param>
        /// <param name="termDic">端末一覧 KEY:端末番号</param>
        public AutoRegistPriority(string termNo, IReadOnlyDictionary<string, M_TERM> termDic)
        {
            _termDic = termDic;
            // An unknown source terminal leaves _term null, so every candidate gets priority 2.
            termDic.TryGetValue(termNo, out _term);
        }

        /// <summary>登録先の端末番号を優先順に並べ、優先順位（0:同じ部屋 1:同じ棟 2:その他）を付けて返します。</summary>
        public Dictionary<string, int> GrantPriorityAddressBookAutoRegist(IEnumerable<string> termNos)
        {
            // Duplicate terminal numbers in termNos make ToDictionary throw.
            return termNos.Select(x => new { TermNo = x, Priority = _PriorityGet(x) })
                .OrderBy(x => x.Priority).ThenBy(x => x.TermNo)
                .ToDictionary(x => x.TermNo, x => x.Priority);
        }

        private int _PriorityGet(string termNo)
        {
            if (_term == null || !_termDic.TryGetValue(termNo, out var target)) return 2;
            // Room 0 never counts as the same room. For example, a source and a candidate both in
            // room 5 give 0.
            if (_term.ROOM_ID != 0 && target.ROOM_ID == _term.ROOM_ID) return 0;
            SystemDataList.RoomDic.TryGetValue(_term.ROOM_ID, out var room);
            SystemDataList.RoomDic.TryGetValue(target.ROOM_ID, out var targetRoom);
            // If either room is missing from RoomDic, the result is 2.
            return room != null && targetRoom != null && room.TOU_ID == targetRoom.TOU_ID ? 1 : 2;
        }
    }
}
