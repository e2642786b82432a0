/*
 * Pairs a value with its room and building, looked up once in the constructor from SystemDataList
 * and not refreshed afterwards.
 */
using QuaviLin.Entities.Setting;
using SupportTool.Ixg.ConfigFiles;

namespace SupportTool.Commons
{
    /// <summary>
    /// データと、その部屋・棟 (SystemDataList から取得) の組
    /// </summary>
    public class TouRoomJoinInfo<T>
    {
        public T Data { get; }
        /// <summary>部屋 (登録が無ければ null)</summary>
        public M_ROOM Room { get; }
        /// <summary>棟 (登録が無ければ null)</summary>
        public M_TOU Tou { get; }
        public string TOU_NO_CD => Tou?.TOU_NO_CD ?? string.Empty;
        public string ROOM_NO_CD => Room?.ROOM_NO_CD ?? string.Empty;

        public TouRoomJoinInfo(T data, long roomId)
        {
            Data = data;
            Room = SystemDataList.RoomDic.TryGetValue(roomId, out var room) ? room : null;
            // The building is found only through a found room's TOU_ID. An unknown room id leaves
            // both null, and the code properties then return empty strings.
            Tou = Room != null && SystemDataList.TouDic.TryGetValue(Room.TOU_ID, out var tou) ? tou : null;
        }
    }
}
