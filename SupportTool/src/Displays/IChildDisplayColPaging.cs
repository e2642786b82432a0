/*
 * Contract for screens that page columns back, forward or to a number.
 */
using System.Data.SQLite;

namespace SupportTool.Displays
{
    /// <summary>
    /// 親機の列送りができる画面
    /// </summary>
    public interface IChildDisplayColPaging
    {
        void ColPrev(SQLiteConnection SqlConn);

        void ColNext(SQLiteConnection SqlConn);

        void ColDisp(SQLiteConnection SqlConn, string strNo);
    }
}
